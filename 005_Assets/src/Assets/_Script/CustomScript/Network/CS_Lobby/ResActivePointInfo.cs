/*
 * Serializable response holding total and today point counts, both zero until filled.
 */
using System;

[Serializable]
public class ResActivePointInfo : ResBase
{
	public Int32 totalPoint = 0;
	public Int32 todayPoint = 0;
}
