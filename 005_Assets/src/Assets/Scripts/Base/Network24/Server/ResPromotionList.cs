/*
 * Promotion-list response: each Promotion row carries PromotionContent entries keyed by string,
 * and both that dictionary and the response list start empty rather than null.
 */
using System.Collections.Generic;

public class Promotion
{
    // 아래는 DB Column 데이터
    public long  promotionId;
    public string deviceType;
    public int exposureIdx;
    public string exposureType;
    public string promotionType;
    public string action;
    public bool useYn;
    public string updateId;
    public int skipDay;
    public Dictionary<string, PromotionContent> content = new Dictionary<string, PromotionContent>();
}

public class PromotionContent
{
    public long promotionId;
    public string locale;
    public string title;       
    public string content;
    public string imageUrl;
}

/// <summary>
/// Adds no fields to ReqBase, so the promotion call sends an empty body.
/// </summary>
public class ReqPromotionList : ReqBase
{
}
public class ResPromotionList : ResBase 
{ 
    /// <summary>
    /// Starts as an empty list, so a response object created with new can be iterated without a
    /// null check.
    /// </summary>
    public List<Promotion> promotionList = new List<Promotion>();
}
