/*
 * Purchase request holding a list of line items; each PurchaseItemRequestBean copies the account's
 * ids and tokens from UserAccount when it is constructed and defaults to one unit of a fixed
 * product id.
 */
using System.Collections.Generic;

public class ReqPurchaseByActionPoint  : ReqBase
{
    public List<PurchaseItemRequestBean> productList;
}

public class PurchaseItemRequestBean
{
	public long memberNo = UserAccount.memberNo;
	public string mid = UserAccount.mid;
	public string sessionToken = UserAccount.sessionToken;
    public string accessToken = UserAccount.accessToken;
	public int amount = 1;
    public string productId =  "SOCIAL_SLOT_TICKET_ACTIVE_POINT_100"; 
}
