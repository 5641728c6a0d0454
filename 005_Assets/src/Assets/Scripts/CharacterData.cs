/*
 * Holds a character's name, avatar type and the two abilities passed to its constructor. Each
 * getter looks up an ability by index and reads it, and GetCalculation turns an ability's base and
 * per-level amounts into a value for a given level.
 */
using System.Collections.Generic;

public class CharacterData {

	string    Name;
	Charactor_TYPE AvataType;
	List<Ability> AbilityList = new List<Ability>();

	public CharacterData(string _Name, Charactor_TYPE _AvataType
						, Ability _Ability1, Ability _Ability2)
	{
		Name = _Name;
		AvataType = _AvataType;
		AbilityList.Add(_Ability1);
		AbilityList.Add(_Ability2);
	}


	public string GetCharacterName()
	{
		return Name;
	}


	public Charactor_TYPE GetCharacterAvataType()
	{
		return AvataType;
	}

	/// <summary>
	/// The list gets two entries in the constructor and nothing else adds to it, so only 0 and 1
	/// are valid; any other index throws ArgumentOutOfRangeException.
	/// </summary>
	private Ability GetAbility(int Index)
	{
		return AbilityList[Index];
	}

	public ABILITYTYPE GetAbilityAbilityType(int Index)
	{
		return GetAbility(Index).AbilityType;
	}

	public float GetAbilityBaseSum(int Index)
	{
		return GetAbility(Index).BaseSum;
	}

	public float GetAbilityAddSum(int Index)
	{
		return GetAbility(Index).AddSum;
	}

	public float GetCalculation(int Index, int curLevel)
	{
		return GetAbility(Index).GetCalculation(curLevel);
	}
}


public class Ability
{
	public ABILITYTYPE AbilityType;
	public float BaseSum;
	public float AddSum;

	public Ability(ABILITYTYPE _AbilityType, float _BaseSum, float _AddSum)
	{
		AbilityType = _AbilityType;
		BaseSum = _BaseSum;
		AddSum = _AddSum;
	}

	public ABILITYTYPE GetAbilityType()
	{
		return AbilityType;
	}

	public float GetBaseSum()
	{
		return BaseSum;
	}

	public float GetAddSum()
	{
		return AddSum;
	}
    
	/// <summary>
	/// Growth is linear and level 1 returns BaseSum, e.g. BaseSum 10, AddSum 2, level 4 gives 10 +
	/// 2*3 = 16; level 0 gives BaseSum - AddSum.
	/// </summary>
	public float GetCalculation(int curLevel)
	{
		return BaseSum + (AddSum * (curLevel - 1));
	}

}
