/*
 * Sends lists of item ids to wear and to take off, and receives the resulting UserItem list. Both
 * ITEM_ID overloads reduce to the List<int> overload, which alone builds and sends the command. On
 * error, PreCheck resends using the lists from the failed request.
 */
using UnityEngine;
using DaldaRo;
using System.Collections.Generic;
using AnimationOrTween;

public class ReqWearItem : ReqBase
{
    public List <int> wearItemIdList;
    public List <int> takeItemOffList;
}

public class ResWearItem : ResBase
{
    public List<UserItem> itemList;
}

public class WPWearItem : WPBase
{
    /// <summary>
    /// Copies each ITEM_ID to its int value in the same order, presizing the list to src.Count; src
    /// must be non-null, since Count is read first.
    /// </summary>
    public static List <int> Convert(List<ITEM_ID> src)
    {
        var rlist = new List<int>(src.Count);
        foreach (var e in src)
            rlist.Add((int)e);

        return rlist;
    }

    /// <summary>
    /// Wraps each id in a one-element list, so wearing A and removing B sends [A] and [B]. The tag
    /// defaults to null and becomes a new Tag in the List&lt;int&gt; overload.
    /// </summary>
    public static void Request(ITEM_ID wearId, ITEM_ID takeOffId
        , AsyncHttpCommand<ReqWearItem, ResWearItem>.CompleteHandler callback
        , Tag tag = null)
    {
        var wear = new List<ITEM_ID>();
        wear.Add(wearId);

        var takeOff = new List<ITEM_ID>();
        takeOff.Add(takeOffId);

        Request(wear, takeOff, callback, tag);
    }

    public static void Request(List<ITEM_ID> wear, List<ITEM_ID> takeOff
        , AsyncHttpCommand<ReqWearItem, ResWearItem>.CompleteHandler callback
        , Tag tag)
    {
        Request(Convert(wear), Convert(takeOff), callback, tag);
    }


	public static void Request(List<int> wear, List<int> takeOff
        , AsyncHttpCommand<ReqWearItem, ResWearItem>.CompleteHandler callback
        , Tag tag)
	{
		if (tag == null)
			tag = new Tag();

		WebPacketController controller = WebPacketController.Instance;
		var cmd = new AsyncHttpCommand<ReqWearItem, ResWearItem>() {
			req = new ReqWearItem() { wearItemIdList = wear, takeItemOffList = takeOff }, OnComplete = callback,
		}
		.MakeParam(API_WEAR_ITEM, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		.AES128(GetPacketKey());

		controller.Client.Excute(cmd, tag);
	}

    public static bool PreCheck(AsyncHttpCommand<ReqWearItem, ResWearItem> cmd
        , AsyncHttpCommand<ReqWearItem, ResWearItem>.CompleteHandler callback)
    {
        var result = ResultCheck(API_WEAR_ITEM, cmd, cmd.res);

        if (result == null)
            return false;

        if (result.IsError())
        {
            // The resend passes the same list instances held by cmd.req, not copies.
            Request(cmd.req.wearItemIdList, cmd.req.takeItemOffList, callback, cmd.Tag);
            return false;
        }

        return true;
    }
}
