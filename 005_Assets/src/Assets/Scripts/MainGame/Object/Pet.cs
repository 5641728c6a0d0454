/*
 * Drives a companion that follows the player and, when an ability triggers, flies to a target and
 * acts on it. Each frame, Update moves it according to pet_Type: PT_NORMAL trails behind the
 * player, PT_ACTIONMOVE chases TargetVector3, and PT_ACTION holds still while two timers run. The
 * protected *_Sec hooks choose a target through the game manager and switch to PT_ACTIONMOVE.
 * ActionMove then checks range and cooldowns, records abilityID and starts the timers.
 * AttackEffect applies the result after 0.2 s, and AttackEnd restores PT_NORMAL and the ability's
 * cooldown after 0.6 s.
 */
using System;
using UnityEngine;
using common.util;
using System.Collections.Generic;

public class Pet : Character
{
	/// <summary>
	/// Movement modes: PT_NORMAL follows the player, PT_ACTIONMOVE closes in on a target, and
	/// PT_ACTION waits in place for the attack timers to finish.
	/// </summary>
	public enum Pet_Type
	{
		PT_NORMAL = 0,
		PT_ACTIONMOVE = 1,
		PT_ACTION = 2,
	};
	Pet.Pet_Type pet_Type;
	Vector3 PlayerPos;
	
	/// <summary>
	/// Bone animation clip index: 1 is used while following, 2 for attack-style actions and 3 for
	/// item-style actions.
	/// </summary>
	int AniPlayIndex;
	/// <summary>
	/// Object the current ability acts on; it is cleared by AttackEnd and by most AttackEffect
	/// branches once used.
	/// </summary>
	BaseObject TargetObj;
	/// <summary>
	/// Destination for PT_ACTIONMOVE; Vector3.zero means no target, and ActionMove fires no ability
	/// while it is zero.
	/// </summary>
	Vector3 TargetVector3;
	GameObject CreatObj;
	/// <summary>
	/// Per-frame step kept between frames, so an axis whose gap is exactly zero keeps its previous
	/// step.
	/// </summary>
	Vector3 velocity;
	GameObject EffectHit;
	
	BaseGameManager gaemManager;
	GameObject SallyEffect;
	GameObject SallyEffectRevive;

	/// <summary>
	/// Created in Start and ticked in Update; started together in ActionMove, 0.2 s before the
	/// effect and 0.6 s before the end.
	/// </summary>
	Timer AttackEffectTimer;
	Timer AttackEndTimer;

	public GameObject Trail_S;
	public GameObject Trail_A;
	public GameObject Trail_B;
	public GameObject Trail_C;
	public GameObject Trail_Special;
	
	public bool isTutorial = false;

	/// <summary>
	/// Ability that last moved the pet into PT_ACTION; AttackEffect and AttackEnd both switch on
	/// it.
	/// </summary>
	ABILITYTYPE abilityID;
	Vector3 tempVector;
	
	public Pet() 
	{
		
	}
	
	public void Start()
	{
		// Timers must exist before Update ticks them, and Start runs before the first Update.
		AttackEffectTimer = new Timer(AttackEffect);
		AttackEndTimer = new Timer(AttackEnd);
	}
	
