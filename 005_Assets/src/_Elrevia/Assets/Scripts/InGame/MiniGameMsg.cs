/*
 * Shows the mini-game rating pop-ups (Assist, Excellent, Good, Great, Hit, tap button) found as
 * named children. Each timed pop-up hides itself through a coroutine that counts down one
 * countdown shared by all messages, so a new message resets the countdown for any still showing.
 */
using UnityEngine;
using System.Collections;

public class MiniGameMsg : MonoBehaviour
{
	float 			MiniMsgTime;
	
	/// <summary>
	/// Enum values double as array indexes; MI_Total gives six slots.
	/// </summary>
	UnityEngine.GameObject[] MiniMsg = new UnityEngine.GameObject[(int)MINIMSG.MI_Total];
	
	/// <summary>
	/// Sized MI_Btntab, so only indexes 0 to 4 have a text mesh; the tap button shows no number.
	/// </summary>
	tk2dTextMesh[] Tk2dTextMesh = new tk2dTextMesh[(int)(MINIMSG.MI_Btntab)];
	
	private GameInfo gameInfo;
	public enum MINIMSG
	{
		MI_Assist = 0,
		MI_Excellent = 1,
		MI_Good = 2,
		MI_Great = 3,
		MI_Hit = 4,
		MI_Btntab = 5,
		MI_Total = 6,
	}
	
	void Start ()
	{
		MiniMsg[(int)MINIMSG.MI_Assist] = gameObject.transform.FindChild("Assist").gameObject;	
		MiniMsg[(int)MINIMSG.MI_Excellent] = gameObject.transform.FindChild("Excellent").gameObject;
		MiniMsg[(int)MINIMSG.MI_Good] = gameObject.transform.FindChild("Good").gameObject;
		MiniMsg[(int)MINIMSG.MI_Great] = gameObject.transform.FindChild("Great").gameObject;
		MiniMsg[(int)MINIMSG.MI_Hit] = gameObject.transform.FindChild("Hit").gameObject;
		MiniMsg[(int)MINIMSG.MI_Btntab] = gameObject.transform.FindChild("Btntab").gameObject;
		
		
		
		// Assist reads its number from a child named "HitText", like the Hit pop-up.
		Tk2dTextMesh[(int)MINIMSG.MI_Assist] = MiniMsg[(int)MINIMSG.MI_Assist].transform.FindChild("HitText").GetComponent<tk2dTextMesh>();
		Tk2dTextMesh[(int)MINIMSG.MI_Excellent] = MiniMsg[(int)MINIMSG.MI_Excellent].transform.FindChild("ExcellentText").GetComponent<tk2dTextMesh>();
		Tk2dTextMesh[(int)MINIMSG.MI_Good] = MiniMsg[(int)MINIMSG.MI_Good].transform.FindChild("GoodText").GetComponent<tk2dTextMesh>();
		Tk2dTextMesh[(int)MINIMSG.MI_Great] = MiniMsg[(int)MINIMSG.MI_Great].transform.FindChild("GreatText").GetComponent<tk2dTextMesh>();
		Tk2dTextMesh[(int)MINIMSG.MI_Hit] = MiniMsg[(int)MINIMSG.MI_Hit].transform.FindChild("HitText").GetComponent<tk2dTextMesh>();
		
		for(int i = 0; i < (int)(MINIMSG.MI_Total) ; ++i)	{
			MiniMsg[i].SetActive(false);	
		}
	}
	
	
	public void OnEffect( MINIMSG miniMsg, float sum)
	{
		switch( miniMsg )
		{
		case MINIMSG.MI_Hit:
			// A repeated hit while visible plays "combo4", updates the count and refills the timer
			// to 0.5s. No new coroutine starts because the one already running keeps reading
			// MiniMsgTime.
			if(MiniMsg[(int)miniMsg].activeSelf)
			{
				MiniMsg[(int)miniMsg].animation.Play("combo4");
				Tk2dTextMesh[(int)miniMsg].text = sum.ToString();
				Tk2dTextMesh[(int)miniMsg].Commit();
				MiniMsgTime = 0.5f;
			}
			else
			{
				MiniMsgTime = 0.5f;
				MiniMsg[(int)miniMsg].SetActive(true);
				MiniMsg[(int)miniMsg].animation.Play("Blink");
				Tk2dTextMesh[(int)miniMsg].text = sum.ToString();
                Tk2dTextMesh[(int)miniMsg].Commit();
				StartCoroutine( OnEffectEnd( miniMsg ) );
			}				
			break;
		case MINIMSG.MI_Btntab:
			// For the tap button, sum acts as a flag: 1 shows it and any other value hides it. It
			// has no timer.
			if(sum == 1)
			{
				if(MiniMsg[(int)miniMsg].activeSelf)
				{
					return;
				}
				else
				{
					MiniMsg[(int)miniMsg].SetActive(true);
				}

			}
			else
			{
				if(MiniMsg[(int)miniMsg].activeSelf)
				{
					MiniMsg[(int)miniMsg].SetActive(false);
				}
				else
				{
					return;
				}

			}

			break;
		default:
			// Ratings stay up for 3 seconds unless another message resets the shared timer first.
			MiniMsgTime = 3f;
			MiniMsg[(int)miniMsg].SetActive(true);
			Tk2dTextMesh[(int)miniMsg].text = sum.ToString();
			Tk2dTextMesh[(int)miniMsg].Commit();
			StartCoroutine( OnEffectEnd( miniMsg ) );
			break;
		}
	}
	
	/// <summary>
	/// Subtracts frame time each frame and hides the pop-up once the timer drops below zero. With
	/// 0.5 at 60 fps, that takes about 31 frames.
	/// </summary>
	IEnumerator OnEffectEnd( MINIMSG miniMsg )
	{
		while( true )
		{
			MiniMsgTime -= Time.deltaTime;
			if(MiniMsgTime < 0f)
			{
				MiniMsg[(int)miniMsg].SetActive(false);
				yield break;
			}		
			yield return null;
		}
	}
}
