/*
 * A middleground image component that, on start, looks up the transparent diffuse shader, caches
 * GameInfo and sets its material alpha to 0. It therefore begins invisible.
 */
using UnityEngine;

/// <summary>
/// 중간 백그라운드 이미지 처리
/// </summary>
public class Middlegroud : MonoBehaviour
{
	Color color;
	public Shader shader1;
	string CurFileName;
	string FileName;
	Texture texture;

	private bool FadeInCheck;
	private bool FadeOutCheck;
	int ChangeNum;
	/// <summary>
	/// Image width read by MiddlegroudManager when it spaces the two groups.
	/// </summary>
	public float _ImageW;
	public float _ImageH;
	private Vector3 tempVector3;
	public bool ChangeCheck;

	private GameInfo gameInfo;

	#region Start() & Init()

	public void Start()
	{
		shader1 = Shader.Find("Transparent/Diffuse");
		gameInfo = GameInfo.GetInstance();
		// Reads the renderer's material color so only alpha changes. RGB is kept as authored.
		color = renderer.material.color;
		color.a = 0;
		renderer.material.color = color;
	}

	#endregion
}
