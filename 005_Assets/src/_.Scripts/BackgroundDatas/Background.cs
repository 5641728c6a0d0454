/*
 * Scrolls the four-tile background sprite strip and swaps its art when the map mode changes. Init
 * must run before Update, because it caches GameInfo and the easing function and finds the four
 * sprites. Update calls Move when the manager allows it and advances the blend each frame.
 * BackgroundChangAction starts a two-phase transition. The sprites fade to black, then ChangAction
 * repositions the tiles and loads sprites for the new map mode, and the colors then ramp back up
 * to white.
 */
using UnityEngine;
using common.util;
using System.Collections.Generic;

/// <summary>
/// 배경 변경 처리
/// </summary>
public class Background : MonoBehaviour
{
	private GameInfo gameInfo;
	private string CurFileName;
	private string FileName;
	private float speed;
	/// <summary>
	/// The four scrolling tiles, found by child name in Init. Each one's tk2dSprite is cached at
	/// the same index in `sprite`.
	/// </summary>
	public GameObject[] bgImg = new GameObject[4];
	/// <summary>
	/// A one-off start piece that scrolls with game speed and is switched off once it passes x
	/// -960.
	/// </summary>
	public GameObject map_Start;
	private Vector3 tempVector;

	public BaseGameManager manager;

	public bool ChangeBackgroud;
	private Color color;
	/// <summary>
	/// Blend phase. 0 is fading to black and 1 is fading back up. BlendBackground resets it to 0
	/// when the transition ends.
	/// </summary>
	public int ChangeState;

	/// <summary>
	/// Maps each map mode to a flat list of collection and sprite names, read in ChangAction.
	/// </summary>
	private MultiSortedDictionary<VariousData.Map_Mode, string> tempList;
	private List<string> SpriteNameList;
	private tk2dSprite[] sprite = new tk2dSprite[4];
	
	iTween.EasingFunction func;
	/// <summary>
	/// With linear easing, the function from 0 to 3 yields v = 3 × blendTimer while blendTimer is
	/// at most 1.
	/// </summary>
	iTween.EaseType easeType = iTween.EaseType.linear;
	float blendTimer = 0;
	
	/// <summary>
	/// The per-tile start colors and deltas for the current blend phase. They are captured in
	/// BackgroundChangAction and again at the phase switch.
	/// </summary>
	Color spriteColor1;
	Color spriteColor2;
	Color spriteColor3;
	Color spriteColor4;
	Color colorDiff1;
	Color colorDiff2;
	Color colorDiff3;
	Color colorDiff4;

	void OnEnable()
	{
		// Registers this instance with the shared singleton holder so that Instance returns it
		// while it is enabled.
		common.util.Singleton<Background>.OnEnable(this);
	}
	void OnDisable()
	{
		common.util.Singleton<Background>.OnDisable(this);
	}

	public static Background Instance
	{
		get
		{
			return common.util.Singleton<Background>.Instance;
		}
	}

	public void Init()
	{
		gameInfo = GameInfo.GetInstance();
		// The child names must match exactly, and each tile must carry a tk2dSprite. Otherwise the
		// lookups below fail.
		bgImg[0] = gameObject.transform.FindChild("Backgroud0").gameObject;
		bgImg[1] = gameObject.transform.FindChild("Backgroud1").gameObject;
		bgImg[2] = gameObject.transform.FindChild("Backgroud2").gameObject;
		bgImg[3] = gameObject.transform.FindChild("Backgroud3").gameObject;

		for (int i = 0; i < 4; ++i)
		{
			sprite[i] = bgImg[i].GetComponent<tk2dSprite>();
		}

		// The tutorial scene has no start piece, so it is hidden up front.
		if (Application.loadedLevelName == "tutorial")
		{
			map_Start.SetActive(false);
		}

		// Base scroll rate. Move multiplies it by dt × 60 and by a state factor.
		speed = 2;

		func = iTween.GetEasingFunction(easeType);
	}

