/*
 * Pools coin particle effects. Init creates 30 copies parented to the hero and files them under
 * key 0 as idle. Action moves the first idle copy to key 1 as active, places it near the given
 * position and plays its particles. Update returns active copies to idle once any of their
 * particle systems has stopped. Init must run before Update or Action.
 */
using System;
using UnityEngine;
using common.util;
using System.Collections.Generic;

/// <summary>
/// Coin list.
/// コイン生成用
/// </summary>
public class CoinList : MonoBehaviour
{
	private const int Max = 30;

	private int CurrentNum;
	private bool check;
	private GameObject obj;
	private MultiSortedDictionary<int, GameObject> CoinEffectDictionary;
	private Vector3 tempVecter3 = new Vector3(0f, 0f, 0f);
    
    /// <summary>
    /// Init the specified Hero and Coin.
    /// </summary>
    /// <param name="Hero">Hero.</param>
    /// <param name="Coin">Coin.</param>
    public void Init(GameObject Hero, GameObject Coin)
	{
		CoinEffectDictionary = new MultiSortedDictionary<int, GameObject> ();//配列初期化
		for (int i = 0; i < Max; i++)
		{
			GameObject Coins = GameObjectExtMethod.Instantiate<GameObject> (Coin, Hero.transform.position, Hero.transform.rotation);//コインエフェクト生成　ステータス0
			Coins.transform.parent = Hero.transform;//移動が自由に

			CoinEffectDictionary.Add (0, Coins);
		}
	}
    
    /// <summary>
    /// Update this instance.
    /// </summary>
    public void Update()
	{
		var list = CoinEffectDictionary [1];
		// Null until Action has first made an effect active.
		if (list == null)
			return;

		int i = 0;
		while (i < list.Count)
		{
			obj = list[i];
			check = false;

			var particles = obj.transform.GetComponentsInChildren<ParticleSystem>();
			foreach (var particle in particles)
			{
				if (particle.isPlaying == false)
				{
					check = true;
				}
			}

			// After a removal the next item shifts into index i, so i advances only when an item
			// stays.
			if (check)
			{
				list.Remove (obj);
				CoinEffectDictionary.Add (0, obj);
			}
			else
			{
				i++;
			}
		}
    }
    
    /// <summary>
    /// Action the specified Postion.
    /// </summary>
    /// <param name="Postion">Postion.</param>
    public void Action(Vector3 Postion)//パーティクル開始 撃破地点にコインエフェクト配置
    {
		var list = CoinEffectDictionary[0];
		// When all 30 effects are active, the request is dropped.
		if (list.Count <= 0)
			return;

		var obj = list[0];
		list.RemoveAt (0);
		CoinEffectDictionary.Add(1, obj);
		var particles = obj.transform.GetComponentsInChildren<ParticleSystem> ();

		tempVecter3 = Postion;
		// Integer Range excludes the upper bound, so the offset is 20 to 99 on x and 40 to 119 on
		// y.
		tempVecter3.x += UnityEngine.Random.Range (20, 100);
		tempVecter3.y += UnityEngine.Random.Range (40, 120);

		obj.transform.position = tempVecter3;

		tempVecter3.x = tempVecter3.y = 0f;

		foreach (var particle in particles)
		{
			particle.Play();
		}
    }
}
