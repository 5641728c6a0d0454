/*
 * Holds a character id and level for a selection cell; sorting compares only the id codes, in
 * ascending order.
 */
using System;

public class CharSelectCellData : IComparable<CharSelectCellData>
{
	public ITEM_ID charId;
	public int level;
	
	public CharSelectCellData(ITEM_ID charId, int level)
	{
		this.charId = charId;
		this.level = level;
	}
	
	public int CompareTo(CharSelectCellData other)
	{
		return charId.Code() - other.charId.Code();
	}
}
