/*
 * Shared base for the endpoint wrappers: it holds the API path constants, picks the packet key,
 * and turns a finished SyncHttpCommand plus its parsed ResBase into a WebResult. Each subclass
 * builds an AsyncHttpCommand with MakeParam and AES128(GetPacketKey()), then hands it to
 * WebPacketController.Instance.Client.Excute with a Tag. In its PreCheck, each subclass calls
 * ResultCheck, which reports a missing command or response through WebCheck.ProccessError and
 * otherwise defers to WebCheck.PreCheck. The static logger is shared by every subclass.
 */
using DaldaRo;
using common.log;

//---------------------------------------------------------------------------------------------------
// WPBase
public class WPBase
{
	/// <summary>
	/// Both constants name string request and response bodies. The wrappers in this document pass
	/// the same enum values to MakeParam directly, so changing these constants alone does not
	/// change their requests.
	/// </summary>
	public const SyncHttpCommand.REQUEST_DATA_TYPE  RequestType  = DaldaRo.SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING;
	public const SyncHttpCommand.RESPONSE_DATA_TYPE ResponseType = DaldaRo.SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING;

    public static Logger log = LogManager.GetLogger(typeof(WPBase));

    //---------------------------------------------------------------------------------------------------
    // API
    public const string API_LOGIN                   = "/api/login";
    public const string API_GAME_DATA_AND_RANKING   = "/api/gameData/getGameDataAndRanking";
    public const string API_GET_ITEM_LIST           = "/api/item/getItemList";
    public const string API_HOT_ITEM_LIST           = "/api/item/hotItemList";
    public const string API_FREE_PLAY_ITEM          = "/api/item/freeExperienceItemList";
    public const string API_EVENT_ITEM_LIST         = "/api/item/eventItemList";
    public const string API_HOT_FREE_PLAY_ITEM      = "/api/item/hotAndFreeExperienceItemList";
    public const string API_GAME_START              = "/api/game/start";
    public const string API_ENABLE_ITEM             = "/api/game/enableItem";
	public const string API_GAME_DATA_UPDATE        = "/api/game/gameDataUpdate";
	public const string API_INCREASE_COOLTIME_ITEM  = "/api/item/increaseCooltimeItem";
	public const string API_PURCHASE_RESERVE        = "/api/purchase/reserve";
	public const string API_CONFIRM                 = "/api/purchase/confirm";
	public const string API_PURCHASE_WITH_CASH      = "/api/ruby/purchaseRuby";
	public const string API_PURCHASE_WITH_RUBY      = "/api/ruby/purchaseByRuby";
    public const string API_PURCHASE_WITH_GOLD      = "/api/item/purchaseByGameMoney";
    public const string API_PURCHASE_WITH_POINT     = "/api/item/purchaseByActivePoint";
    public const string API_MISSION_WITH_RUBY       = "/api/ruby/performQuestByRuby";
    public const string API_BOAST_FRIEND            = "/api/activePoint/boastFriend";
    public const string API_INVITE_FRIEND           = "/api/friend/inviteFriend";
    public const string API_ITEM_LEVEL_UP           = "/api/item/itemLevelUp";
    public const string API_CURRENCY_ITEM_LIST      = "/api/item/getCurrencyItemList";
    public const string API_GAME_DATA               = "/api/gameData/getGameData";
    public const string API_RUBY_GACHA_RUN          = "/api/slotmachine/rubyTicketRun";
    public const string API_GACHA_RUN               = "/api/slotmachine/run";
    public const string API_LOGIN_REWARD            = "/api/login/event/reward/list";
    public const string API_MISSION_LIST            = "/api/quest/list";
    public const string API_MISSION_PERFORM         = "/api/quest/performList";
    public const string API_MISSION_REWARD          = "/api/quest/receiveReward";
    public const string API_WEEKLY_RANKING          = "/api/reward/prevWeekScoreReward";
    public const string API_SEND_TIMELINE           = "/api/message/sendTimeline";
    public const string API_SEND_LINE_MESSAGE       = "/api/message/sendLineMessage";
    public const string API_LINE_MESSAGE_RECEIVE    = "/api/profile/setLineMessageReceive";
    public const string API_MESSAGE_COUNT           = "/api/message/getUnReadMessageCount";
    public const string API_FRIEND_LIST_4_INVITE    = "/api/friend/getFriendList4Inviting";
    public const string API_WEAR_ITEM               = "/api/item/wearItem";
    public const string API_FRIEND_RANKING          = "/api/ranking/getFriendsRanking";
    public const string API_GET_FRIEND_LIST         = "/api/friend/getFriendList";
	public const string API_USE_ITEM                = "/api/item/useItem";
    public const string API_SEND_SOCIAL_ITEM        = "/api/item/sendSocialItem";
    public const string API_REQUEST_SOCIAL_ITEM     = "/api/item/requestSocialItem";
    public const string API_ACCEPT_SOCIAL_ITEM      = "/api/item/acceptRequestSocialItem";
    public const string API_RECEIVE_SOCIAL_ITEM     = "/api/item/receiveSocialItem";
    public const string API_RECEIVE_REQUEST_ACCEPTED_SOCIAL_ITEM = "/api/item/receiveRequestAcceptedSocialItem";
    public const string API_RECEIVE_ITEM_MESSAGE    = "/api/item/receiveItemMessage";
    public const string API_PROFILE_SET_MESSAGE     = "/api/profile/setMessage";
    public const string API_MESSAGE_LIST            = "/api/message/getMessageList";
    public const string API_PROMOTION_LIST          = "/api/promotion/list";
    public const string API_ACTIVE_POINT_INFO       = "/api/activePoint/info";

