/*
 * Updates a coin count label and, during fever, swaps the coin icon to its shine sprite for 0.1
 * seconds when the count changes. Init caches the label and must run before SetScoreLable.
 */
using common;
using UnityEngine;
using System.Collections;

public class InGameCoinLabelBehaviour : MonoBehaviour {
	public UISprite iconSprite;
	private UILabel scoreLabel;
	private GameObject go;
	
	public void Init()
	{
		go = gameObject;
		scoreLabel = transform.GetComponent<UILabel>();
	}
	
	public void SetScoreLable(int _score)
	{
		string s = _score.ToString();
		
		if(scoreLabel.text != s)
		{
			scoreLabel.text  = s;
			
			if( GameInfo.GetInstance().GameState == GameInfo.GS_State.GS_FEVER && go.activeSelf )
			{
				// Stopping first restarts the shine on rapid changes.
				StopAllCoroutines();
				StartCoroutine(IconAni());
			}
		}
	}
	
	IEnumerator IconAni()
	{
		iconSprite.spriteName = "ico_coin_shine";
		iconSprite.MakePixelPerfect();
		
		yield return new WaitForSeconds(0.1f);
		
		iconSprite.spriteName = "ico_coin";
		iconSprite.MakePixelPerfect();
	}
}
