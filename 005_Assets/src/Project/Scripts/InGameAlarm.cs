/*
 * Shows in-game alarms through a singleton that registers on enable; of its three alarm groups,
 * SetRank fills and shows the rank group.
 */
using UnityEngine;
using common.util;

/// <summary>
/// 게임 내에서 표시하는 점수나 메시지를 담당
/// </summary>
public class InGameAlarm : CachedBehaviour {
	public static InGameAlarm Instance { get { return Singleton<InGameAlarm>.Instance; } }
	
	public UIAnim alarmAnim;
	
	public GameObject alarmScore;	
	public UILabel scoreMessage;
	public UILabel scoreScale;
	
	public GameObject alarmText;
	public UILabel message;
	
	public GameObject alarmRank;
	public UILabel rankLabel;
	public UILabel rankScale;
	
	private static readonly string[] ORDINAL = new string[] { "1st", "2nd", "3rd", "4th"};
	
	void OnEnable()  { Singleton<InGameAlarm>.OnEnable( this ); }
	void OnDisable() { Singleton<InGameAlarm>.OnDisable( this ); }
	
	public void SetRank(int rank, int scale)
	{
		SetVisible(alarmRank);
		// rank must be 1 to 4; other values fall outside ORDINAL and throw.
		rankLabel.text = ORDINAL[rank - 1];
		// NGUI color tags: scale 3 gives "x[ffdf08]3[ffffff]", showing the number in color ffdf08
		// and the rest in white.
		rankScale.text = string.Format("x[ffdf08]{0}[ffffff]" , scale);
	}
	
	public void SetMessage(string msg)
	{
	}	
	
	public void SetScore(string msg, float score)
	{
	}
	
	/// <summary>
	/// Does nothing while this object is inactive; otherwise only the given group stays active, so
	/// a null argument hides all three.
	/// </summary>
	public void  SetVisible(GameObject o) {
		
		 if( !this.active ) return;
		
		GameObject[] objs = {alarmScore, alarmText, alarmRank};
		foreach (GameObject g in objs)
			g.SetActive(o == g);
		
		alarmAnim.SetVisible(true);
	}
	
}
