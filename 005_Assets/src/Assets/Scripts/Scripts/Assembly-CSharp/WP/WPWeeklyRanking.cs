/*
 * Requests the previous week's score reward. ReqWeeklyRanking adds client details to the ReqBase
 * fields, and ResWeeklyRanking returns the profile, best score, reward items, ranking and
 * winFriendCount. PreCheck resends with the same callback and Tag on an error result.
 */
using UnityEngine;
using DaldaRo;
using AnimationOrTween;

public class ReqWeeklyRanking : ReqBase
{
    /// <summary>
    /// Request never sets rankingNo, so it is sent as 0. The other fields are read from
    /// Network.player, UserAccount and LineManager when the request object is constructed, and
    /// gameId is fixed at 1.
    /// </summary>
    public int rankingNo;
    public string remoteip = Network.player.ipAddress;
    public string txid = UserAccount.txid;
    public string appId = "YOUR_APP_ID";
    public string countryCode = LineManager.country;
    public string acceptLanguage = LineManager.language;
    public int gameId = 1;
}

public class ResWeeklyRanking : ResBase
{
    public UserProfile profile;
    public double bestScore;
    public System.Collections.Generic.List<UserItem> rewardItem;
    public int ranking;
    public int winFriendCount;
}

public class WPWeeklyRanking : WPBase
{
    /// <summary>
    /// The tag is optional; a null tag becomes a new Tag.
    /// </summary>
    public static void Request(AsyncHttpCommand<ReqWeeklyRanking, ResWeeklyRanking>.CompleteHandler callback
        , Tag tag = null)
    {
        if (tag == null)
            tag = new Tag();

        WebPacketController controller = WebPacketController.Instance;
        var cmd = new AsyncHttpCommand<ReqWeeklyRanking, ResWeeklyRanking>() {
            req = new ReqWeeklyRanking(), OnComplete = callback,
            }
            .MakeParam(API_WEEKLY_RANKING, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
            .AES128(GetPacketKey());

        controller.Client.Excute(cmd, tag);
    }

    public static bool PreCheck(AsyncHttpCommand<ReqWeeklyRanking, ResWeeklyRanking> cmd
        , AsyncHttpCommand<ReqWeeklyRanking, ResWeeklyRanking>.CompleteHandler callback)
    {
        var result = ResultCheck(API_WEEKLY_RANKING, cmd, cmd.res);

        if (result == null)
            return false;

        if (result.IsError())
        {
            Request(callback, cmd.Tag);
            return false;
        }

        return true;
    }
}