	public override void Init ()
	{
		base.Init ();
		// Registers this pet globally, so code holding gameInfo.pet, including AttackEffect,
		// reaches this instance.
		gameInfo.pet = this;

		gaemManager = BaseGameManager.Instance;

		// The tutorial always uses this one pet, whatever the account has selected.
		ITEM_ID curPetNo = isTutorial ? ITEM_ID.SALLY_ALLEN : UserAccount.SelectedGamePetID;

		string path = GameData.GetCharFileName (curPetNo);

		// In the tutorial scene, a downloaded asset path gets the Prefabs1/Char/ prefix; elsewhere
		// it is used as is. Without downloaded assets, both cases use Prefabs1/Ani/.
		if(UnityEngine.Application.loadedLevelName == Scene.tutorial.ToString())
			path = GameConfig.DOWNLOAD_ASSET ? "Prefabs1/Char/" + path :  "Prefabs1/Ani/" + path;
		else
			path = GameConfig.DOWNLOAD_ASSET ? path :  "Prefabs1/Ani/" + path;
		
		OnLoadCharacter(path);

		// Switches on the account's selection, not curPetNo, so the tutorial override does not
		// change which aura effect is chosen; pets not listed get no effect from this switch.
		switch(UserAccount.SelectedGamePetID)
		{
		case ITEM_ID.SALLY_ALLEN:	
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Alien );
				break;
			}
		case ITEM_ID.SALLY_ANGEL:
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Angel );
				break;
			}
		case ITEM_ID.SALLY_BUBBLE:
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Bubble );
				break;
			}
		case ITEM_ID.SALLY_CAT:
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Cat );
				break;
			}
		case ITEM_ID.SALLY_DEVIL:
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Devil );
				break;
			}
		case ITEM_ID.SALLY_EAGLE:
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Eagle );
				break;
			}
		case ITEM_ID.SALLY_GHOST:
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Ghost );	
				break;
			}
		case ITEM_ID.SALLY_MONSTER:
			{
				SallyEffect = gaemManager.OnGameEffect( (int)Obj_Type.OT_Effect_Sally_Monster );
				break;
			}
		}

		// Parents the aura so it moves with the pet.
		if(SallyEffect != null)
			SallyEffect.transform.parent = gameObject.transform;
	}
	
	public override void ReStart ()
	{
		StopAllCoroutines();

		// Keeps the current x and places the pet at y 149, z -10, since the second y assignment
		// replaces the first; running coroutines such as PetHitDelay are stopped first.
		tempPostion = t.position;
		tempPostion.y = 57f;
		tempPostion.y = 149;
		tempPostion.z = -10.0f;
		t.position = tempPostion;
		
		AniPlayIndex = 1;
		_boneAnimation.Play( AniPlayIndex );
		pet_Type = Pet.Pet_Type.PT_NORMAL;
		gameInfo.pet = this;
	}
	
	void TrailOn()
	{
		// This pet ID always uses the special trail; the others pick a trail by the grade of the
		// user's copy, and any grade other than S, A or B uses the C trail.
		if(UserAccount.SelectedGamePetID == ITEM_ID.SALLY_OMAMORI)
		{
			Trail_Special.SetActive(true);
		}
		else
		{
			switch (UserAccount.GetUserPetData(UserAccount.SelectedGamePetID).grade) {
			case CHAR_GRADE.S:
				Trail_S.SetActive(true);
				break;
			case CHAR_GRADE.A:
				Trail_A.SetActive(true);
				break;
			case CHAR_GRADE.B:
				Trail_B.SetActive(true);
				break;
			case CHAR_GRADE.C:
				Trail_C.SetActive(true);
				break;
			default:
				Trail_C.SetActive(true);
				break;
			}
		}


	}
	
	/// <summary>
	/// Turns off all five trails, so the one TrailOn picked is cleared whichever it was.
	/// </summary>
	void TrailOff()
	{
		Trail_Special.SetActive(false);
		Trail_S.SetActive(false);
		Trail_A.SetActive(false);
		Trail_B.SetActive(false);
		Trail_C.SetActive(false);
	}
	
	/// <summary>
	/// Snaps the pet to 60 left of and 120 above the player; NormalMove then eases it toward its
	/// usual offset.
	/// </summary>
	public void Regen()
	{
		PlayerPos = gameInfo.player.t.position;
		
		PlayerPos.x -= 60.0f;
		PlayerPos.y += 120.0f;
		
		t.position = PlayerPos;
		
	}
	
	public override void Game_Start ()
	{
		pet_Type = Pet.Pet_Type.PT_NORMAL;
		
		_boneAnimation.Play(AniPlayIndex);

		Regen();
	}
	
	protected override void InitLoadAbility()
	{
		ITEM_ID pet = UserAccount.SelectedGamePetID;	
		// Each skill with a non-negative index writes its value at the pet's current level into
		// that ability slot. FirstCooltime is overwritten on each pass, so the last such skill
		// sets it.
		List<SkillAbility> pet_slits = GameData.GetPetInfo(pet).skills;
		
		foreach( SkillAbility sp in pet_slits)
		{
			if(sp.index < 0)
				continue;
			
			CharAbilityList[sp.index] = sp.GetValue(UserAccount.GetUserPetData(pet).Level);
			FirstCooltime = sp.GetFirstCooltime();
		}
		
		base.InitLoadAbility();
		
	}
	
	void NormalMove()
	{
		if(gameInfo == null)
		{
			gameInfo = GameInfo.GetInstance();
		}

		if(gameInfo.player == null)
		{
			return;
		}
		
		PlayerPos = gameInfo.player.t.position;

		// The offset doubles while the player is giant: (-140, +260) instead of (-70, +130).
		if(gameInfo.player.Giant)
		{
			PlayerPos.x -= 140f;
			PlayerPos.y += 260f;
		}
		else
		{
			PlayerPos.x -= 70f;
			PlayerPos.y += 130f;
		}

		
		//x
		float speed = Mathf.Abs (t.position.x - PlayerPos.x) * Time.deltaTime;
		if(PlayerPos.x > t.position.x) 
		{
			velocity.x = speed;
		} 
		else if(PlayerPos.x < t.position.x)
		{
			velocity.x = -speed;
		}

		//y
		if(gameInfo.player.State_vaule != BaseObject.Obj_State.OS_DIE)
		{
			speed = Mathf.Abs (t.position.y - PlayerPos.y) * Time.deltaTime;
			if(PlayerPos.y > t.position.y) 
			{
				velocity.y = speed;
			} 
			else if(PlayerPos.y < t.position.y)
			{
				velocity.y = -speed;
			}
		}

		t.position += velocity;
		
	}
	
	void ActionMove()
	{
		// Uses the same easing as NormalMove, but toward the target point instead of the player
		// offset.
		Vector3 pos = TargetVector3;
		//x
		
		float speed = Mathf.Abs (t.position.x - pos.x) * Time.deltaTime;
		if(pos.x > t.position.x) 
		{
			velocity.x = speed;
		} 
		else if(pos.x < t.position.x)
		{
			velocity.x = -speed;
		}
		
		//y
		if(gameInfo.player.State_vaule != BaseObject.Obj_State.OS_DIE)
		{
			speed = Mathf.Abs (t.position.y - pos.y) * Time.deltaTime ;
			if(pos.y > t.position.y) 
			{
				velocity.y = speed;
			} 
			else if(pos.y < t.position.y)
			{
				velocity.y = -speed;
			}
		}	
		
		t.position += velocity;
		
		// Scans every ability slot whose cooldown is at or below zero. After one sets PT_ACTION,
		// the pet_Type check skips the rest, so at most one ability starts per frame.
		if(pos != Vector3.zero)
		{
			for(int i = 0; i < (int)ABILITYTYPE.END; ++i)
			{
				if(RepeatTimeList[i] <= 0.0f)
				{
					if(pet_Type != Pet.Pet_Type.PT_ACTION)
					{
						ABILITYTYPE type = (ABILITYTYPE)i;
						
						switch(type)
						{	
						case ABILITYTYPE.AT_SEC_STARCHANGECOIN :
						case ABILITYTYPE.AT_SEC_STARPOWERUP :
						case ABILITYTYPE.AT_SEC_RANDOMITEM :
						case ABILITYTYPE.AT_CANDYBIGPOWERUP :
							{
								// These item abilities fire once the target is less than 350 units
								// to the right of the pet. velocity.x is zeroed so the pet stops
								// moving sideways.
								if(TargetObj.transform.position.x < t.position.x + 350)
								{
									pet_Type = Pet.Pet_Type.PT_ACTION;
									velocity.x = 0;
									AniPlayIndex = 3;
									_boneAnimation.Play(AniPlayIndex);
									
									
									abilityID = (ABILITYTYPE)i;
									AttackEffectTimer.Start(0.2f);
									AttackEndTimer.Start(0.6f);

									if(type == ABILITYTYPE.AT_SEC_STARPOWERUP)
										GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_pet_item);
									
								}
								break;
							}
						case ABILITYTYPE.AT_SEC_CHARATERATT :
						case ABILITYTYPE.AT_SEC_DESTORYOBSTACLE :
						case ABILITYTYPE.AT_SEC_CHARATEROBSTACLE :
							{
								// Re-reads the live target position every frame so the chase
								// follows a moving runner.
								TargetVector3 = TargetObj.transform.position;

								// A target beyond x 1100 ends the chase through AttackEnd and
								// returns the pet to following; otherwise the pet strikes when the
								// target is less than 50 to its right.
								if(TargetVector3.x > 1100)
								{
									AttackEnd();
									pet_Type = Pet.Pet_Type.PT_NORMAL;
								}
								else if(TargetVector3.x < t.position.x + 50)
								{
									pet_Type = Pet.Pet_Type.PT_ACTION;
									AniPlayIndex = 2;
									_boneAnimation.Play(AniPlayIndex);
									
									
									abilityID = (ABILITYTYPE)i;
									AttackEffectTimer.Start(0.2f);
									AttackEndTimer.Start(0.6f);
								}
								break;
							}
						case ABILITYTYPE.AT_SEC_CREATEGIANT :
						case ABILITYTYPE.AT_SEC_CREATEITEMDASH :
						case ABILITYTYPE.AT_SEC_CREATEBONUSTIME :
						case ABILITYTYPE.AT_SEC_CREATESTARPOWERUP :
						case ABILITYTYPE.AT_SEC_CREATESTATIMEBONUS :
						case ABILITYTYPE.AT_SEC_CREATEMAGNET :
						case ABILITYTYPE.AT_SEC_CREATERUNFAST :
						case ABILITYTYPE.AT_SEC_CREATECOINPOWERUP :
							{
								if(TargetObj.transform.position.x < t.position.x + 350.0f)
								{
									pet_Type = Pet.Pet_Type.PT_ACTION;
									velocity.x = 0;

									AniPlayIndex = 3;
									_boneAnimation.Play( AniPlayIndex );
									
									abilityID = (ABILITYTYPE)i;
									AttackEffectTimer.Start(0.2f);
									AttackEndTimer.Start(0.6f);
								}
								break;
								
							}
						case ABILITYTYPE.AT_CLIFF_REVIVAL :
						case ABILITYTYPE.AT_DYING_PLUS_HP :
							{
								// Revival abilities compare heights only: they fire once the
								// target point is below pet height plus 50. They never read
								// TargetObj.
								if(TargetVector3.y < t.position.y  + 50.0f)
								{
									pet_Type = Pet.Pet_Type.PT_ACTION;
									velocity.x = 0;
									AniPlayIndex = 3;
									_boneAnimation.Play( AniPlayIndex );

									abilityID = (ABILITYTYPE)i;
									AttackEffectTimer.Start(0.2f);
									AttackEndTimer.Start(0.6f);
								}
								
								break;
							}
						case ABILITYTYPE.AT_SEC_ADDMAGNET : 
							{
								break;
							}
						case ABILITYTYPE.AT_MINIGAME_SCOREUP:
							{
								// The minigame strike uses the fixed TargetVector3 and fires
								// within 150 units to the right.
								if(TargetVector3.x < t.position.x + 150.0f)
								{
									pet_Type = Pet.Pet_Type.PT_ACTION;
									velocity.x = 0;
									AniPlayIndex = 2;
									_boneAnimation.Play( AniPlayIndex );

									
									
									abilityID = (ABILITYTYPE)i;
									AttackEffectTimer.Start(0.2f);
									AttackEndTimer.Start(0.6f);
								}
								
								break;
							}
						}
					}
				}
			}
		}
	}
	
	public override void Update ()
	{
		// The base behaviour runs only while following; it is skipped during a chase or an action.
		if(pet_Type == Pet.Pet_Type.PT_NORMAL)
		{
			base.Update();
		}
		
		Move();
		
		// Both timers are ticked after Move, so a timer that fires this frame acts on the position
		// reached this frame.
		AttackEffectTimer.Update(Time.deltaTime);
		AttackEndTimer.Update(Time.deltaTime);
	}

	void Action()
	{
	}
	
	/// <summary>
	/// Ends a running revival at once: both timers stop, then the pending effect and the end run
	/// straight away instead of after 0.2 s and 0.6 s. This runs only when a revive effect has been
	/// created.
	/// </summary>
	public void StopSallyRevive()
	{
		if(SallyEffectRevive != null)
		{
			SallyEffectRevive.GetComponent<BaseEffect>().ActiveFalse();
			AttackEffectTimer.Stop();
			AttackEndTimer.Stop();
			AttackEffect();
			AttackEnd();
		}
	}
	public void SallyReviveEnd()
	{
		if(SallyEffectRevive != null)
		{
			SallyEffectRevive.GetComponent<BaseEffect>().ActiveFalse();
			// Hands control back to the player: clears the rescue flag, grants temporary
			// invulnerability and puts the player in the landed state.
			gameInfo.player.SalvagedPet = false;
			gameInfo.player.Unbeatable();
			gameInfo.player.State_vaule = BaseObject.Obj_State.OS_LAND;
		}
	}
	
	public void AttackEnd()
	{
		TargetObj = null;
		TargetVector3 = Vector3.zero;

		pet_Type = Pet.Pet_Type.PT_NORMAL;
		AniPlayIndex = 1;
		// Revival finishes the rescue, and the HP ability leaves its cooldown slot alone. Any
		// other ability restarts its cooldown at its ability value; for example, a value of 10
		// means ActionMove skips that slot until it falls back to zero or below.
		switch(abilityID)
		{
		case ABILITYTYPE.AT_CLIFF_REVIVAL:
			SallyReviveEnd();
			break;
		case ABILITYTYPE.AT_DYING_PLUS_HP:
			break;
		default:
			RepeatTimeList[(int)abilityID] = CharAbilityList[ (int)abilityID ];
			break;
		}

		_boneAnimation.Play( AniPlayIndex );

		TrailOff();
	}
	
	public override void Move ()
	{
		
		switch(pet_Type)
		{
		case Pet.Pet_Type.PT_NORMAL :
		{
			NormalMove();
			break;
		}
		case Pet.Pet_Type.PT_ACTIONMOVE :
		{
			ActionMove();
			break;
		}
		case Pet.Pet_Type.PT_ACTION :
		{
			Action();
			break;
		}
		}
	}
	
	/// <summary>
	/// Delays the bonus-time hit reaction by 0.3 s so it comes after the fire effect spawned in
	/// AttackEffect.
	/// </summary>
	public System.Collections.IEnumerator PetHitDelay()
	{
		yield return new WaitForSeconds( 0.3f );
		
		InGameUiController.Instance.bonusTime.PetHit();
	}
	
	public void AttackEffect()
	{
		switch(abilityID)
		{
		case ABILITYTYPE.AT_MINIGAME_SCOREUP : 
		{
			// The fire effect is spawned at the stored target point. The hit reaction and sound
			// run only when the in-game UI exists.
			EffectHit = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Sally_Monster_Attack, TargetVector3);
			
			if(InGameUiController.Instance != null)
			{
				StartCoroutine(PetHitDelay());
				GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_pet_fire);
			}
			return;
		}
		case ABILITYTYPE.AT_SEC_DESTORYOBSTACLE :
		{
			if(TargetObj == null)
			{
				return;
			}
			((obstacle)TargetObj).SetPlayergiant(true);
			EffectHit = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_02);
			EffectHit.transform.position = TargetObj.t.position;
			return;
		}
		case ABILITYTYPE.AT_SEC_CHARATEROBSTACLE :
		{
			if(TargetObj == null)
			{
				return;
			}
			((AI_Runner)TargetObj).OnSlowMoveAction();
			EffectHit = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_hit_02);
			EffectHit.transform.position = TargetObj.t.position;
			TargetObj = null;
			return;
		}
		case ABILITYTYPE.AT_SEC_CHARATERATT :
		{
			if(TargetObj == null)
			{
				pet_Type = Pet.Pet_Type.PT_NORMAL;
				return;
			}
			((AI_Runner)TargetObj).OnDieAction();
			gameInfo.CurCandyScore += GameData.HIT;
			Messenger<float>.Broadcast("OnTimeBonus",GameData.TRAMPLE_HP);
			GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_pet_hit);
			EffectHit = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Sally_Eagle_Hit, t.position);
			EffectHit.transform.position = TargetObj.t.position;
			TargetObj = null;
			return;
		}
		case ABILITYTYPE.AT_SEC_CREATEGIANT : 
		case ABILITYTYPE.AT_SEC_CREATEITEMDASH : 
		case ABILITYTYPE.AT_SEC_CREATEBONUSTIME : 
		case ABILITYTYPE.AT_SEC_CREATESTARPOWERUP : 
		case ABILITYTYPE.AT_SEC_CREATESTATIMEBONUS : 
		case ABILITYTYPE.AT_SEC_CREATEMAGNET : 
		case ABILITYTYPE.AT_SEC_CREATERUNFAST : 
		case ABILITYTYPE.AT_SEC_CREATECOINPOWERUP : 
			{
				int itemObjectId = 0;
				// Maps each create-item ability to the item to spawn; itemObjectId stays 0 for any
				// ability not listed here.
				switch (abilityID)
				{
				case ABILITYTYPE.AT_SEC_CREATEGIANT:
				    itemObjectId = (int)ObjectID.TIME_GIANT;
				    break;
		   		case ABILITYTYPE.AT_SEC_CREATEITEMDASH:
				    itemObjectId = (int)ObjectID.ITEMDASH;
				    break;
		   		case ABILITYTYPE.AT_SEC_CREATEBONUSTIME:
				    itemObjectId = (int)ObjectID.BONUSTIME;
				    break;
				case ABILITYTYPE.AT_SEC_CREATECOINPOWERUP:
				    itemObjectId = (int)ObjectID.COINPOWERUP;
				    break;
				case ABILITYTYPE.AT_SEC_CREATESTARPOWERUP:
				    itemObjectId = (int)ObjectID.STARPOWERUP;
				    break;
				case ABILITYTYPE.AT_SEC_CREATEMAGNET:
				    itemObjectId = (int)ObjectID.MAGNET;
				    break;
				case ABILITYTYPE.AT_SEC_CREATERUNFAST:
				    itemObjectId = (int)ObjectID.SPEEDUP;
				    break;
				case ABILITYTYPE.AT_SEC_CREATESTATIMEBONUS:
				    itemObjectId = (int)ObjectID.STAMINA;
				    break;
				}

				CreatObj = gameManagerbehaviour.OnGameObject(itemObjectId, TargetObj);
				tempVector = TargetObj.transform.position;
				// Places the item 2 units further along negative z than the target and parents it
				// to the target's parent. The creation effect gets a reference to the item.
				tempVector =new Vector3(tempVector.x, tempVector.y, tempVector.z - 2f);
				CreatObj.transform.position = tempVector;
				GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_pet_item);
				CreatObj.transform.parent = TargetObj.transform.parent;
				EffectHit = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Item_Create, tempVector);
				EffectHit.GetComponent<Effect_item_Create>().CreateItem = CreatObj;
				TargetObj = null;
				return;
				
			}
		case ABILITYTYPE.AT_SEC_RANDOMITEM :
			{
				int itemObjectId = 0;
				// Random.Range with int bounds excludes the upper bound, so this picks one of
				// seven items, 0 through 6. Stamina, which has its own create ability, is not
				// among them.
				switch(UnityEngine.Random.Range(0, 7))
				{
				case 0:
					itemObjectId = (int)ObjectID.TIME_GIANT;
					break;
				case 1:
					itemObjectId = (int)ObjectID.ITEMDASH;
					break;
				case 2:
					itemObjectId = (int)ObjectID.BONUSTIME;
					break;
				case 3:
					itemObjectId = (int)ObjectID.COINPOWERUP;
					break;
				case 4:
					itemObjectId = (int)ObjectID.STARPOWERUP;
					break;
				case 5:
					itemObjectId = (int)ObjectID.MAGNET;
					break;
				case 6:
					itemObjectId = (int)ObjectID.SPEEDUP;
					break;
				}

				GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_pet_item);
				CreatObj = gameManagerbehaviour.OnGameObject(itemObjectId, TargetObj);
				CreatObj.transform.parent = TargetObj.transform.parent;
				
				tempVector = TargetObj.transform.position;
				tempVector =new Vector3(tempVector.x, tempVector.y, tempVector.z - 2f);
				CreatObj.transform.position = tempVector;
				EffectHit = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Item_Create, tempVector);
				EffectHit.GetComponent<Effect_item_Create>().CreateItem = CreatObj;
				TargetObj = null;
				return;
			}
		case ABILITYTYPE.AT_SEC_STARPOWERUP :
			{
				((Candy)TargetObj).OnUpgradeCandy();
				return;
			}
		case ABILITYTYPE.AT_CANDYBIGPOWERUP :
			{
				((Candy)TargetObj).OnUpgradeBigCandy();
				return;
			}
		case ABILITYTYPE.AT_SEC_STARCHANGECOIN :
			{
				GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_upgrade1);
				gameInfo.player.OnChangeCoin();
				return;
			}
		// Nothing happens at effect time; the rescue is completed in AttackEnd through
		// SallyReviveEnd.
		case ABILITYTYPE.AT_CLIFF_REVIVAL :
			{
				break;
			}
		case ABILITYTYPE.AT_DYING_PLUS_HP:
			{
				gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Sally_Santa_Cast, t.position);
				
				// Adds the ability value to stamina, truncated by the int cast, for example 12.7
				// becomes 12.
				gameInfo.Stamina += (int)gameInfo.pet.GetCharAbilityList(ABILITYTYPE.AT_DYING_PLUS_HP);
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Each targeting hook follows the same pattern: ask the manager for a target, and if one
	/// exists, store its position, start chasing and show the trail. When there is no target, the
	/// pet keeps following.
	/// </summary>
	protected override void CandyBigPowerUp_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_CANDYBIGPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void StarPowerUp_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CoinPowerUp_Sec ()
	{
		// This hook asks for a target with AT_SEC_STARCHANGECOIN.
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARCHANGECOIN);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void ItemPowerUp_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_RANDOMITEM);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void DestoryObstacle_Sec ()
	{
	}
	
	protected override void CharaterObstacle_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_CHARATEROBSTACLE);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CharaterAtt_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_CHARATERATT);

		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CreateGiantItem_Sec ()
	{
		// This and the other create-item hooks, except the time bonus, ask the manager for a
		// target with AT_SEC_STARPOWERUP.
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CreateDashItem_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CreateBonusItem_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CreateMagnet_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CreateCoinPowerUp_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CreateStarPowerUp_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);
		
		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}	
	}
	
	protected override void CreateRunFast_Sec ()
	{
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_STARPOWERUP);

		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	protected override void CreateTimeBonus_Sec ()
	{
		// The time-bonus item hook is the only create-item hook that asks with its own ability
		// type.
		TargetObj = gaemManager.GetPetTargetObj(ABILITYTYPE.AT_SEC_CREATESTATIMEBONUS);

		if(TargetObj != null)
		{
			TargetVector3 = TargetObj.transform.position;
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			TrailOn();
		}
	}
	
	public void MiniGame_BossAttack()
	{
		// Runs only if the pet has this ability. The cooldown is forced to -1 so ActionMove's
		// check at or below zero passes as soon as the boss is in range.
		if(GetCharAbilityList(ABILITYTYPE.AT_MINIGAME_SCOREUP) > 0.0f)
		{
			TargetVector3 = gaemManager.GetPetTargetPostion(ABILITYTYPE.AT_MINIGAME_SCOREUP);

			if(TargetVector3 != Vector3.zero)
			{
				pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
				RepeatTimeList[(int)ABILITYTYPE.AT_MINIGAME_SCOREUP] = -1f;
				TrailOn();
			}
		}
	}
	
	
	public void SalvagedPet()
	{	
		// A zero position means the manager found no revival point, and the pet stays as it is.
		// Otherwise the revive effect stored here is what StopSallyRevive and SallyReviveEnd look
		// for.
		TargetVector3 = gaemManager.GetPetTargetPostion(ABILITYTYPE.AT_CLIFF_REVIVAL);
		
		if(TargetVector3 != Vector3.zero)
		{
			SallyEffectRevive = gameManagerbehaviour.OnGameEffect((int)Obj_Type.OT_Effect_Sally_Angel_Revive);
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			GameSoundBehaviour.Instance.PlayPriorSound(GameDefine.GameSound.game_pet_revive);
		}
		
	}
	
	public void DyingPlusHP()
	{
		// Heads for a fixed point (150, 260, -10). Since that point is never zero, the chase
		// always starts, and the HP bonus is applied in AttackEffect once ActionMove's height
		// check passes.
		TargetVector3 = new Vector3(150,260,-10);


		if(TargetVector3 != Vector3.zero)
		{
			pet_Type = Pet.Pet_Type.PT_ACTIONMOVE;
			GameSoundBehaviour.Instance.PlayPriorSound(GameDefine.GameSound.game_pet_revive);
		}
		
	}


}
