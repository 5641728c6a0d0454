/*
 * Combined response carrying hot items and free-experience items in one reply.
 */
using System.Collections.Generic;

public class ResHotAndFreeExperienceItemList : ResBase
{
	public	List<HotItem>				hotItemList;
	public	List<FreeExperienceItem>	freeExperienceItemList;
}
