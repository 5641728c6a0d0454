/*
 * Asset holding parallel key and value lists; Get returns the value at the first matching key, or
 * null if no key matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class tk2dLinkScriptableObj : ScriptableObject {
	public List<string> keyList = new List<string>();
	public List<tk2dLinkData> valueList = new List<tk2dLinkData>();

	public tk2dLinkData Get(string spriteName)
	{
		int index = keyList.IndexOf(spriteName);
		
		if(index > -1)
		{
			return valueList[index];			
		}
		
		return null;
	}

	public void Save(List<string> keyList, List<tk2dLinkData> valueList)
	{
		// Stores the given lists themselves, so later changes to them show here.
		this.keyList = keyList;
		this.valueList = valueList;
	}
}