	/// <summary>
	/// Returns c1 − c2 per channel, with alpha left at the Color constructor's default of 1. Black
	/// minus white gives (−1, −1, −1).
	/// </summary>
	Color GetColorDiff(Color c1, Color c2)
	{
		return new Color(c1.r - c2.r, c1.g - c2.g, c1.b - c2.b);
	}

	/// <summary>
	/// Adds the delta scaled by v to c1 and forces alpha to 1. With c1 = white, c2 = (−1, −1, −1)
	/// and v = 0.6, the result is (0.4, 0.4, 0.4).
	/// </summary>
	Color Blend0(Color c1, Color c2, float v)
	{
		Color c3 = new Color(c1.r + c2.r * v, c1.g + c2.g * v, c1.b + c2.b * v);
		c3.a = 1;
		return c3;
	}

	void BlendBackground()
	{
		if (ChangeBackgroud == true)
		{
			blendTimer += Time.deltaTime;

			// Linear easing from 0 to 3. At blendTimer 0.2, v is 0.6, and a white tile has reached
			// black by about blendTimer 0.33. Each phase lasts until blendTimer reaches 1.
			float v = func.Invoke(0, 3, blendTimer);

			if (ChangeState == 0)
			{
				Color c1 = Blend0(spriteColor1, colorDiff1, v);
				Color c2 = Blend0(spriteColor2, colorDiff2, v);
				Color c3 = Blend0(spriteColor3, colorDiff3, v);
				Color c4 = Blend0(spriteColor4, colorDiff4, v);

				sprite[0].color = c1;
				sprite[1].color = c2;
				sprite[2].color = c3;
				sprite[3].color = c4;

				// End of the fade-out. The tiles are reset and reskinned, and the deltas switch to
				// white for the fade-in.
				if (blendTimer >= 1.0f)
				{
					blendTimer = 0;
					ChangeState = 1;
					// This must happen while the tiles are dark, so the sprite swap is hidden.
					ChangAction();

					colorDiff1 = Color.white;
					colorDiff2 = Color.white;
					colorDiff3 = Color.white;
					colorDiff4 = Color.white;

					spriteColor1 = sprite[0].color;
					spriteColor2 = sprite[1].color;
					spriteColor3 = sprite[2].color;
					spriteColor4 = sprite[3].color;
				}
			}
			else if (ChangeState == 1)
			{
				// In phase 1 the color is v times the delta (white). For example, v = 0.3 gives
				// (0.3, 0.3, 0.3).
				Color c1 = new Color(v * colorDiff1.r, v * colorDiff1.g, v * colorDiff1.b);
				Color c2 = new Color(v * colorDiff2.r, v * colorDiff2.g, v * colorDiff2.b);
				Color c3 = new Color(v * colorDiff2.r, v * colorDiff2.g, v * colorDiff2.b);
				Color c4 = new Color(v * colorDiff2.r, v * colorDiff2.g, v * colorDiff2.b);

				sprite[0].color = c1;
				sprite[1].color = c2;
				sprite[2].color = c3;
				sprite[3].color = c4;

				// The transition ends here. ChangeState returns to 0 so the next
				// BackgroundChangAction starts cleanly.
				if (blendTimer >= 1.0f)
				{
					blendTimer = 0;
					ChangeState = 0;
					ChangeBackgroud = false;
				}
			}
		}
	}

	void Update()
	{
		// Scrolling pauses when the manager's UpdateCk is false, but the blend keeps running.
		if (manager.UpdateCk == true)
		{
			Move();
		}

		BlendBackground();
	}

