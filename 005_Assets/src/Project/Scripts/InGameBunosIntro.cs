/*
 * Switches five bonus letter effects on one at a time, each through its own method. IntroOff hides
 * the intro object and all five effects together, so the next showing starts with every letter
 * off.
 */
using UnityEngine;

public class InGameBunosIntro : MonoBehaviour {
	public GameObject Effect_bonusAlphabet1;
	public GameObject Effect_bonusAlphabet2;
	public GameObject Effect_bonusAlphabet3;
	public GameObject Effect_bonusAlphabet4;
	public GameObject Effect_bonusAlphabet5;
	
	public void IntroOff()
	{
		gameObject.SetActive(false);
		Effect_bonusAlphabet1.SetActive(false);
		Effect_bonusAlphabet2.SetActive(false);
		Effect_bonusAlphabet3.SetActive(false);
		Effect_bonusAlphabet4.SetActive(false);
		Effect_bonusAlphabet5.SetActive(false);
	}
	
	public void bonusAlphabet1()
	{
		Effect_bonusAlphabet1.SetActive(true);
	}
	
	public void bonusAlphabet2()
	{
		Effect_bonusAlphabet2.SetActive(true);
	}
	
	public void bonusAlphabet3()
	{
		Effect_bonusAlphabet3.SetActive(true);
	}
	
	public void bonusAlphabet4()
	{
		Effect_bonusAlphabet4.SetActive(true);
	}
	
	public void bonusAlphabet5()
	{
		Effect_bonusAlphabet5.SetActive(true);
	}
}
