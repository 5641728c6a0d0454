/*
 * Translates the integer result code that the server puts in ResBase.result into an ErrorIndex
 * value, which WebResult.GetErrorIndex and GetErrorMsg then expose to callers. The work is one
 * static method with a flat chain of equality tests, and every code with no branch ends as
 * ErrorIndex.UNKNOWN_EXCEPTION. Most codes sit in negative blocks spaced 10000 apart, each
 * starting at a round number and stepping down by one, so the block a code belongs to can be read
 * from its magnitude. The class holds no state and the method has no side effects.
 */
using common.util;

/// <summary>
/// Holds the two named result values and the code-to-enum table. SUCCESS is the only value that the
/// callers in this document treat as success: WPBase.GetResult, WPBase.IsError and
/// WebResult.IsError all compare result against it. Any other code, including the positive 10000
/// that maps to GAME_DATA_ALREADY_SUCCESS, therefore goes down their error path, so a caller that
/// wants 10000 accepted has to test for it itself.
/// </summary>
public static class ErrorMsg
{
	/// <summary>
	/// Zero means the request succeeded. An int field left unset also defaults to 0, so a WebResult
	/// built by GetNetworkErrorResult carries this value in result as well. Only its errorType or
	/// error shows that failure, which is why WebResult.IsError checks all three.
	/// </summary>
	public const int SUCCESS = 0;
	/// <summary>
	/// Generic failure code. It and SUCCESS are the only codes given names here; all the others
	/// appear as literals in GetErrorIndex, so a search for a numeric code has to look there.
	/// </summary>
	public const int FAIL	 = -1;