	public void ChangAction()
	{
		// Restores the tiles to a row 1023 units apart, from x -1536 to 1533 at y 320.
		bgImg[0].transform.position = new Vector3(510, 320, bgImg[0].transform.position.z);
		bgImg[1].transform.position = new Vector3(1533, 320, bgImg[1].transform.position.z);
		bgImg[2].transform.position = new Vector3(-513, 320, bgImg[2].transform.position.z);
		bgImg[3].transform.position = new Vector3(-1536, 320, bgImg[2].transform.position.z);

		tempList = VariousData.GetInstance().ObjTypeImageChangeDataList[BaseObject.Obj_Type.OT_Backgroud];
		// Uses the map mode that BackgroundChangAction has already advanced.
		SpriteNameList = tempList[GameInfo.GetInstance().MapMode];

		int count = SpriteNameList.Count;

		int j = 0;
		// The list holds pairs: even indices are collection names and odd ones are sprite names.
		// Eight entries fill sprite[0] to sprite[3].
		for (int i = 0; i < count; i += 2)
		{
			sprite[j].SetSprite((tk2dSpriteCollectionData)CommonResource.GetInstance().GetCollection(SpriteNameList[i]), SpriteNameList[(i + 1)]);
			j++;
		}
	}

	/// <summary>
	/// Starts the transition and advances the map mode at once. The new art is not shown until
	/// phase 0 finishes and ChangAction runs.
	/// </summary>
	public void BackgroundChangAction()
	{
		ChangeBackgroud = true;

		// Each delta is black minus the tile's current color, so scaling it by v = 1 in Blend0
		// lands exactly on black.
		colorDiff1 = GetColorDiff(Color.black, sprite[0].color);
		colorDiff2 = GetColorDiff(Color.black, sprite[1].color);
		colorDiff3 = GetColorDiff(Color.black, sprite[2].color);
		colorDiff4 = GetColorDiff(Color.black, sprite[3].color);

		spriteColor1 = sprite[0].color;
		spriteColor2 = sprite[1].color;
		spriteColor3 = sprite[2].color;
		spriteColor4 = sprite[3].color;

		if (ConfigPopup.IsHighSpec())
		{
			// The mode cycles through 8 values on high-spec devices and 4 otherwise. For example,
			// mode 7 wraps to 0 on high spec, and mode 3 wraps to 0 on low spec.
			GameInfo.GetInstance().MapMode = (VariousData.Map_Mode)((((int)GameInfo.GetInstance().MapMode)+1)%8);
		}
		else 
		{
			GameInfo.GetInstance().MapMode = (VariousData.Map_Mode)((((int)GameInfo.GetInstance().MapMode)+1)%4);
		}
	}

	public void Move()
	{
		if (map_Start.activeSelf)
		{
			if (map_Start.transform.position.x > -960)
			{
				tempVector = map_Start.transform.position;
				// The start piece moves at the game-speed rate from GameMove rather than the
				// background's own speed.
				tempVector += Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60;
				// The piece is deactivated instead of being moved past the limit, so it never
				// stays below x -960.
				if (tempVector.x < -960)
				{
					map_Start.SetActive(false);
				}
				else
				{
					map_Start.transform.position = tempVector;
				}
			}
		}

		for (int i = 0; i < 4; i++)
		{
			tempVector = bgImg[i].transform.position;

			switch (gameInfo.GameState)
			{
				case GameInfo.GS_State.GS_StartDashBoost:
				case GameInfo.GS_State.GS_LastSpurt:
					// At 60 fps a frame moves tiles 10 units during boosts, 6 during dash items
					// and 2 otherwise.
					tempVector.x -= speed * 5 * Time.deltaTime * 60;
					break;
				case GameInfo.GS_State.GS_StartDashItem:
					tempVector.x -= speed * 3 * Time.deltaTime * 60;
					break;
				default:
					tempVector.x -= speed * Time.deltaTime * 60;
					break;
			}

			// A tile that scrolls past x -1536 jumps right by 4091, about four tile widths. For
			// example, x -1540 becomes 2551.
			if (tempVector.x < -1536)
			{
				tempVector.x += 4091;
			}

			bgImg[i].transform.position = tempVector;
		}
	}
}
