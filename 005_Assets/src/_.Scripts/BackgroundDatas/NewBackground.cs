/*
 * Scrolls a three-layer parallax background of six tiles per layer and cycles the map mode on
 * request. Start finds the 18 tiles by child name and sets the per-layer speeds. Update moves them
 * when the manager allows it. Each layer wraps its tiles independently at the same left limit.
 */
using UnityEngine;
using common.util;
using System.Collections.Generic;

/// <summary>
/// 배경 변경 처리
/// </summary>
public class NewBackground : MonoBehaviour
{
	private GameInfo gameInfo;
	private string CurFileName;
	private string FileName;
	/// <summary>
	/// Indexed by layer. Start sets the first three entries, one per layer.
	/// </summary>
	public float[] speed = new float[5];
	/// <summary>
	/// The first index is the layer (0 to 2) and the second is the tile within the layer (0 to 5).
	/// </summary>
	public GameObject[,] bgImg = new GameObject[3, 6];
	private Vector3 tempVector;

	public BaseGameManager manager;

	public bool ChangeBackgroud;
	private Color color;
	public int ChangeState;

	private MultiSortedDictionary<VariousData.Map_Mode, string> tempList;
	private List<string> SpriteNameList;

	iTween.EasingFunction func;
	iTween.EaseType easeType = iTween.EaseType.linear;
	float blendTimer = 0;
	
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
		common.util.Singleton<NewBackground>.OnEnable(this);
	}
	void OnDisable()
	{
		common.util.Singleton<NewBackground>.OnDisable(this);
	}

	public static NewBackground Instance
	{
		get
		{
			return common.util.Singleton<NewBackground>.Instance;
		}
	}

	public void Start()
	{
		gameInfo = GameInfo.GetInstance();

		for (int i = 0; i < 3; ++i)
		{
			for (int j = 0; j < 6; ++j)
			{
				// Names follow a fixed pattern. Layer 1, tile 4 is "BG_01_04" under
				// "NewBackGround1".
				bgImg[i, j] = gameObject.transform.FindChild("NewBackGround" + i).gameObject.transform.FindChild("BG_0" + i + "_0" + j).gameObject;
			}
		}

		// Layer 0 is slowest and layer 2 fastest. At 60 fps with no boost they move 0.2, 1 and 2.2
		// units per frame.
		speed[0] = 0.2f;
		speed[1] = 1f;
		speed[2] = 2.2f;

		func = iTween.GetEasingFunction(easeType);
	}

	Color GetColorDiff(Color c1, Color c2)
	{
		return new Color(c1.r - c2.r, c1.g - c2.g, c1.b - c2.b);
	}

	Color Blend0(Color c1, Color c2, float v)
	{
		Color c3 = new Color(c1.r + c2.r * v, c1.g + c2.g * v, c1.b + c2.b * v);
		c3.a = 1;
		return c3;
	}

	void BlendBackground()
	{
	}

	void Update()
	{
		if (manager.UpdateCk == true)
		{
			Move();
		}

		BlendBackground();
	}

	public void ChangAction()
	{
	}

	public void BackgroundChangAction()
	{
		// The same cycle is used as in the four-tile background: modulo 8 on high spec and modulo
		// 4 otherwise.
		if (ConfigPopup.IsHighSpec())
		{
			GameInfo.GetInstance().MapMode = (VariousData.Map_Mode)((((int)GameInfo.GetInstance().MapMode)+1)%8);
		}
		else 
		{
			GameInfo.GetInstance().MapMode = (VariousData.Map_Mode)((((int)GameInfo.GetInstance().MapMode)+1)%4);
		}
	}

	public void Move()
	{
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 6; j++)
			{
				tempVector = bgImg[i, j].transform.position;
				switch (gameInfo.GameState)
				{
					case GameInfo.GS_State.GS_StartDashBoost:
					case GameInfo.GS_State.GS_LastSpurt:
						// Boosts multiply each layer's rate by 5 and dash items by 3. Layer 2
						// under boost moves 11 units per frame at 60 fps.
						tempVector.x -= speed[i] * 5 * Time.deltaTime * 60;
						break;
					case GameInfo.GS_State.GS_StartDashItem:
						tempVector.x -= speed[i] * 3 * Time.deltaTime * 60;
						break;
					default:
						tempVector.x -= speed[i] * Time.deltaTime * 60;
						break;
				}
				
				// A tile past x -2046 jumps right by 10240. For example, x -2050 becomes 8190.
				if (tempVector.x < -2046)
				{
					tempVector.x += 10240;
				}
				
				bgImg[i, j].transform.position = tempVector;
			}
		}
	}
}
