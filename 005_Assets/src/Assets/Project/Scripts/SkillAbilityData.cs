/*
 * Stores one pet skill's values per level, one RSAFloat for each pet level up to
 * PetInfo.MAX_LEVEL, and looks up its cooldown and description in GameData by index.
 */
using UnityEngine;


public class SkillAbility
{
	
	private RSAFloat[] values;
	/// <summary>
	/// Stays -1 until set; GameData uses it as the key for cooldown and description.
	/// </summary>
	public int 	index = -1;
	
	public SkillAbility()
	{
		values = new RSAFloat[PetInfo.MAX_LEVEL];
		for(int i = 0; i < values.Length; i++)
			values[i] = new RSAFloat();
	}
	
	public SkillAbility(SkillAbility that)
	{
		index = that.index;
		
		values = new RSAFloat[that.values.Length];
		// Builds a new RSAFloat from each source entry, so the copy does not share value objects.
		for(int i = 0; i < values.Length; i++)
			values[i] = new RSAFloat(that.values[i]);
		
	}
	
	
	public float this[int i]
	{
		get { return GetValue(i); } 
		set { SetValue(i, value); }
	}
	
	
	
	public void SetValue(int level, float val)
	{
		if(level <= 0)
			level = 1;		
		
		// Levels are clamped to the range 1 to MAX_LEVEL, e.g. 0 writes index 0 and 15 writes
		// index 9.
		values[Mathf.Clamp(level - 1, 0, PetInfo.MAX_LEVEL - 1)].Value = val;
	}
	
	public float GetValue(int level)
	{
		if(level <= 0)
			level = 1;
		
		return values[Mathf.Clamp(level - 1, 0, PetInfo.MAX_LEVEL - 1)].Value;
	}
	
	public float GetFirstCooltime()
	{
		return GameData.GetSkillCooltime(index);
	}
	
	public string GetDescription(int level)
	{
		string ret = GameData.GetSkillDesc(index);
		if(ret.Contains("{0}"))
			return string.Format(ret, GetValue(level));
		
		return ret;
	}
}
