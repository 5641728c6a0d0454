/*
 * Drives the in-game HP bar, which has two sliders: a front slider showing current stamina as a
 * fraction of maxStamina, and a damage slider that trails behind it to show recent loss or gain.
 * Start sizes the bar from total stamina minus any HP-plus booster. FillHp then animates the bar
 * up from empty. Update runs a small step machine (Fill, Update, Heal) that re-reads GameInfo
 * stamina each frame, swaps the fill sprite by fill ratio and toggles the emergency effects.
 * DamageHp is the entry for stamina loss, and ShowEmergency arms a half-second timer for the
 * one-shot flash.
 */
using UnityEngine;

public class InGameHp : MonoBehaviour {
	
	private const int MIN_HP_SIZE = 256;
	private const int MAX_HP_SIZE = 600;
	private const int MIN_HP = 60;
	private const int MAX_HP = 320;
	private const string HP_YELLOW = "hp_yellow";
	private const string HP_ORANGE = "hp_orange";
	private const string HP_RED = "hp_red";
	private const string HP_PURPLE = "hp_purple";

	private enum Step {
		Init,
		Fill,
		Update,
		Heal,
		End
	}
	
	private enum HP_COLOR {
		Purple,
		Yellow,
		Orange,
		Red	
	}
	
	public UISlider hpSlider = null;
	public UISlider hpDamageSlider = null;
	public GameObject emergencyEffect;
	public GameObject emergencyEffectOne;
	public GameObject hpbarPlusEffect;
	public iTweenScale emergencyScale;
	public UISprite sprFill = null;
	
	private float damagedHpRate = 1.0f;
	private float extendStamina = 0;
	private float extendRate = 0;
	private float maxStamina = 0;
	private float unSyncHpTime = 0.0f;
	private float timer = -1;
	private bool isHealUnSyncTime;
	private Callback onFillEnd;
	private Step step = Step.Init;
	private HP_COLOR hpColor = HP_COLOR.Yellow;
	
	void Start() {
		hpColor = HP_COLOR.Yellow;
		sprFill.spriteName = HP_YELLOW;

		if (UserAccount.IsItemUsed (ITEM_ID.BOOSTER_HP_PLUS)) {
			// With the booster, the bar starts sized for the base stamina only, and extendStamina
			// keeps the full total so the Fill step can widen the bar afterwards.
			maxStamina = GameInfo.GetInstance().TotalStamina - GameInfo.GetInstance().Booster_Ho_Plus;
			extendStamina = GameInfo.GetInstance().TotalStamina;
		} else {
			maxStamina = GameInfo.GetInstance().TotalStamina;
		}
		
		SetSliderSize(maxStamina);
		
		hpSlider.sliderValue = 0.0f;
		hpDamageSlider.sliderValue = 1.0f;
		damagedHpRate = 0.0f;
	}
	
	/// <summary>
	/// Maps stamina linearly onto bar width: 60 gives 256 and 320 gives 600, while 190 gives an
	/// inverse of 0.5 and a width of 428. Because InverseLerp clamps to 0..1, values outside
	/// 60..320 stay at the end widths. Each slider is set 20 narrower than its background.
	/// </summary>
	void SetSliderSize(float _stamina) {
		float inverse = Mathf.InverseLerp(MIN_HP, MAX_HP, _stamina);
		float size = Mathf.Lerp(MIN_HP_SIZE, MAX_HP_SIZE, inverse);
		
		hpSlider.SetSize(size - 20.0f);
		hpDamageSlider.SetSize(size - 20.0f);
		
		Vector3 s = hpSlider.background.transform.localScale;
		s.x = size;
		hpSlider.background.transform.localScale = s;
		
		s = hpDamageSlider.background.transform.localScale;
		s.x = size;
		hpDamageSlider.background.transform.localScale = s;
	}
	
	public void DamageHp() {
		// damagedHpRate is the fraction just lost. For example, a slider at 0.8 with stamina 30 of
		// 50 gives 0.8 - 0.6 = 0.2. Update drains the damage slider by a sixtieth of this per
		// frame for about one second.
		damagedHpRate = hpSlider.sliderValue - (GameInfo.GetInstance ().Stamina / maxStamina);
		unSyncHpTime = 1.0f;
		isHealUnSyncTime = false;
		step = Step.Update;
	}
	
	public void FillHp(Callback onFillEnd) {
		step = Step.Fill;
		this.onFillEnd = onFillEnd;
	}
	
	public void End() {
		step = Step.End;
	}	
	