    /// <summary>
    /// Uses EndsWith, so both the bare path and any full address ending in it match; for example, a
    /// host string followed by /api/game/enableItem returns true. A string that contains one of
    /// these paths only in the middle does not match.
    /// </summary>
    public static bool IsHiddenRequest(string api)
    {
        return api.EndsWith(API_ENABLE_ITEM) || api.EndsWith(API_INCREASE_COOLTIME_ITEM);
    }

    /// <summary>
    /// True only for paths ending in the game data update endpoint; every other path returns false.
    /// </summary>
    public static bool IsRetryRequest(string api)
    {
        return api.EndsWith(API_GAME_DATA_UPDATE);
    }

    public static WebResult GetNetworkErrorResult(string api, SyncHttpCommand cmd)
    {
        WebResult result = new WebResult(api, cmd);
        return result;
    }

    /// <summary>
    /// Checks in a fixed order: a null response, then a transport exception on the command, then a
    /// non-success server code. A transport failure is therefore reported even when a response
    /// object was parsed, and both early exits leave result at 0. Worked case: res.result = -30000
    /// with no exception gives a WebResult whose result is -30000, logs the api and code, and
    /// copies res.callstack into CallStackStr.
    /// </summary>
    public static WebResult GetResult(string api, SyncHttpCommand cmd, ResBase res)
    {
        WebResult result = new WebResult(api, cmd);

        if (res == null)
        {
            result = GetNetworkErrorResult(api, cmd);
            return result;
        }

        if (cmd.ExceptionTypeValue != SyncHttpCommand.ExceptionType.NONE)
        {
            result = GetNetworkErrorResult(api, cmd);
            return result;
        }

        if (res.result != ErrorMsg.SUCCESS)
        {
            result = GetWebResult(api, cmd, res);

            if(WebCheck.NullCheck(result))
            {
            }

            log.Error("{0} Error {1}", api, result.result);
            result.CallStackStr = res.callstack;

            return result;
        }

        // Reached only when res.result equals SUCCESS, so this stores 0.
        result.result = res.result;
        return result;
    }

    public static WebResult GetWebResult(string api, SyncHttpCommand cmd, ResBase res)
    {
        if (WebCheck.NullCheck(api, res))
        {
            return null;
        }

        return new WebResult(api, cmd) { result = res.result };
    }

    /// <summary>
    /// Returns true when WebCheck.NullCheck flags api or res, when the command reported any
    /// exception type, or when the server code is not SUCCESS. The last block runs only after all
    /// of those tests fail, so it always returns false.
    /// </summary>
    public static bool IsError(string api, DaldaRo.SyncHttpCommand.ExceptionType eType, ResBase res)
    {
        if (WebCheck.NullCheck(api, res))
        {
            return true;
        }

        if (eType != DaldaRo.SyncHttpCommand.ExceptionType.NONE)
        {
            int result = res.result;
            log.Error("Request_PlatformLogin() Error => Please Retry ... {0}", result);
            return true;
        }
        else if (res.result != ErrorMsg.SUCCESS)
        {
            int result = res.result;
            log.Error("Request_PlatformLogin() Error => Please Retry ... {0}", result);
            return true;
        }

        {
            int result = res.result;
            return !(result.Equals(ErrorMsg.SUCCESS));
        }
    }

    /// <summary>
    /// Every wrapper passes this value to AES128. When GameConfig.PACKET_ENCRYPTION is off, it
    /// returns string.Empty instead of the key.
    /// </summary>
    public static string GetPacketKey()
    {
        if (GameConfig.PACKET_ENCRYPTION)
        {
            return "YOUR_PACKET_KEY";
        }

        return string.Empty;
    }

    /// <summary>
    /// Runs the command synchronously and turns any thrown exception into a network error result;
    /// on success the returned WebResult still carries result 0. The WebResult is created before
    /// cmd.Execute, which works because its errorType and error read the command's fields when
    /// accessed, not when constructed.
    /// </summary>
    public static WebResult Execute(string api, SyncHttpCommand cmd)
    {
        if (WebCheck.NullCheck(api, cmd))
        {
            return null;
        }

        WebResult result = new WebResult(api, cmd);

        try
        {
            cmd.Execute();
        }
        catch (System.Exception)
        {
            result = GetNetworkErrorResult(api, cmd);
            return result;
        }

        return result;
    }

    /// <summary>
    /// A null return means the failure was already handled through WebCheck.ProccessError; the
    /// subclass PreCheck methods return false on null and do not resend. A non-null result comes
    /// from WebCheck.PreCheck, and the caller tests it with IsError.
    /// </summary>
    protected static WebResult ResultCheck(string api, SyncHttpCommand cmd, ResBase res)
    {
        if (WebCheck.NullCheck(api, cmd))
        {
            WebCheck.ProccessError(api, cmd);
            return null;
        }
        if (WebCheck.NullCheck(api, res))
        {
            WebCheck.ProccessError(api, cmd);
            return null;
        }

        return WebCheck.PreCheck(cmd, res);
    }
}
