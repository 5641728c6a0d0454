/*
 * Shows four runner icons placed along x by race rank, and marks the local player's icon. Init
 * must run first to find the child transforms. SetPlayerIcon reads the chosen character.
 * SetPlayerRank snaps icons straight to their rank positions, while ChangePlayerRank starts slides
 * that FixedUpdate advances. Whenever the player's rank is checked, rank 4 plays the game-over
 * animations and other ranks play the idle ones.
 */
using UnityEngine;
using System;

public class InGameRaceUiBehvaiour : MonoBehaviour
{
	private GameInfo gameInfo;
	
	private int myCharacterIndex = 0;
	private int myCharacterRank = 1;

	private Transform[] runnerIcons = new Transform[4];
	private UISprite[] runnerSprite = new UISprite[4];
	/// <summary>
	/// X positions for ranks 1 to 4, read as posGrade[rank - 1], so ranks must lie in 1..4.
	/// </summary>
	private int[] posGrade = new int[4] {151, 75 ,-10 , -88};
	private RaceRank[] arrRank = new RaceRank[4];
	private Transform gameoverIcon;

	private Transform gameover2Icon;
	
	private Transform t;
	private Vector3 pos;
	private int f = 0;
	
	private const string fowardAni = "RankingChange_fowrad";
	private const string backwardAni = "RankingChange_backward";
	private const string gameoverAni = "gameover";
	private const string gameoverAni_Idle = "gameover_idle";
	private const string gameover2Ani = "gameover2";
	private const string gameover2Ani_Idle = "gameover2_idle";
	
	public void Init()
	{
		t = transform;
		gameInfo = GameInfo.GetInstance ();
		runnerIcons[0] = t.FindChild("Icon_Brown");
		runnerIcons[1] = t.FindChild("Icon_Cony");
		runnerIcons[2] = t.FindChild("Icon_Moon");
		runnerIcons[3] = t.FindChild("Icon_James");
		
		for(f = 0; f < 4; ++f) {
			runnerSprite[f] = runnerIcons[f].FindChild("Icon").GetComponent<UISprite>();
			// A destPos of 0 means no slide is pending in FixedUpdate.
			arrRank[f].curRank = arrRank[f].preRank = arrRank[f].destPos = 0;
		}
		
		gameoverIcon = t.FindChild("Icon_GameOver").FindChild("Icon_GameOver");
		gameover2Icon = t.FindChild("Icon_GameOver").FindChild("Icon_GameOver_On");
	}
	
	public void SetPlayerIcon()
	{
		// Indices 0 to 3 follow the icon order Brown, Cony, Moon, James. The matching icon gets
		// the MeMark and the "_on" sprite.
		myCharacterIndex = (int)gameInfo.Charactor_vaule;
		runnerIcons[0].FindChild("MeMark").gameObject.SetActive(myCharacterIndex == 0);
		string spriteName = myCharacterIndex == 0 ? "brown_on" : "brown_off";
		runnerSprite[0].spriteName = spriteName;
		runnerSprite[0].MakePixelPerfect();
		
		runnerIcons[1].FindChild("MeMark").gameObject.SetActive(myCharacterIndex == 1);
		spriteName = myCharacterIndex == 1 ? "cony_on" : "cony_off";
		runnerSprite[1].spriteName = spriteName;
		runnerSprite[1].MakePixelPerfect();
		
		runnerIcons[2].FindChild("MeMark").gameObject.SetActive(myCharacterIndex == 2);
		spriteName = myCharacterIndex == 2 ? "moon_on" : "moon_off";
		runnerSprite[2].spriteName = spriteName;
		runnerSprite[2].MakePixelPerfect();
		
		runnerIcons[3].FindChild("MeMark").gameObject.SetActive(myCharacterIndex == 3);
		spriteName = myCharacterIndex == 3 ? "james_on" : "james_off";
		runnerSprite[3].spriteName = spriteName;
		runnerSprite[3].MakePixelPerfect();
	}
	
	public void SetPlayerRank(int brownRank, int conyRank, int moonRank, int jamesRank)
	{		
		arrRank[0].curRank = brownRank;
		arrRank[1].curRank = conyRank;
		arrRank[2].curRank = moonRank;
		arrRank[3].curRank = jamesRank;
		
		for(f = 0; f< 4; ++f) {
			pos = runnerIcons[f].localPosition;
			pos.x = posGrade[arrRank[f].curRank-1];
			runnerIcons[f].localPosition = pos;
		}
		
		CheckMyRank();
	}
	
	public void ChangePlayerRank(RaceRank[] _arrRank)
	{
		// Copies all four entries, including preRank, so the caller decides which runners count as
		// changed.
		Array.Copy(_arrRank, arrRank, 4);
		
		for(f = 0; f < 4; ++f) {
			
			if(arrRank[f].curRank != arrRank[f].preRank) {
				arrRank[f].destPos = posGrade[arrRank[f].curRank-1];
				// speed is the full x distance. FixedUpdate moves speed × deltaTime per step, so a
				// slide takes about one second whatever its length. For example, going from 151 to
				// 75 gives speed -76 and plays the backward animation.
				arrRank[f].speed = arrRank[f].destPos-(int)(runnerIcons[f].localPosition.x);
				if(arrRank[f].speed > 0) {
					runnerSprite[f].animation.PlayEx(fowardAni);
				} else {
					runnerSprite[f].animation.PlayEx(backwardAni);
				}
				
				if(myCharacterIndex == f) {
					CheckMyRank();
				}
			}
		}
	}
	
	private void CheckMyRank()
	{
		myCharacterRank = arrRank[myCharacterIndex].curRank;
		if (myCharacterRank == 4)
		{
			gameoverIcon.animation.PlayEx(gameoverAni);
			gameover2Icon.animation.PlayEx (gameover2Ani);
		}
		else 
		{
			gameoverIcon.animation.PlayEx(gameoverAni_Idle);
			gameover2Icon.animation.PlayEx (gameover2Ani_Idle);
		}
	}
	
	private void FixedUpdate()
	{
		for(f=0;f<4;++f) {
			// No posGrade value is 0, so destPos 0 can mark an idle icon.
			if(arrRank[f].destPos != 0) {
				pos = runnerIcons[f].localPosition;
				pos.x += arrRank[f].speed*Time.deltaTime;
				if(arrRank[f].speed > 0) {
					// On overshoot the icon lands exactly on the target and the slide ends.
					if(pos.x > arrRank[f].destPos) {
						pos.x = arrRank[f].destPos;
						arrRank[f].destPos = 0;
					}
				} else {
					if(pos.x < arrRank[f].destPos) {
						pos.x = arrRank[f].destPos;
						arrRank[f].destPos = 0;
					}
				}
				runnerIcons[f].localPosition = pos;
			}
		}
	}
}
