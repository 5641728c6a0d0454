/// <summary>
/// Integer message codes kept as compile-time constants, so callers can use them in switch cases.
/// Every value is distinct. The codes run from 1 to 33 without a gap, and 99 stands apart. Party
/// mission codes come in blocks of five, with suffixes 25, 50, 75, 90 and 100, for A, B, C and an
/// unlettered group. For example, block B starts at 11, so its third step,
/// MSG_NOTIFY_PARTY_MISSION_B_PERC_75, is 13. The remaining-time codes take 26 to 30. A const value
/// is compiled into the code that uses it, so a changed number only takes effect where that code is
/// rebuilt.
/// </summary>
public static class NetMsgDefine
{
    public const int MSG_GACHA_GET_BROWN = 1;
    public const int MSG_NOTIFY_USER_PLAY_COUNT = 2;

    public const int MSG_NOTIFY_USER_MISSION_A_PERC_10 = 3;
    public const int MSG_NOTIFY_USER_MISSION_B_PERC_10 = 4;
    public const int MSG_NOTIFY_USER_MISSION_C_PERC_10 = 5;

    public const int MSG_NOTIFY_PARTY_MISSION_A_PERC_25 = 6;
    public const int MSG_NOTIFY_PARTY_MISSION_A_PERC_50 = 7;
    public const int MSG_NOTIFY_PARTY_MISSION_A_PERC_75 = 8;
    public const int MSG_NOTIFY_PARTY_MISSION_A_PERC_90 = 9;
    public const int MSG_NOTIFY_PARTY_MISSION_A_PERC_100 = 10;
 
    public const int MSG_NOTIFY_PARTY_MISSION_B_PERC_25 = 11;
    public const int MSG_NOTIFY_PARTY_MISSION_B_PERC_50 = 12;
    public const int MSG_NOTIFY_PARTY_MISSION_B_PERC_75 = 13;
    public const int MSG_NOTIFY_PARTY_MISSION_B_PERC_90 = 14;
    public const int MSG_NOTIFY_PARTY_MISSION_B_PERC_100 = 15;

    public const int MSG_NOTIFY_PARTY_MISSION_C_PERC_25 = 16;
    public const int MSG_NOTIFY_PARTY_MISSION_C_PERC_50 = 17;
    public const int MSG_NOTIFY_PARTY_MISSION_C_PERC_75 = 18;
    public const int MSG_NOTIFY_PARTY_MISSION_C_PERC_90 = 19;
    public const int MSG_NOTIFY_PARTY_MISSION_C_PERC_100 = 20;

    public const int MSG_NOTIFY_PARTY_MISSION_PERC_25 = 21;
    public const int MSG_NOTIFY_PARTY_MISSION_PERC_50 = 22;
    public const int MSG_NOTIFY_PARTY_MISSION_PERC_75 = 23;
    public const int MSG_NOTIFY_PARTY_MISSION_PERC_90 = 24;
    public const int MSG_NOTIFY_PARTY_MISSION_PERC_100 = 25;

    public const int MSG_NOTIFY_PARTY_MISSION_REMAIN_MIN_10 = 26;
    public const int MSG_NOTIFY_PARTY_MISSION_REMAIN_MIN_5 = 27;
    public const int MSG_NOTIFY_PARTY_MISSION_REMAIN_MIN_3 = 28;
    public const int MSG_NOTIFY_PARTY_MISSION_REMAIN_MIN_1 = 29;
    public const int MSG_NOTIFY_PARTY_MISSION_REMAIN_SEC_30 = 30;

    public const int MSG_NOTIFY_PARTY_MISSION_SUCCESS = 31;
    public const int MSG_NOTIFY_PARTY_MISSION_FAIL = 32;
    public const int MSG_NOTIFY_USER_MISSION_PERC_10 = 33;
    public const int MSG_NOTIFY_ROOM_ENTER = 99;
}
