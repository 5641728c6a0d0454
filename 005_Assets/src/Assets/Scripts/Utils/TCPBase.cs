using System;

/// <summary>
/// TCP 通信协议命令常量
/// </summary>
public static class TCPBase
{
    // --------------------------------------
    // LOGIN : 账户认证

    /// <summary>
    /// 登录接受
    /// </summary>
    public const Byte PTS_LOGIN_ACCEPT = (Byte)1;
    /// <summary>
    /// 登录请求
    /// </summary>
    public const Byte PTC_LOGIN_ASK = (Byte)2;
    /// <summary>
    /// 登录请求
    /// </summary>
    public const Byte PTS_LOGIN = (Byte)2;
    /// <summary>
    /// 退出请求
    /// </summary>
    public const Byte PTC_LOGOUT_ASK = (Byte)4;

    // --------------------------------------
    // UserInfo: 用户相关
    /// <summary>
    /// 用户信息请求
    /// </summary>
    public const Byte PTS_USER_INFO = (Byte)5;
    /// <summary>
    /// 用户信息请求
    /// </summary>
    public const Byte PTC_USER_INFO_ASK = (Byte)5;

    // --------------------------------------
    // LOBBY : 入口

    public const Byte PTS_LOBBY_IN = (Byte)17;
    public const Byte PTC_LOBBY_IN_ASK = (Byte)17;

    /// <summary>
    /// 服务器分配的特别ID
    /// </summary>
    public const Byte PTS_USER_SERVICEID = (Byte)11;

    /// <summary>
    /// 错误通知
    /// </summary>
    public const Byte PTS_USER_ERROR = (Byte)16;
    /// <summary>
    /// 保持请求
    /// </summary>
    public const Byte PTC_KEEPALIVE = (Byte)254;
    /// <summary>
    /// 保持通知
    /// </summary>
    public const Byte PTS_KEEPALIVE = (Byte)254;

    // --------------------------------------
    // ULIST : 用户列表(和房间列表不一样)

    /// <summary>
    /// 用户列表信息开始通知
    /// </summary>
    public const Byte PTS_USER_LIST_START = (Byte)18;
    /// <summary>
    /// 用户列表信息结束通知
    /// </summary>
    public const Byte PTS_USER_LIST_END = (Byte)19;

    /// <summary>
    /// 用户列表请求
    /// </summary>
    public const Byte PTC_USER_LIST_ASK = (Byte)20;
    /// <summary>
    /// 用户列表信息
    /// </summary>
    public const Byte PTS_USER_LIST = (Byte)20;


    // --------------------------------------
    // RLIST : Room列表

    /// <summary>
    /// 房间列表信息开始通知
    /// </summary>
    public const Byte PTS_ROOM_LIST_START = (Byte)21;
    /// <summary>
    /// 房间列表信息结束通知
    /// </summary>
    public const Byte PTS_ROOM_LIST_END = (Byte)22;

    /// <summary>
    /// 房间列表请求
    /// </summary>
    public const Byte PTC_ROOM_LIST_ASK = (Byte)23;
    /// <summary>
    /// 房间列表信息
    /// </summary>
    public const Byte PTS_ROOM_LIST = (Byte)23;


    // --------------------------------------
    // RULIST : 房间用户列表

    /// <summary>
    /// 房间用户列表信息开始通知
    /// </summary>
    public const Byte PTS_ROOM_USER_LIST_START = (Byte)24;
    /// <summary>
    /// 房间用户列表信息结束通知
    /// </summary>
    public const Byte PTS_ROOM_USER_LIST_END = (Byte)25;

    /// <summary>
    /// 房间用户列表请求
    /// </summary>
    public const Byte PTC_ROOM_USER_LIST_ASK = (Byte)26;
    /// <summary>
    /// 房间用户列表信息
    /// </summary>
    public const Byte PTS_ROOM_USER_LIST = (Byte)26;


    // --------------------------------------
    public const Byte PTS_USER_LIST_DEL = (Byte)27;

    public const Byte PTS_ROOM_USER_LIST_DEL = (Byte)28;
    public const Byte PTS_ROOM_LIST_DEL = (Byte)29;

    // --------------------------------------
    // ROOM : 创建、加入

    /// <summary>
    /// 房间创建请求
    /// </summary>
    public const Byte PTC_ROOM_CR_ASK = (Byte)30;


    public const Byte PTS_ROOM_IN = (Byte)31;
    public const Byte PTC_ROOM_IN_ASK = (Byte)31;

    public const Byte PTS_ROOM_INFO = (Byte)32;

    /// <summary>
    ///  快速加入房间.
    /// </summary>
    public const Byte PTC_QUICK_ROOM_IN = (Byte)33;

    /// <summary>
    /// 进入房间的用户信息.
    /// </summary>
    public const Byte PTS_ROOM_ENTER_USER = (Byte)34;

    public const Byte PTS_USER_MESSAGE = (Byte)35; // 用户地输入的datatype2文字
    public const Byte PTS_CHASING_GAME_RESULT_SUCCESS = (Byte)36;
    public const Byte PTS_CHASING_GAME_RESULT_FAIL = (Byte)37;
    public const Byte PTC_GAME_START_ASK = (Byte)38; // 게임 스타트 요청
    public const Byte PTC_GAME_END_ASK = (Byte)39;
    public const Byte PTS_GAME_END = (Byte)39;       // 게임 결과값
    public const Byte PTS_MISSION_TABLE_INFO = (Byte)40;
    public const Byte PTS_BROWN_INFO = (Byte)41;

    public const Byte PTC_GAME_UPDATE_ASK = (Byte)42; // 클라이언트 게임정보

    public const Byte PTS_ITEM_LIST_START = (Byte)43;
    public const Byte PTS_ITEM_LIST_END = (Byte)44;

    public const Byte PTS_ITEM_LIST = (Byte)45;
    public const Byte PTS_USER_ITEM_LIST = (Byte)47; // the user's own items (PTUSERITEM)

    public const Byte PTC_GAME_MISSION_DATA_ASK = (Byte)46;     // 게임 보너스 정보 요청
    public const Byte PTS_GAME_MISSION_DATA = (Byte)46;        // 게임 보너스 정보 응답

    public const Byte PTS_FRIEND_ROOM_LIST_START = (Byte)48;
    public const Byte PTS_FRIEND_ROOM_LIST_END = (Byte)49;

    public const Byte PTC_FRIEND_ROOM_LIST_ASK = (Byte)50;
    public const Byte PTS_FRIEND_ROOM_LIST = (Byte)50;

    public const Byte PTS_ROOM_JOIN_USER_INFO_LIST_START = ((Byte)51);
    public const Byte PTS_ROOM_JOIN_USER_INFO_LIST = ((Byte)52);
    public const Byte PTS_ROOM_JOIN_USER_INFO_LIST_END = ((Byte)53);

    public const Byte PTC_ROOM_JOIN_USER_INFO_LIST_ASK = ((Byte)54);

    // --------------------------------------
    // SERVER : 서버관련
    public const byte PTS_CHANNEL_CONN_ACCEPT = (Byte)241;

    /// <summary>
    ///  서버 리스트 요청
    /// </summary>
    public const Byte PTC_SERVERLIST_ASK             = (Byte)242;
    public const Byte PTS_SERVERLIST_START           = (Byte)243;
    public const Byte PTS_SERVERLIST_END             = (Byte)244;
    public const Byte PTS_SERVERLIST                 = (Byte)245;
}