	// Update is called once per frame
	void Update () {		
		if(step == Step.Fill) {
			// Fills at one full bar per second of game time.
			hpSlider.sliderValue += Time.deltaTime;
			if(hpSlider.sliderValue >= 1.0f) {	
				if(extendStamina > 0.0f) {
					// For example, base 100 and total 150 give extendRate 0.667. The bar is
					// resized for 150 and the front slider is placed at 0.667, then keeps filling
					// to 1 in purple. On the next pass extendStamina is 0, so the callback fires
					// and the step moves to Update.
					extendRate = maxStamina / extendStamina;
					maxStamina = GameInfo.GetInstance ().TotalStamina;
					SetSliderSize(maxStamina);
			        hpSlider.sliderValue = extendRate;
					hpDamageSlider.sliderValue = 1.0f;
					extendStamina = 0.0f;
					hpColor = HP_COLOR.Purple;
					sprFill.spriteName = HP_PURPLE;
				}else{
					if(onFillEnd != null) {
						onFillEnd ();
					}
					step = Step.Update;
				}
			}
		}
		else if(step == Step.Update || step == Step.Heal) {
			
			float t = 0.0f;
			if(step == Step.Update) {
				t = hpSlider.sliderValue;
				// If stamina rose since last frame, the front slider is put back to its old value
				// t. The damage slider shows the new level, and Heal grows the front slider toward
				// it.
				hpSlider.sliderValue = GameInfo.GetInstance ().Stamina / maxStamina;			
				if(t < hpSlider.sliderValue) {
					damagedHpRate =  hpSlider.sliderValue - t;
					hpDamageSlider.sliderValue = hpSlider.sliderValue;
					hpSlider.sliderValue = t;
					unSyncHpTime = 1.0f;
					isHealUnSyncTime = true;
					step = Step.Heal;
				}
			}
			
			// While the one-second window runs, a heal grows the front slider and a loss shrinks
			// the trailing one. When it expires, both snap together and the step returns to
			// Update.
			if(unSyncHpTime > 0.0f) {
				unSyncHpTime -= Time.deltaTime;
				if(isHealUnSyncTime) {
					hpDamageSlider.sliderValue = GameInfo.GetInstance ().Stamina / maxStamina;
					if(hpSlider.sliderValue < hpDamageSlider.sliderValue)
						hpSlider.sliderValue += (damagedHpRate / 60.0f);
				} else {
					if(hpSlider.sliderValue < hpDamageSlider.sliderValue)
						hpDamageSlider.sliderValue -= (damagedHpRate / 60.0f);
				}
			} else {
				hpDamageSlider.sliderValue = hpSlider.sliderValue;
				step = Step.Update;
			}
			
			// timer starts at -1 and is set to 0.5 by ShowEmergency. Once it drops below zero, the
			// plus and one-shot effects are turned off.
			if(timer >= 0) {
				timer -= Time.deltaTime;
			}
			else {
				if(hpbarPlusEffect.activeSelf)
					hpbarPlusEffect.SetActive(false);
				if(emergencyEffectOne.activeSelf)
					emergencyEffectOne.SetActive(false);
			}
			
			GameInfo gameInfo = GameInfo.GetInstance();
			// The emergency effect shows at or below GameData.LAST_SPURT, or while the timer runs,
			// but never during fever. The XOR touches the object only when this state changes.
			bool effectState = (gameInfo.Stamina <= GameData.LAST_SPURT || timer > 0) && !(gameInfo.GameState == GameInfo.GS_State.GS_FEVER);
			if(emergencyEffect.activeSelf ^ effectState ) {
				emergencyEffect.SetActive( effectState );
				
				emergencyScale.SetEnabled(effectState);
			}
			
			// A dead player hides the effect, whatever was decided above.
			if(gameInfo.IsCurDie( gameInfo.player.State_vaule ) )
			{
				emergencyEffect.SetActive( false );
				
				emergencyScale.SetEnabled(false);
			}

			
			// 색깔 바꾸기.
			if( hpSlider.sliderValue < 0.2 )
			{
				if( HP_COLOR.Red != hpColor )
				{
					hpColor = HP_COLOR.Red;
					sprFill.spriteName = HP_RED;
				}
			}else if ( hpSlider.sliderValue < 0.3 )
			{
				if( HP_COLOR.Orange != hpColor )
				{
					hpColor = HP_COLOR.Orange;
					sprFill.spriteName = HP_ORANGE;
				}
			}else if( HP_COLOR.Yellow != hpColor )
			{
				if( extendRate > 0.0f )
				{
					if( extendRate > hpSlider.sliderValue )
					{
						hpColor = HP_COLOR.Yellow;
						sprFill.spriteName = HP_YELLOW;
						extendStamina = 0.0f;
						extendRate = 0.0f;
					}
				}else
				{		
					hpColor = HP_COLOR.Yellow;
					sprFill.spriteName = HP_YELLOW;
				}
			}
		}
	}
	
	/// <summary>
	/// Re-centers and shows the one-shot effect, starts the 0.5-second timer that Update counts
	/// down, and shakes the camera.
	/// </summary>
	public void ShowEmergency()
	{
		emergencyEffectOne.transform.localPosition = new Vector3(0,0,0);
		emergencyEffectOne.SetActive(true);
		timer = 0.5f;
		GameCameraBehaviour.Instance.shake(10, 0.15f, 0.5f);
	}
	
	private void OnTimerEnd()
	{
		emergencyEffect.SetActive(false);
	}
}