	/// <summary>
	/// Returns the ErrorIndex for result code r by testing it against each known code in turn. The
	/// codes are distinct, so the order of the branches does not change the outcome, only how many
	/// comparisons run; a code near the end such as -120000 passes through every earlier test.
	/// Worked cases: r = -30004 returns ITEM_HEART_COUNT_IS_FULL. r = -80003 has no branch between
	/// -80002 and -80004, so it falls to the final else and gives UNKNOWN_EXCEPTION. r = 1 gives
	/// UNKNOWN_EXCEPTION the same way. A new server code needs both an ErrorIndex member and a
	/// branch here, or it is reported as UNKNOWN_EXCEPTION.
	/// </summary>
	public static ErrorIndex GetErrorIndex(int r)
	{
		// The chain starts with SUCCESS and the positive 10000, then FAIL and the small negatives,
		// then each block in descending order. Because -2 and every unlisted code return the same
		// UNKNOWN_EXCEPTION, a caller holding only the ErrorIndex cannot tell an explicit -2 from
		// an unknown code; the raw number stays in WebResult.result. Some member names do not
		// share their block's prefix, such as STAGE_OPEN_FAIL at -30024 and PUSH_MSG_ERROR at
		// -40010, so membership is decided by the number, not the name. GetErrorMsg returns the
		// member name through ToString, so renaming a member changes that text.
		if(SUCCESS == r)                                                  return ErrorIndex.SUCCESS;
		else if(10000 == r)                                               return ErrorIndex.GAME_DATA_ALREADY_SUCCESS;
		else if(FAIL == r)                                                return ErrorIndex.FAIL;
		else if(-2 == r)                                                  return ErrorIndex.UNKNOWN_EXCEPTION;
		else if(-3 == r)                                                  return ErrorIndex.NOT_FOUND_COMMON_DATA_EXCEPTION;
		//NBASE
		else if(-10000 == r)                                              return ErrorIndex.NBASE_CONFIGURATION_ERROR;
		else if(-10001 == r)                                              return ErrorIndex.NBASE_QUERY_CONFIGURATION_ERROR;
		else if(-10002 == r)                                              return ErrorIndex.NBASE_QUERY_EXECUTE_ERROR;
		else if(-10003 == r)                                              return ErrorIndex.NBASE_QUERY_PARSING_ERROR;
		else if(-10004 == r)                                              return ErrorIndex.NBASE_RESULT_PARSING_ERROR;
		else if(-10005 == r)                                              return ErrorIndex.NBASE_QUERY_INSERT_ERROR;
		else if(-10006 == r)                                              return ErrorIndex.NBASE_QUERY_UPDATE_ERROR;
		else if(-10007 == r)                                              return ErrorIndex.NBASE_SQL_INJECTION_DOUBT_ERROR;
		else if(-10008 == r)                                              return ErrorIndex.NBASE_TRANSACTION_ALREADY_COMMIT_ROLLBACK_ERROR;
		else if(-10009 == r)                                              return ErrorIndex.NBASE_SELECT_COUNT_PARSING_ERROR;
		else if(-10010 == r)                                              return ErrorIndex.NBASE_CANNOT_FOUND_QUERY_NAMESPACE;
		else if(-10011 == r)                                              return ErrorIndex.NBASE_CANNOT_FOUND_QUERY_ID;
		else if(-10012 == r)                                              return ErrorIndex.NBASE_TRANSACTION_FAIL;
		//HSP
		else if(-20000 == r)                                              return ErrorIndex.HSP_ERROR;
		else if(-20001 == r)                                              return ErrorIndex.HSP_CONNECT_ERROR;
		else if(-20002 == r)                                              return ErrorIndex.HSP_FAIL;
		else if(-20003 == r)                                              return ErrorIndex.HSP_IMAGE_PATH_PARSING_ERROR;
		else if(-20004 == r)                                              return ErrorIndex.HSP_DATE_TIME_PATTERN_PARSING_ERROR;
		else if(-20005 == r)                                              return ErrorIndex.LINE_PLATFORM_PURCHASE_RESERVE_FAIL;
		else if(-20006 == r)                                              return ErrorIndex.LINE_PLATFORM_USER_VERIFY_FAIL;
		else if(-20007 == r)                                              return ErrorIndex.LINE_PLATFORM_USER_NOT_FOUND;
		else if(-20008 == r)                                              return ErrorIndex.LINE_PLATFORM_FREE_RUBY_CHARGE_FAIL;
		//ITEM
		else if(-30000 == r)                                              return ErrorIndex.ITEM_INSUFFICIENT_RUBY;
		else if(-30001 == r)                                              return ErrorIndex.ITEM_INSUFFICIENT_ITEM;
		else if(-30002 == r)                                              return ErrorIndex.ITEM_USE_ERROR;
		else if(-30003 == r)                                              return ErrorIndex.ITEM_VALIDATE_FAIL;
		else if(-30004 == r)                                              return ErrorIndex.ITEM_HEART_COUNT_IS_FULL;
		else if(-30005 == r)                                              return ErrorIndex.ITEM_HEART_COUNT_IS_EMPTY;
		else if(-30006 == r)                                              return ErrorIndex.ITEM_PRODUCT_CANNOT_FOUND;
		else if(-30007 == r)                                              return ErrorIndex.ITEM_INSUFFICIENT_GAME_MONEY;
		else if(-30008 == r)                                              return ErrorIndex.ITEM_PURCHASE_FAIL;
		else if(-30009 == r)                                              return ErrorIndex.ITEM_INVALID_PURCHASE_REQUEST;
		else if(-30010 == r)                                              return ErrorIndex.ITEM_LEVEL_UP_FAIL;
		else if(-30011 == r)                                              return ErrorIndex.ITEM_LEVEL_UP_INVAILD;
        else if (-30012 == r)                                              return ErrorIndex.ITEM_WEAR_FAIL;
        else if (-30013 == r)                                              return ErrorIndex.ITEM_USER_LEVEL_INVALID;
        else if (-30014 == r)                                              return ErrorIndex.ITEM_CANNOT_RECEIVE_ITEM;
        else if (-30015 == r)                                              return ErrorIndex.ITEM_ALREADY_RECEIVE_ITEM_COMPLETED;
        else if (-30016 == r)                                              return ErrorIndex.ITEM_COOLTIME_ITEM_VALIDATION_FAIL;
        else if (-30017 == r)                                              return ErrorIndex.ITEM_COOLTIME_ITEM_NOT_FOUND;
        else if (-30018 == r)                                              return ErrorIndex.ITEM_COOLTIME_ITEM_TRIGGER_NOT_FOUND;
        else if (-30019 == r)                                              return ErrorIndex.ITEM_OWN_COOLTIME_ITEM_IS_FULL;
        else if (-30020 == r)                                              return ErrorIndex.ITEM_SOCIAL_ITEM_NOT_FOUND;
        else if (-30021 == r)                                              return ErrorIndex.ITEM_REWARD_ITEM_NOT_FOUND;
        else if (-30022 == r)                                              return ErrorIndex.ITEM_LEVEL_NOT_FOUND;
        else if (-30023 == r)                                              return ErrorIndex.ITEM_COOLTIME_IS_NOT_REACHED;
        else if (-30024 == r)                                              return ErrorIndex.STAGE_OPEN_FAIL;
        else if (-30025 == r)                                              return ErrorIndex.PRODUCT_VERSION_IS_NOT_VALID;
        else if (-30026 == r)                                              return ErrorIndex.MAX_TOTAL_ACTIVE_POINT;
        else if (-30027 == r)                                              return ErrorIndex.MAX_KIND_ACTIVE_POINT;
        else if (-30028 == r)                                              return ErrorIndex.ITEM_RESERVED_KEY_FAIL;
        //MESSAGE
		else if(-40000 == r)                                              return ErrorIndex.MESSAGE_COOL_TIME_INVALID;
		else if(-40001 == r)                                              return ErrorIndex.MESSAGE_INSERT_ERROR;
		else if(-40002 == r)                                              return ErrorIndex.MESSAGE_SEND_MAIL_ERROR;
		else if(-40003 == r)                                              return ErrorIndex.MESSAGE_DELETE_MAIL_ERROR;
		else if(-40004 == r)                                              return ErrorIndex.MESSAGE_INVALID_HEART_REQUEST;
		else if(-40005 == r)                                              return ErrorIndex.MESSAGE_HEART_CREATE_COOL_TIME_INVALID;
		else if(-40006 == r)                                              return ErrorIndex.MESSAGE_HEART_REQUEST_IS_NOT_EXIST;
		else if(-40007 == r)                                              return ErrorIndex.MESSAGE_SENDER_RECEIVER_COLLISION;
		else if(-40008 == r)                                              return ErrorIndex.MESSAGE_NOT_FOUND_SENDER;
		else if(-40009 == r)                                              return ErrorIndex.MESSAGE_NOT_FOUND_RECEIVER;
		else if(-40010 == r)                                              return ErrorIndex.PUSH_MSG_ERROR;
		//WEB
		else if(-50000 == r)                                              return ErrorIndex.WEB_PARAM_VALIDATE_FAIL;
		else if(-50001 == r)                                              return ErrorIndex.WEB_REQUEST_BODY_PARSING_ERROR;
		else if(-50002 == r)                                              return ErrorIndex.WEB_REQUEST_BODY_DECRYPT_ERROR;
		else if(-50003 == r)                                              return ErrorIndex.WEB_RESPONSE_ENCRYPT_ERROR;
		else if(-50004 == r)                                              return ErrorIndex.WEB_RESPONSE_CONTENT_TYPE_ERROR;
		//SLOTMACHINE, EVENT
		else if(-60000 == r)                                              return ErrorIndex.VALIDATE_PRZIE_FAIL;
		else if(-60001 == r)                                              return ErrorIndex.VALIDATE_GAME_SEQ_FAIL;
		else if(-60002 == r)                                              return ErrorIndex.VALIDATE_SESSION_TOKEN_FAIL;
		else if(-60003 == r)                                              return ErrorIndex.VALIDATE_FREE_GACHA_TIME_ERROR;
		else if(-60004 == r)                                              return ErrorIndex.INSUFFICIENT_FREE_GACHA_ITEM;
		else if(-60005 == r)                                              return ErrorIndex.FREE_GACHA_ITEM_USE_ERROR;
		else if(-60006 == r)                                              return ErrorIndex.GACHA_ITEM_GENERATION_FAIL;
		else if(-60007 == r)                                              return ErrorIndex.VALIDATE_STAMP_NOT_EXIST;
		else if(-60008 == r)                                              return ErrorIndex.VALIDATE_STAMP_COUNT_SELL_NOT_ENOUGH;
		else if(-60009 == r)                                              return ErrorIndex.CAPSULE_COUNT_VALIDATE_FAIL;
		else if(-60010 == r)                                              return ErrorIndex.CAPSULE_EXIST_VALIDATE_FAIL;
		else if(-60011 == r)                                              return ErrorIndex.GAME_ID_VALIDATE_FAIL;
		else if(-60012 == r)                                              return ErrorIndex.STAMP_PROBABILITY_LIST_FAIL;
		else if(-60013 == r)                                              return ErrorIndex.ALREADY_WEEK_RANKING_REWARD_GIVE;
		else if(-60014 == r)                                              return ErrorIndex.SLOT_MACHINE_STAMP_VALIDATE_FAIL;
		else if(-60015 == r)                                              return ErrorIndex.VALIDATE_SHORT_GOAL_NUMBER_FAIL;
		else if(-60016 == r)                                              return ErrorIndex.VALIDATE_GAME_TOKEN_FAIL;
		else if(-60017 == r)                                              return ErrorIndex.VALIDATE_NOT_FOUND_JACKPOT_LETTER;
		else if(-60018 == r)                                              return ErrorIndex.SENTINEL_SERVER_CONNECTION_FAIL;
		else if(-60019 == r)                                              return ErrorIndex.JACKPOT_INIT_PROB_LIST_NOT_EXIST;
		else if(-60020 == r)                                              return ErrorIndex.NEXT_THEME_STAMP_NOT_EXIST;
		else if(-70000 == r)                                              return ErrorIndex.EVENT_REWARD_NOT_FOUND;
		else if(-70001 == r)                                              return ErrorIndex.EVENT_GIVE_JACKPOT_REWARD_ERROR;
		else if(-70002 == r)                                              return ErrorIndex.EVENT_INVALIDATE_SLOT_TYPE;
		else if(-70003 == r)                                              return ErrorIndex.EVENT_GET_SLOTMACHINE_RESULT_ERROR;
		else if(-70004 == r)                                              return ErrorIndex.EVENT_NOT_EXIST_SLOTMACHINE_HISTORY;
		else if(-70005 == r)                                              return ErrorIndex.EVENT_NOT_EXIST_SECONDARY_SLOT_TYPE;
		else if(-70006 == r)                                              return ErrorIndex.EVENT_NOT_ENOUGH_ITEM_TO_RUN_SLOTMACHINE;
		else if(-70007 == r)                                              return ErrorIndex.EVENT_NOT_EXIST_JACKPOT_INFO;
		else if(-70008 == r)                                              return ErrorIndex.EVENT_INSERT_SLOTMACHINE_HISTORY_FAIL;
        else if (-70009 == r)                                             return ErrorIndex.SLOTMACHINE_RESULT_TYPE_NOT_MATCH;
		else if(-70010 == r)                                              return ErrorIndex.EVENT_PROMOTION_NOT_FOUND;
		else if(-70011 == r)                                              return ErrorIndex.EVENT_PROMOTION_ALREADY_ACCEPTED;
		//OTHERS
		else if(-80000 == r)                                              return ErrorIndex.JSON_PARSING_ERROR;
		else if(-80001 == r)                                              return ErrorIndex.REDIS_MASTER_CHANGE_ERROR;
		else if(-80002 == r)                                              return ErrorIndex.REDIS_MASTER_SLAVE_INFO_GET_ERROR;
		else if(-80004 == r)                                              return ErrorIndex.REDIS_SLAVE_CHANGE_ERROR;
		//CHAMPIONSHIP
		else if(-90000 == r)                                              return ErrorIndex.CHAMPION_SHIP_BEST_SCORE_ALREADY_REGISTER;
		//PLAY_GAME
		else if(-100000 == r)                                             return ErrorIndex.PLAY_GAME_DATA_UPDATE_FAIL;
		//LINE_PLATFORM
		else if(-110000 == r)                                             return ErrorIndex.LINE_PLATFORM_RESPONSE_PARSE_FAIL;
		else if(-110001 == r)                                             return ErrorIndex.LINE_PLATFORM_COMMUNICATION_FAIL;
		else if(-110002 == r)                                             return ErrorIndex.LINE_PLATFORM_PARAMETER_SETTING_FAIL;
		else if(-110003 == r)                                             return ErrorIndex.LINE_PLATFORM_RANKING_REGIST_FAIL;
		else if(-110004 == r)                                             return ErrorIndex.LINE_PLATFORM_TIMELINE_REGIST_FAIL;
		//ADMIN
		else if(-120000 == r)                                             return ErrorIndex.ADMIN_PAGE_NAVIGATION_CREATE_FAIL;
		else                                                              return ErrorIndex.UNKNOWN_EXCEPTION;
	}
}
