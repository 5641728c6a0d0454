/*
 * Applies the time-bonus item. It listens for the "OnTimeBonus" message only while enabled, plays
 * the pickup effect and sound, and adds stamina (raised by the player's add-time ability
 * percentage) capped at TotalStamina.
 */
using UnityEngine;

public class ItemAction : MonoBehaviour {
	private BaseGameManager baseGameManager;
	private GameSoundBehaviour gameSoundBehaviour;
	
	private CharFontEffectPool charFontEffectPool;
	
	private GameInfo gameInfo;
	
	public GameObject hp_up;
	
	/// <summary>
	/// Ability percentage read on each bonus; kept as a field but only used inside OnTimeBonus.
	/// </summary>
	float Sum;
	
	// Use this for initialization
	void Start () {
		
		baseGameManager = BaseGameManager.Instance;
		gameSoundBehaviour = GameSoundBehaviour.Instance;
		charFontEffectPool = CharFontEffectPool.Instance;
		gameInfo = GameInfo.GetInstance();
	}
	
	void OnEnable()
	{
		Messenger<float>.AddListener("OnTimeBonus", OnTimeBonus);
	}
	
	void OnDisable()
	{
		Messenger<float>.RemoveListener("OnTimeBonus", OnTimeBonus);
	}
	
	// 시간을 추가해 주는 아이템
	public void OnTimeBonus(float addtime)
	{
		if(addtime <= 0f)
			return;
		
		// The message can arrive before Start has run, so missing singletons are fetched here.
		if(baseGameManager == null)
		{
			baseGameManager = BaseGameManager.Instance;
		}
		
		if(gameSoundBehaviour == null)
		{
			gameSoundBehaviour = GameSoundBehaviour.Instance;
		}
		
		if(charFontEffectPool == null)
		{
			charFontEffectPool = CharFontEffectPool.Instance;
		}
		
		Sum = gameInfo.player.GetCharAbilityList(ABILITYTYPE.AT_TIEMFLAG_ADDTIME);
		
		baseGameManager.OnGameEffect((int)BaseGameManager.GOBJ_TYPE.EFFECT_ITEM_GET);
		gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_item_clock);
		charFontEffectPool.StartEffect("HP_up", -1f);

		if(Sum > 0)
		{
			baseGameManager.OnGameEffect((int)BaseGameManager.GOBJ_TYPE.EFFECT_HP_UP);
			// Sum acts as a percentage bonus: addtime 10 with Sum 20 gives 10 + 10/100*20 = 12
			// stamina.
			GameInfo.GetInstance().Stamina += addtime + addtime/100*Sum;
		}
		else
		{
			GameInfo.GetInstance().Stamina += addtime;
		}
		
		// Clamps the result so a bonus never pushes stamina above the maximum.
		if(GameInfo.GetInstance().Stamina > GameInfo.GetInstance().TotalStamina)
		{
			GameInfo.GetInstance().Stamina = GameInfo.GetInstance().TotalStamina;
		}
		hp_up.SetActive(true);
	}
}
