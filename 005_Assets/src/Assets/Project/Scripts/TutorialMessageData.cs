/*
 * Each Add appends one entry to four parallel lists, so index i in script, screen, sally and
 * gesture together describes step i.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 튜토리얼 메시지 리스트를 관리
/// </summary>
public class TutorialMessage
{
	public TutorialMessage(int id, string category)
	{
		this.id = id;
		this.category = category;
	}

	/// <summary>
	/// Adding through this method alone keeps the four lists the same length and their indexes
	/// aligned.
	/// </summary>
	public void Add(Translator script, string screen, string sally, string gesture)
	{
		this.script.Add(script);
		this.screen.Add(screen);
		this.sally.Add(sally);
		this.gesture.Add(gesture);
	}

	public int id;
	public string category;
	
	public List<Translator> script = new List<Translator>();
	public List<string> screen = new List<string>();
	public List<string> sally = new List<string>();
	public List<string> gesture = new List<string>();
}
