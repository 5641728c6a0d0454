/*
 * Wraps the UILabel on this object; Init must run before SetScoreLable sets its currency.
 */
using UnityEngine;

public class InGameStarLabelBehaviour : MonoBehaviour
{
	private UILabel scoreLabel;

	public void Init()
	{
		scoreLabel = transform.GetComponent<UILabel>();
	}
	
	public void SetScoreLable(int _score)
	{
		scoreLabel.currency = _score;
	}
}
