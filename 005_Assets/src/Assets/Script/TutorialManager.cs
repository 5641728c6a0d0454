/*
 * Holds a distance-driven tutorial script as two parallel lists, one of text lines and one of
 * screen/gesture data, with each entry keyed by a distance threshold (Area). GetInstance hands out
 * one shared instance. Init must run before any lookup, because it fills both lists from nine
 * TutorialMessage records fetched through GameData and resets the cursors. Callers then pass the
 * current distance to OnTutorialText and OnTutorialData on each poll. Each method keeps its own
 * cursor, which moves forward at most one entry per call once the current entry's Area has been
 * passed, and the data cursor also latches an end state after its last entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager {
	
	/// <summary>
	/// Text entries in ascending Area order, read through CurTxtIndex by OnTutorialText.
	/// </summary>
	List<TutorialData> TutorialDataList;
	/// <summary>
	/// Data entries built with the same thresholds as the text list, read through CurDataIndex by
	/// both OnTutorialData overloads.
	/// </summary>
	List<TutorialText> TutorialTextList;
	
	/// <summary>
	/// Created lazily by GetInstance and then kept, so cursor and list state carry over between
	/// every caller that asks for it.
	/// </summary>
	private static TutorialManager instance = null;

	/// <summary>
	/// Starts with empty lists, so any lookup before Init indexes an empty list and throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public TutorialManager(){
		TutorialDataList = new List<TutorialData>();
		TutorialTextList = new List<TutorialText>();
		CurTxtIndex = 0;
		CurDataIndex = 0;
	}
	

	/// <summary>
	/// Creates the instance on the first call only; later calls return the same object, whose lists
	/// stay empty until Init is called on it.
	/// </summary>
	public static TutorialManager GetInstance() {
        if (instance == null)
        {
            instance = new TutorialManager();
        }
		return instance;
	}
	
	
	/// <summary>
	/// Cursor into TutorialTextList; it is public, so outside writes bypass the clamp that
	/// OnTutorialText applies.
	/// </summary>
	public int CurTxtIndex;
	/// <summary>
	/// Cursor into TutorialDataList; OnTutorialData(float) clamps it to the last index on read,
	/// OnTutorialData() does not.
	/// </summary>
	public int CurDataIndex;
	/// <summary>
	/// When this is already true, the next threshold crossed in OnTutorialData(float) ends the
	/// sequence instead of advancing; that method also sets it when the last entry is passed.
	/// </summary>
	public bool EndCheck;
	public int CheckFlag;
	public int ChaserStart;
	/// <summary>
	/// End latch for the data cursor: while true, OnTutorialData(float) skips its threshold test
	/// and changes no state. Only Init clears it.
	/// </summary>
	bool isTutorialEnd;

	/// <summary>
	/// Returns the entry at the cursor as read before any move, so a crossing yields the crossed
	/// entry on this call and the next entry on the following call. Example: cursor 0 (Area 200) at
	/// distance 250 returns the 200 entry and moves to 1; a second call at 250 returns the 1600
	/// entry and stays. Because the cursor steps once per call, a jump past several thresholds
	/// takes several calls to catch up.
	/// </summary>
	public TutorialText OnTutorialText(float distonce){		
		TutorialText tempTutorialText = TutorialTextList[CurTxtIndex];
		// The comparison is strict: a distance equal to Area does not advance the cursor.
		if(tempTutorialText.Area < distonce){
				
			CurTxtIndex ++;
			// The clamp keeps the cursor on the last entry, so once the final threshold is passed
			// every call keeps returning that entry.
			if(TutorialTextList.Count <= CurTxtIndex)
				CurTxtIndex = TutorialTextList.Count - 1;		
			return tempTutorialText;
		}
		
		return tempTutorialText;
	}

	/// <summary>
	/// Reads without clamping or advancing; it throws if CurDataIndex lies outside the list,
	/// including on the empty lists before Init.
	/// </summary>
	public TutorialData OnTutorialData(){
		return TutorialDataList[CurDataIndex];
	}

	/// <summary>
	/// Clamps to the last valid index; on an empty list this yields -1 and the indexer throws.
	/// </summary>
	int GetCurDataIndex(){
		return Mathf.Min(TutorialDataList.Count - 1, CurDataIndex);
	}
	
	
	/// <summary>
	/// Uses the same one-step cursor as OnTutorialText and returns the entry read before the move,
	/// but at the last entry it latches the end instead of clamping. Example: with 52 entries,
	/// cursor 51 (Area 54500) and distance 55000 set isTutorialEnd and EndCheck, and every later
	/// call returns entry 51 unchanged.
	/// </summary>
	public TutorialData OnTutorialData(float distonce){		
		TutorialData tempTutorialData = TutorialDataList[GetCurDataIndex()];
		if(isTutorialEnd == false && tempTutorialData.Area < distonce){
			// Both conditions must hold to advance; if either fails, this crossing ends the
			// sequence.
			if(EndCheck == false &&  CurDataIndex < TutorialDataList.Count -1){
				CurDataIndex ++;
			}
			else{
				isTutorialEnd = true;
				EndCheck = true;
			} 
			return tempTutorialData;
		}
		
		return tempTutorialData;
	}

	/// <summary>
	/// Must run before any lookup and may run again to restart a run. It empties both lists, zeroes
	/// both cursors and clears isTutorialEnd, while EndCheck keeps whatever value it had.
	/// </summary>
	public void Init(){
		TutorialTextList.Clear();
		TutorialDataList.Clear();
		CurTxtIndex = 0;
		CurDataIndex = 0;


		// Each record supplies parallel per-line arrays: sally and script feed a text entry, and
		// screen and gesture feed a data entry. Every record needs at least as many items as are
		// read here (five for this one), or the index throws. A sally of exactly "L" gives true,
		// and any other value, null included, gives false.
		TutorialMessage Tutorial_Node01 = GameData.GetTutorialMessage(1);
		// The text and data entries for one line share a threshold. Thresholds must keep rising
		// across all records, because each cursor compares only its current entry.
		TutorialTextList.Add (new TutorialText (200, Tutorial_Node01.sally[0]=="L"? true : false, Tutorial_Node01.script[0]));
		TutorialTextList.Add (new TutorialText (1600, Tutorial_Node01.sally[1]=="L"? true : false, Tutorial_Node01.script[1]));
		TutorialTextList.Add (new TutorialText (2600, Tutorial_Node01.sally[2]=="L"? true : false, Tutorial_Node01.script[2]));
		TutorialTextList.Add (new TutorialText (3500, Tutorial_Node01.sally[3]=="L"? true : false, Tutorial_Node01.script[3]));
		TutorialTextList.Add (new TutorialText (4500, Tutorial_Node01.sally[4]=="L"? true : false, Tutorial_Node01.script[4]));
		// A screen of exactly "S" gives true; gesture is passed through as read.
		TutorialDataList.Add (new TutorialData (200, Tutorial_Node01.screen[0]=="S"? true : false, Tutorial_Node01.gesture[0]));
		TutorialDataList.Add (new TutorialData (1600, Tutorial_Node01.screen[1]=="S"? true : false, Tutorial_Node01.gesture[1]));
		TutorialDataList.Add (new TutorialData (2600, Tutorial_Node01.screen[2]=="S"? true : false, Tutorial_Node01.gesture[2]));
		// A few entries pass a fourth argument of true to TutorialData: this one and those at
		// 6700, 7500, 19750, 21800 and 37000. The rest use the three-argument form.
		TutorialDataList.Add (new TutorialData (3500, Tutorial_Node01.screen[3]=="S"? true : false, Tutorial_Node01.gesture[3], true));
		TutorialDataList.Add (new TutorialData (4500, Tutorial_Node01.screen[4]=="S"? true : false, Tutorial_Node01.gesture[4]));

		TutorialMessage Tutorial_Node06 = GameData.GetTutorialMessage(6);
		TutorialTextList.Add (new TutorialText (6300, Tutorial_Node06.sally[0]=="L"? true : false, Tutorial_Node06.script[0]));
		TutorialTextList.Add (new TutorialText (6500, Tutorial_Node06.sally[1]=="L"? true : false, Tutorial_Node06.script[1]));
		TutorialTextList.Add (new TutorialText (6700, Tutorial_Node06.sally[2]=="L"? true : false, Tutorial_Node06.script[2]));
		TutorialTextList.Add (new TutorialText (7500, Tutorial_Node06.sally[3]=="L"? true : false, Tutorial_Node06.script[3]));
		TutorialTextList.Add (new TutorialText (9000, Tutorial_Node06.sally[4]=="L"? true : false, Tutorial_Node06.script[4]));
		TutorialDataList.Add (new TutorialData (6300, Tutorial_Node06.screen[0]=="S"? true : false, Tutorial_Node06.gesture[0]));
		TutorialDataList.Add (new TutorialData (6500, Tutorial_Node06.screen[1]=="S"? true : false, Tutorial_Node06.gesture[1]));
		TutorialDataList.Add (new TutorialData (6700, Tutorial_Node06.screen[2]=="S"? true : false, Tutorial_Node06.gesture[2], true));
		TutorialDataList.Add (new TutorialData (7500, Tutorial_Node06.screen[3]=="S"? true : false, Tutorial_Node06.gesture[3], true));
		TutorialDataList.Add (new TutorialData (9000, Tutorial_Node06.screen[4]=="S"? true : false, Tutorial_Node06.gesture[4]));
		
		// This record and the one for id 43 are read for ten lines each; the others are read for
		// four or five.
		TutorialMessage Tutorial_Node11 = GameData.GetTutorialMessage(11);
		TutorialTextList.Add (new TutorialText (9800, Tutorial_Node11.sally[0]=="L"? true : false, Tutorial_Node11.script[0]));
		TutorialTextList.Add (new TutorialText (11300, Tutorial_Node11.sally[1]=="L"? true : false, Tutorial_Node11.script[1]));
		TutorialTextList.Add (new TutorialText (11500, Tutorial_Node11.sally[2]=="L"? true : false, Tutorial_Node11.script[2]));
		TutorialTextList.Add (new TutorialText (12700, Tutorial_Node11.sally[3]=="L"? true : false, Tutorial_Node11.script[3]));
		TutorialTextList.Add (new TutorialText (15000, Tutorial_Node11.sally[4]=="L"? true : false, Tutorial_Node11.script[4]));
		TutorialTextList.Add (new TutorialText (15800, Tutorial_Node11.sally[5]=="L"? true : false, Tutorial_Node11.script[5]));
		TutorialTextList.Add (new TutorialText (16800, Tutorial_Node11.sally[6]=="L"? true : false, Tutorial_Node11.script[6]));
		TutorialTextList.Add (new TutorialText (17400, Tutorial_Node11.sally[7]=="L"? true : false, Tutorial_Node11.script[7]));
		TutorialTextList.Add (new TutorialText (18200, Tutorial_Node11.sally[8]=="L"? true : false, Tutorial_Node11.script[8]));
		TutorialTextList.Add (new TutorialText (19000, Tutorial_Node11.sally[9]=="L"? true : false, Tutorial_Node11.script[9]));
		TutorialDataList.Add (new TutorialData (9800, Tutorial_Node11.screen[0]=="S"? true : false, Tutorial_Node11.gesture[0]));
		TutorialDataList.Add (new TutorialData (11300, Tutorial_Node11.screen[1]=="S"? true : false, Tutorial_Node11.gesture[1]));
		TutorialDataList.Add (new TutorialData (11500, Tutorial_Node11.screen[2]=="S"? true : false, Tutorial_Node11.gesture[2]));
		TutorialDataList.Add (new TutorialData (12700, Tutorial_Node11.screen[3]=="S"? true : false, Tutorial_Node11.gesture[3]));
		TutorialDataList.Add (new TutorialData (15000, Tutorial_Node11.screen[4]=="S"? true : false, Tutorial_Node11.gesture[4]));
		TutorialDataList.Add (new TutorialData (15800, Tutorial_Node11.screen[5]=="S"? true : false, Tutorial_Node11.gesture[5]));
		TutorialDataList.Add (new TutorialData (16800, Tutorial_Node11.screen[6]=="S"? true : false, Tutorial_Node11.gesture[6]));
		TutorialDataList.Add (new TutorialData (17400, Tutorial_Node11.screen[7]=="S"? true : false, Tutorial_Node11.gesture[7]));
		TutorialDataList.Add (new TutorialData (18200, Tutorial_Node11.screen[8]=="S"? true : false, Tutorial_Node11.gesture[8]));
		TutorialDataList.Add (new TutorialData (19000, Tutorial_Node11.screen[9]=="S"? true : false, Tutorial_Node11.gesture[9]));
		
		TutorialMessage Tutorial_Node21 = GameData.GetTutorialMessage(21);
		TutorialTextList.Add (new TutorialText (19200, Tutorial_Node21.sally[0]=="L"? true : false, Tutorial_Node21.script[0]));
		TutorialTextList.Add (new TutorialText (19500, Tutorial_Node21.sally[1]=="L"? true : false, Tutorial_Node21.script[1]));
		TutorialTextList.Add (new TutorialText (19750, Tutorial_Node21.sally[2]=="L"? true : false, Tutorial_Node21.script[2]));
		TutorialTextList.Add (new TutorialText (21200, Tutorial_Node21.sally[3]=="L"? true : false, Tutorial_Node21.script[3]));
		TutorialDataList.Add (new TutorialData (19200, Tutorial_Node21.screen[0]=="S"? true : false, Tutorial_Node21.gesture[0]));
		TutorialDataList.Add (new TutorialData (19500, Tutorial_Node21.screen[1]=="S"? true : false, Tutorial_Node21.gesture[1]));
		TutorialDataList.Add (new TutorialData (19750, Tutorial_Node21.screen[2]=="S"? true : false, Tutorial_Node21.gesture[2], true));
		TutorialDataList.Add (new TutorialData (21200, Tutorial_Node21.screen[3]=="S"? true : false, Tutorial_Node21.gesture[3]));
		
		TutorialMessage Tutorial_Node25 = GameData.GetTutorialMessage(25);
		TutorialTextList.Add (new TutorialText (21500, Tutorial_Node25.sally[0]=="L"? true : false, Tutorial_Node25.script[0]));
		TutorialTextList.Add (new TutorialText (21600, Tutorial_Node25.sally[1]=="L"? true : false, Tutorial_Node25.script[1]));
		TutorialTextList.Add (new TutorialText (21800, Tutorial_Node25.sally[2]=="L"? true : false, Tutorial_Node25.script[2]));
		TutorialTextList.Add (new TutorialText (23000, Tutorial_Node25.sally[3]=="L"? true : false, Tutorial_Node25.script[3]));
		TutorialDataList.Add (new TutorialData (21500, Tutorial_Node25.screen[0]=="S"? true : false, Tutorial_Node25.gesture[0]));
		TutorialDataList.Add (new TutorialData (21600, Tutorial_Node25.screen[1]=="S"? true : false, Tutorial_Node25.gesture[1]));
		TutorialDataList.Add (new TutorialData (21800, Tutorial_Node25.screen[2]=="S"? true : false, Tutorial_Node25.gesture[2], true));
		TutorialDataList.Add (new TutorialData (23000, Tutorial_Node25.screen[3]=="S"? true : false, Tutorial_Node25.gesture[3]));
		
		TutorialMessage Tutorial_Node29 = GameData.GetTutorialMessage(29);
		TutorialTextList.Add (new TutorialText (24000, Tutorial_Node29.sally[0]=="L"? true : false, Tutorial_Node29.script[0]));
		TutorialTextList.Add (new TutorialText (26800, Tutorial_Node29.sally[1]=="L"? true : false, Tutorial_Node29.script[1]));
		TutorialTextList.Add (new TutorialText (28500, Tutorial_Node29.sally[2]=="L"? true : false, Tutorial_Node29.script[2]));
		TutorialTextList.Add (new TutorialText (29900, Tutorial_Node29.sally[3]=="L"? true : false, Tutorial_Node29.script[3]));
		TutorialDataList.Add (new TutorialData (24000, Tutorial_Node29.screen[0]=="S"? true : false, Tutorial_Node29.gesture[0]));
		TutorialDataList.Add (new TutorialData (26800, Tutorial_Node29.screen[1]=="S"? true : false, Tutorial_Node29.gesture[1]));
		TutorialDataList.Add (new TutorialData (28500, Tutorial_Node29.screen[2]=="S"? true : false, Tutorial_Node29.gesture[2]));
		TutorialDataList.Add (new TutorialData (29900, Tutorial_Node29.screen[3]=="S"? true : false, Tutorial_Node29.gesture[3]));

		TutorialMessage Tutorial_Node33 = GameData.GetTutorialMessage(33);
		TutorialTextList.Add (new TutorialText (30150, Tutorial_Node33.sally[0]=="L"? true : false, Tutorial_Node33.script[0]));
		TutorialTextList.Add (new TutorialText (30600, Tutorial_Node33.sally[1]=="L"? true : false, Tutorial_Node33.script[1]));
		TutorialTextList.Add (new TutorialText (30800, Tutorial_Node33.sally[2]=="L"? true : false, Tutorial_Node33.script[2]));
		TutorialTextList.Add (new TutorialText (33000, Tutorial_Node33.sally[3]=="L"? true : false, Tutorial_Node33.script[3]));
		TutorialTextList.Add (new TutorialText (34500, Tutorial_Node33.sally[4]=="L"? true : false, Tutorial_Node33.script[4]));
		TutorialDataList.Add (new TutorialData (30150, Tutorial_Node33.screen[0]=="S"? true : false, Tutorial_Node33.gesture[0]));
		TutorialDataList.Add (new TutorialData (30600, Tutorial_Node33.screen[1]=="S"? true : false, Tutorial_Node33.gesture[1]));
		TutorialDataList.Add (new TutorialData (30800, Tutorial_Node33.screen[2]=="S"? true : false, Tutorial_Node33.gesture[2]));
		TutorialDataList.Add (new TutorialData (33000, Tutorial_Node33.screen[3]=="S"? true : false, Tutorial_Node33.gesture[3]));
		TutorialDataList.Add (new TutorialData (34500, Tutorial_Node33.screen[4]=="S"? true : false, Tutorial_Node33.gesture[4]));
		
		TutorialMessage Tutorial_Node38 = GameData.GetTutorialMessage(38);
		TutorialTextList.Add (new TutorialText (35500, Tutorial_Node38.sally[0]=="L"? true : false, Tutorial_Node38.script[0]));
		TutorialTextList.Add (new TutorialText (36000, Tutorial_Node38.sally[1]=="L"? true : false, Tutorial_Node38.script[1]));
		TutorialTextList.Add (new TutorialText (36500, Tutorial_Node38.sally[2]=="L"? true : false, Tutorial_Node38.script[2]));
		TutorialTextList.Add (new TutorialText (37000, Tutorial_Node38.sally[3]=="L"? true : false, Tutorial_Node38.script[3]));
		TutorialTextList.Add (new TutorialText (38000, Tutorial_Node38.sally[4]=="L"? true : false, Tutorial_Node38.script[4]));
		TutorialDataList.Add (new TutorialData (35500, Tutorial_Node38.screen[0]=="S"? true : false, Tutorial_Node38.gesture[0]));
		TutorialDataList.Add (new TutorialData (36000, Tutorial_Node38.screen[1]=="S"? true : false, Tutorial_Node38.gesture[1]));
		TutorialDataList.Add (new TutorialData (36500, Tutorial_Node38.screen[2]=="S"? true : false, Tutorial_Node38.gesture[2]));
		TutorialDataList.Add (new TutorialData (37000, Tutorial_Node38.screen[3]=="S"? true : false, Tutorial_Node38.gesture[3], true));
		TutorialDataList.Add (new TutorialData (38000, Tutorial_Node38.screen[4]=="S"? true : false, Tutorial_Node38.gesture[4]));
		
		TutorialMessage Tutorial_Node43 = GameData.GetTutorialMessage(43);
		TutorialTextList.Add (new TutorialText (38800, Tutorial_Node43.sally[0]=="L"? true : false, Tutorial_Node43.script[0]));
		TutorialTextList.Add (new TutorialText (40600, Tutorial_Node43.sally[1]=="L"? true : false, Tutorial_Node43.script[1]));
		TutorialTextList.Add (new TutorialText (41500, Tutorial_Node43.sally[2]=="L"? true : false, Tutorial_Node43.script[2]));
		TutorialTextList.Add (new TutorialText (42600, Tutorial_Node43.sally[3]=="L"? true : false, Tutorial_Node43.script[3]));
		TutorialTextList.Add (new TutorialText (43100, Tutorial_Node43.sally[4]=="L"? true : false, Tutorial_Node43.script[4]));
		// The step from 43100 to 50500 is the widest gap between consecutive thresholds, so
		// neither cursor moves across that stretch of distance.
		TutorialTextList.Add (new TutorialText (50500, Tutorial_Node43.sally[5]=="L"? true : false, Tutorial_Node43.script[5]));
		TutorialTextList.Add (new TutorialText (51500, Tutorial_Node43.sally[6]=="L"? true : false, Tutorial_Node43.script[6]));
		TutorialTextList.Add (new TutorialText (52500, Tutorial_Node43.sally[7]=="L"? true : false, Tutorial_Node43.script[7]));
		TutorialTextList.Add (new TutorialText (53500, Tutorial_Node43.sally[8]=="L"? true : false, Tutorial_Node43.script[8]));
		TutorialTextList.Add (new TutorialText (54500, Tutorial_Node43.sally[9]=="L"? true : false, Tutorial_Node43.script[9]));
		TutorialDataList.Add (new TutorialData (38800, Tutorial_Node43.screen[0]=="S"? true : false, Tutorial_Node43.gesture[0]));
		TutorialDataList.Add (new TutorialData (40600, Tutorial_Node43.screen[1]=="S"? true : false, Tutorial_Node43.gesture[1]));
		TutorialDataList.Add (new TutorialData (41500, Tutorial_Node43.screen[2]=="S"? true : false, Tutorial_Node43.gesture[2]));
		TutorialDataList.Add (new TutorialData (42600, Tutorial_Node43.screen[3]=="S"? true : false, Tutorial_Node43.gesture[3]));
		TutorialDataList.Add (new TutorialData (43100, Tutorial_Node43.screen[4]=="S"? true : false, Tutorial_Node43.gesture[4]));
		TutorialDataList.Add (new TutorialData (50500, Tutorial_Node43.screen[5]=="S"? true : false, Tutorial_Node43.gesture[5]));
		TutorialDataList.Add (new TutorialData (51500, Tutorial_Node43.screen[6]=="S"? true : false, Tutorial_Node43.gesture[6]));
		TutorialDataList.Add (new TutorialData (52500, Tutorial_Node43.screen[7]=="S"? true : false, Tutorial_Node43.gesture[7]));
		TutorialDataList.Add (new TutorialData (53500, Tutorial_Node43.screen[8]=="S"? true : false, Tutorial_Node43.gesture[8]));
		TutorialDataList.Add (new TutorialData (54500, Tutorial_Node43.screen[9]=="S"? true : false, Tutorial_Node43.gesture[9]));
		
		// Fixed values written on every Init; nothing in this class reads them.
		CheckFlag = 5;
		ChaserStart = 36;
		// Re-arms the data cursor's end latch so that a restarted run can advance again.
		isTutorialEnd = false;


	}

}
