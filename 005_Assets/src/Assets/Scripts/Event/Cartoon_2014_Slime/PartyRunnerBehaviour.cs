/*
 * Fills one party-member row. Init caches the labels and sprite under fixed child names and must
 * run first. SetData then writes the name and runner sprite and asks the patcher to load the image
 * at url into texture.
 */
using UnityEngine;

public class PartyRunnerBehaviour : MonoBehaviour
{
	[HideInInspector] public UILabel contributeRateLabel;
	
	private UILabel nicknameLabel;
	private UISprite runnerSprite;

	public UITexture texture;

	[HideInInspector] public int index = 0;
	[HideInInspector] public int grade = 0;
	[HideInInspector] public int contributRate = 0;
	
	[HideInInspector] public Transform t;
	
	public void Init()
	{
		t = transform;
		contributeRateLabel = t.FindChild("ContributionRateLabel").GetComponent<UILabel>();
		nicknameLabel = t.FindChild("RunnerNameLabel").GetComponent<UILabel>();
		runnerSprite = t.FindChild("PlayerSprite").GetComponent<UISprite>();
	}
			
	public void SetData(int _index, string name, int rate, int itemID, string id, string url)
	{
		index = _index;
		// Resets grade and stores the rate, but the rate label is not written here.
		grade = 0;
		contributRate = rate;
		nicknameLabel.text = name;
		runnerSprite.spriteName = GameData.GetThumbRunnerTextureName(itemID);
		runnerSprite.MakePixelPerfect();

		PatchManager.GetInstance().patcher.LoadTexture(url, string.Empty, texture, false, false, null);
	}
}
