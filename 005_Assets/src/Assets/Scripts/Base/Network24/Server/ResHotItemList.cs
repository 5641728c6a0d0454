/*
 * Hot-item response: a list of items with a grade, a sequence number and a from/to date pair kept
 * as strings.
 */
using System.Collections.Generic;

public class ResHotItemList : ResBase
{
    public List<HotItem> hotItemList;
}

public class HotItem
{
    public int itemId;
    public long seq;
    public string fromDate;
    public ItemGrade itemGrade;
    public string toDate;
}
