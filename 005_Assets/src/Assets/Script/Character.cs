/*
 * Base for playable characters. It keeps one value per ability in CharAbilityList and one
 * countdown per ability in RepeatTimeList, loads the character's animated prefab as a child, and
 * orders characters by x position. OnLoadCharacter instantiates the prefab and then arms the
 * countdowns through InitLoadAbility, so ability values must be filled in before it runs. Update
 * lowers the countdowns outside fever and, once one drops below zero, calls the matching virtual
 * _Sec hook. Nothing here resets a countdown, so a hook fires every frame unless an override
 * resets it.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

public class Character : BaseObject,System.IComparable<Character>
{
	private int ranking;

	public SmoothMoves.BoneAnimation _boneAnimation;

	public int Ranking
	{
		get{return ranking;}
		set{ranking = value;}
	}

	public Character()
	{
		// Every ability starts at zero; the array already exists because its field initializer
		// runs before this body.
		for( int i = 0; i < (int)ABILITYTYPE.END; i++ )
			CharAbilityList[ i ] = 0;
	}

	/// <summary>
	/// Coroutine that downloads an asset bundle, instantiates its main asset under this object and
	/// keeps its BoneAnimation. The instance is created only when the download finished without
	/// error.
	/// </summary>
	private IEnumerator LoadAsset( string path )
	{
		BaseObject.log.Debug( path );

		using ( WWW FILE = new WWW( path ) )
		{
			yield return FILE;
			BaseObject.log.Debug( path );
			if ( FILE == null )
				BaseObject.log.Debug( "FILE= NULL" );

			if ( FILE.assetBundle == null )
				BaseObject.log.Debug( "FILE.assetBundle = NULL" );

			BaseObject.log.Debug( "FILE.assetBundle.mainAsset =" + FILE.assetBundle.mainAsset.ToString() );

			GameObject obj = FILE.assetBundle.mainAsset as GameObject;

			if ( FILE.isDone && FILE.error == null )
			{
				GameObject childobject = ( GameObject )GameObject.Instantiate( obj );
				childobject.transform.parent = this.gameObject.transform;

				_boneAnimation = childobject.GetComponent<SmoothMoves.BoneAnimation>();
				childobject.transform.localPosition = Vector3.zero;

				BaseObject.log.Debug( "player Succ" );
			}
			else
			{
				BaseObject.log.Debug( "player false" );
			}

			// Unload(false) frees the bundle's data but leaves the objects already instantiated
			// from it in place.
			FILE.assetBundle.Unload( false );
		}
	}

	public float GetCharAbilityList( ABILITYTYPE Ability)
	{
		return GetCharAbilityList( (int)Ability );	
	}

	public float GetCharAbilityList(int Index)
	{
		return CharAbilityList[Index];
	}

	protected virtual void OnLoadCharacter( string character )
	{
		// With downloadable assets, the tutorial scene still loads from Resources and other scenes
		// take the prefab from PreloadedPool; otherwise Resources is always used.
		GameObject animColleationObject = null;
		if (GameConfig.DOWNLOAD_ASSET == true) {
			if (Application.loadedLevelName == Scene.tutorial.ToString()) {
				animColleationObject = (GameObject)Resources.Load (character, typeof(GameObject));
			} else {
				animColleationObject = PreloadedPool.Instance.CharacterPool [character];
			}
		} else {
			 animColleationObject = (GameObject)Resources.Load( character, typeof( GameObject ) );
		}

		if ( animColleationObject == null )
		{
			Debug.LogError( "animation is null : " + character );
		}

		GameObject characterObject = (GameObject)GameObject.Instantiate( animColleationObject, Vector3.zero, Quaternion.identity );

		// In download mode the clone is activated and the pool's template deactivated. The clone's
		// shared material is also switched to the Unlit/Transparent Colored shader.
		if (GameConfig.DOWNLOAD_ASSET == true) {
			characterObject.SetActive (true);
			animColleationObject.SetActive (false);

			if (characterObject.renderer.sharedMaterial != null) {
				characterObject.renderer.sharedMaterial.shader = Shader.Find ("Unlit/Transparent Colored");
			}
		}
		characterObject.transform.parent = this.gameObject.transform;
		_boneAnimation = characterObject.GetComponent< SmoothMoves.BoneAnimation >();
		
		characterObject.transform.localPosition = new Vector3( 0, 0, 0 );

		// Countdowns are armed from the current ability values, so an ability set after this call
		// gets no timer until InitLoadAbility runs again.
		InitLoadAbility();
	}

	/// <summary>
	/// Initial delay, in seconds of non-fever time, before each armed timed ability first fires.
	/// </summary>
	protected float FirstCooltime;
	protected float[] CharAbilityList = new float[(int)ABILITYTYPE.END];
	/// <summary>
	/// 99999 marks a disabled countdown that Update skips.
	/// </summary>
	protected float[] RepeatTimeList = new float[(int)ABILITYTYPE.END];

    public virtual void Update()
    {
        if (gameInfo == null)
            return;
        float dt = Time.deltaTime;

        for (int i = 0; i < (int)ABILITYTYPE.END; i++)
        {
            if (RepeatTimeList[i] == 99999.0f)
                continue;

            // Countdowns freeze during the three fever states, but a countdown already below zero
            // still triggers its hook then.
            switch (gameInfo.GameState)
            {
            case GameInfo.GS_State.GS_FEVERINIT:
                break;
            case GameInfo.GS_State.GS_FEVER:
                break;
            case GameInfo.GS_State.GS_FEVEREND:
                break;
            default:
                RepeatTimeList[i] += -dt;
                break;
            }

            if ( RepeatTimeList[ i ] >= 0.0f )
                continue;

            // Example: with FirstCooltime 3, an armed ability fires its hook after about three
            // seconds outside fever. AT_CLIFF_REVIVAL and AT_DYING_PLUS_HP start at -1 but have no
            // case here, so Update only keeps lowering them.
            switch ( i )
            {
            case (int)ABILITYTYPE.AT_CANDYBIGPOWERUP:
                CandyBigPowerUp_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_STARPOWERUP:
                StarPowerUp_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_STARCHANGECOIN:
                CoinPowerUp_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_RANDOMITEM:
                ItemPowerUp_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_DESTORYOBSTACLE:
                DestoryObstacle_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CHARATEROBSTACLE:
                CharaterObstacle_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CHARATERATT:
                CharaterAtt_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATEGIANT:
                CreateGiantItem_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATEITEMDASH:
                CreateDashItem_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATEBONUSTIME:
                CreateBonusItem_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATESTATIMEBONUS:
                CreateTimeBonus_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_ADDMAGNET:
                AddMagnet_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATEMAGNET:
                CreateMagnet_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATECOINPOWERUP:
                CreateCoinPowerUp_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATESTARPOWERUP:
                CreateStarPowerUp_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_CREATERUNFAST:
                CreateRunFast_Sec();
                break;
            case (int)ABILITYTYPE.AT_SEC_SHIELD:
                Shield_Sec();
                break;
            }
        }
    }

    protected virtual void InitLoadAbility()
    {
        for (int i = 0; i < (int)ABILITYTYPE.END; i++)
        {
            // Every ability starts disabled. Only abilities with a positive value are armed: the
            // listed timed ones with FirstCooltime, and the two revival-type ones set below zero
            // straight away.
            RepeatTimeList[i] = 99999.0f;
            if (CharAbilityList[i] <= 0.0f)
                continue;

            switch (i)
            {
            case (int)ABILITYTYPE.AT_SEC_CREATEGIANT:
            case (int)ABILITYTYPE.AT_SEC_CREATEITEMDASH:
            case (int)ABILITYTYPE.AT_SEC_CHARATERATT:
            case (int)ABILITYTYPE.AT_SEC_CREATEBONUSTIME:
            case (int)ABILITYTYPE.AT_SEC_RANDOMITEM:
            case (int)ABILITYTYPE.AT_SEC_CREATESTARPOWERUP:
            case (int)ABILITYTYPE.AT_SEC_CREATESTATIMEBONUS:
            case (int)ABILITYTYPE.AT_SEC_ADDMAGNET:
            case (int)ABILITYTYPE.AT_SEC_CREATEMAGNET:
            case (int)ABILITYTYPE.AT_SEC_CREATERUNFAST:
            case (int)ABILITYTYPE.AT_SEC_STARCHANGECOIN:
            case (int)ABILITYTYPE.AT_SEC_STARPOWERUP:
            case (int)ABILITYTYPE.AT_SEC_DESTORYOBSTACLE:
            case (int)ABILITYTYPE.AT_SEC_CHARATEROBSTACLE:
            case (int)ABILITYTYPE.AT_SEC_CREATECOINPOWERUP:
            case (int)ABILITYTYPE.AT_CANDYBIGPOWERUP:
            case (int)ABILITYTYPE.AT_SEC_SHIELD:
                RepeatTimeList[i] = FirstCooltime;
                break;
            case (int)ABILITYTYPE.AT_CLIFF_REVIVAL:
            case (int)ABILITYTYPE.AT_DYING_PLUS_HP:
                RepeatTimeList[i] = -1.0f;
                break;
            }
        }
    }

	public virtual void Game_Start()
	{
	}


	/// <summary>
	/// Sorts by descending x. A character at x 500 compared with one at 300 gives diff 200 and
	/// returns -1, so the one further right comes first.
	/// </summary>
	public int CompareTo(Character that )
	{
		float diff = t.position.x - that.t.position.x;
		if( diff > 0 )
			return -1;
		else if( diff < 0 )
			return 1;
		return 0;
	}

    // 서브 권능
    protected virtual void Shield_Sec()
    {
    }

    protected virtual void CandyBigPowerUp_Sec()
    {
    }

    protected virtual void StarPowerUp_Sec()
    {
    }

    protected virtual void CoinPowerUp_Sec()
    {
    }

    protected virtual void ItemPowerUp_Sec()
    {
    }

    protected virtual void DestoryObstacle_Sec()
    {
    }

    protected virtual void CharaterObstacle_Sec()
    {
    }

    protected virtual void CharaterAtt_Sec()
    {
    }

    protected virtual void CreateGiantItem_Sec()
    {
    }

    protected virtual void CreateDashItem_Sec()
    {
    }

    protected virtual void CreateBonusItem_Sec()
    {
    }

    protected virtual void CreateTimeBonus_Sec()
    {
    }

    protected virtual void AddMagnet_Sec()
    {
        // Passes the ability's value to OnMagnet as its time argument; OnMagnet does nothing in
        // this class.
        OnMagnet(GetCharAbilityList(ABILITYTYPE.AT_SEC_ADDMAGNET));
    }

    protected virtual void CreateMagnet_Sec()
    {
    }

    protected virtual void CreateCoinPowerUp_Sec()
    {
    }

    protected virtual void CreateStarPowerUp_Sec()
    {
    }

    protected virtual void CreateRunFast_Sec()
    {
    }

    public virtual void OnMagnet(float time)
    {
 
    }
}
