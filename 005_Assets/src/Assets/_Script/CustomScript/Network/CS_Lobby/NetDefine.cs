using System;

public static class NetDefine
{
	public const int VERSION_GAME = 269029920;		//일반버전	

	public const uint DEF_SQL_LEN                               = 2048;                // sql문장 최대 수

	//---------------------------------------------------------------- 각종 상한값
	public const UInt32 DEF_MAX_SIZE                            = 1000;        //리스트 MAX 값;
	public const UInt32 DEF_MAX_CHANNEL                         = 30;      //채널 MAX 값
	public const UInt32 DEF_MAX_IP                              = 17;
	public const Int32 DEF_MAX_PROFILE_URL                      = 200;  //URL크기
	public const Int32 DEF_MAX_JOIN_USER_LIST                   = 7;    // join user list
	
	//MSG code-------------------------------------------------------
	//
	public const Int32 SEQUENCE_SIZE                            = sizeof(UInt16);       // 시퀀스 크기 check
	public const Int32 CRC_SIZE                                 = sizeof(UInt32);       // crc check byte 수
	public const Int32 KEY_SIZE                                 = sizeof(UInt32);       // key check byte 수
	public const Int32 MAX_PACKET                               = 4090;                 // 프로토콜 버퍼 최대크기
	public const Int32 MAX_PACKET_WITHCRC                       = MAX_PACKET + CRC_SIZE; //
	public const Int32 ENCRYP_ADDSIZE                           = 6;
	public const int MAX_PACKET_RECV                            = 8192;                 //수신 버퍼의 최대값
	public const int MAX_QUEUEBUFFER                            = MAX_PACKET_RECV;       //수신 큐버퍼 최대값

	public const int DEF_ERR_SQL_FAIL                           = 10000;
	public const int DEF_ERR_REGISTER                           = 10001;
	public const int MSG_SERVEREND                              = 10002;
	public const int DEF_ERROR_SERVEREND                        = 10003;
	public const int DEF_ERR_NOT_EXIST_USER                     = 10004;
    public const int DEF_SUCCESS_REGISTER                       = 10005;
    public const int DEF_SUCCESS_USER_INSERT                    = 10006;

    public const int MSG_OPER_DROP_USER                         = 10007;
    public const int MSG_OPER_DROP_ROOM                         = 10008;
	public const int MSG_OPER_BANCHAT_ON                        = 10009;
	public const int MSG_OPER_BANCHAT_OFF                       = 10010;
	public const int ERR_OPER_BANCHAT_MYSELF                    = 10011;
    public const int MSG_USER_DISCONNECT                        = 10012;

	//
	public const int ERR_DB_LOGIN_UNREGIST                      = -2;	// DB계정 없음
	public const int ERR_DB_LOGIN_NICK_DUPLE                    = -3;	// 닉네임 중복
	
	public const int ERR_LOGIN_UNREGIST                         = 0x00100001;
	public const int ERR_LOGIN_PASS                             = 0x00100002;
	public const int ERR_LOGIN_VER                              = 0x00100003;
	public const int ERR_LOGIN_OVER                             = 0x00100004;
	public const int ERR_LOGIN_DUPLEID                          = 0x00100005;
	public const int ERR_ALREADY_LOGIN_SHARED                   = 0x00100006;	// 당신의 수퍼 프로필은 접속 중입니다.
	public const int ERR_LOGIN_EXIST_SERVICEID                  = 0x00100007;	// 서비스 ID 항목에 Device ID 설정해야 함.
	public const int ERR_SHUTDOWN_LOGIN_DENY                    = 0x00100008;	// 셧다운 시간 로그인 거부
	public const int ERR_LOGIN_FAIL                             = 0x00100009;	// 로그인 실패
	public const int ERR_LOGIN_ROBOT                            = 0x0010000A;	// 로그인 실패 비정상적인 접근
	public const int ERR_LOGIN_BLOCK                            = 0x0010000B;	// 당신은 지정 시간 동안 출입이 허용되지 않습니다.
	public const int ERR_LOGIN_NICK_DUPLE                       = 0x0010000C;	// 닉네임 중복
	public const int ERR_LOGIN_NICK                             = 0x0010000D;
	public const int ERR_LOGIN_GROUP                            = 0x0010000E;
    public const int ERR_LOGIN_ID                               = 0x0010000F;
	//LOBBY ROOMLIST
	public const int ERR_NOT_EXIST_USER                         = 0xC351;

	public const int DEF_ERROR_INTERNAL                         = 50000;
	public const int DEF_ERROR_ROOM_IN_PASSWD                   = 49999;
	public const int DEF_ERROR_ROOM_IN_MAX                      = 49998;
	public const int DEF_ERROR_ROOM_CREATE_MAX                  = 49997;
	public const int DEF_ERROR_QUICK_ROOM_IN                    = 49996;
	public const int DEF_ERROR_LOBBY_IN_MAX                     = 49995;
	public const int DEF_ERROR_NO_ROOM                          = 49994;
	public const int DEF_ERROR_NO_USER                          = 49993;
	public const int DEF_ERROR_NO_OBSERVER                      = 49992;
	public const int DEF_ERROR_OBSERVER                         = 49991;
	public const int DEF_ERROR_ALREADY_USE_SLOT                 = 49990;
	public const int DEF_CREATE_NO_AVAILABLE                    = 49989;
	public const int DEF_NFY_FORCE_OBSERVER_EXIT                = 40000;			// 관전자 강제 퇴장 알림.
	//
	//************************************ 메세지 코드 END ************************************
	//
	
	//인증 관련 패킷 상수
	public const byte DEF_USER_ID_MAX			= 33;
	public const byte DEF_USER_NICK_MAX			= 25;
	public const byte DEF_USER_PASS_MAX			= 33;
	public const byte DEF_USER_INTRO_MAX		= 61;
	public const UInt32 DEF_USER_MESSAGE_MAX	= 256;
	public const byte DEF_USER_OTP_MAX          = 68;           // 옛날 OTP MAX
	public const byte DEF_OTP_SIZE				= 68;
	
	//인증 관련 타입
	public const byte DEF_TYPE_FLUSH_USER_DATA				= 1;
	
	//인증 관련 초기값
	public const byte DEF_USER_AUTHGRADE_NORMAL	= 0;	// 보통유저
	public const byte DEF_USER_AUTHGRADE_AUTH	= 3;	// 내부유저	
	
	//룸 관련 패킷 상수
	public const byte DEF_ROOM_OUT_NORMAL		= 0;					//유저 상태 일반	
	public const byte DEF_ROOM_WAIT				= 1;		//game state. 레디 중일때 룸상황	
	public const byte DEF_ROOM_PLAY				= 2;					//in game, 플레이 중일때 룸상황	
	public const byte DEF_ROOM_FULL				= 3;		//룸에 유저 꽈악참.
	public const byte DEF_ROOM_TITLE_MAX		= 32;
	public const byte DEF_ROOM_PASS_MAX			= 5;
	
	public const int ERR_ROOMCR_OVER					= 90000;
	
	public const byte DEF_MAX_MISSION_SIZE		= 3;
	
	//아이템 타입 정의
	public const Int32 DEF_ITEM_TYPE_BROWN		= 5000;
	
	//초대요청 메시지 관련
	public const int ERR_USERINVITE_NONE				= 130000;			// 유저 DB 정보 확인 실패.
	public const int ERR_USERINVITE_DENY				= 130001;			// 유저가 초대요청을 받지 않는 상태.
	public const int ERR_USERINVITE_NOROOM			= 130002;			// 해당 룸 정보를 찾을 수 없는 상태.
	public const int ERR_USERINVITE_INROOM			= 130003;			// 해당 유저는 다른 방에 들어간 상태.
	public const int ERR_USERINVITE_FULLROOM			= 130004;			// 해당 룸이 FULL 상태.
	public const int ERR_USERINVITE_REJECT			= 130005;			// 해당 유저가 강제로 초대요청 거부 상태.
	
	//대기실 입장 가능 관련
	public const int MSG_LOBBYIN_RESTRUE				= 80000;		// 로비 입장 가능, 다른 방에 있다면 방정보 삭제
	public const int MSG_LOBBYIN_RESFALSE			= 80001;		// 로비 입장 가능, 현재 방에 있는 상태.
	public const int MSG_LOBBY_RESOVER				= 80002;		// 로비 입장 불가능, 현재 방에 있는 상태.
	public const int MSG_OTHER_ROOMIN_RESTRUE		= 80003;		// 다른 방 입장 가능, 다른 방에 있다면 방정보 삭제
	public const int MSG_OTHER_ROOMIN_RESFALSE		= 80004;		// 다른 방 입장 가능, 현재 방에 있는 상태.
	public const int MSG_OTHER_ROOMIN_RESOVER		= 80005;		// 다른 방 입장 불가능, 현재 방에 있는 상태.
	
	public static UInt32 KEY_GETKEY(UInt32 key)		{ return (key & 0xFFFF0000); }
	public static UInt32 KEY_GETLENGTH(UInt32 key)	{ return (key & 0x0000FFFF); }
	public static UInt32 KEY_MAKEKEY(UInt32 key, UInt32 len){ return ( (key & 0xFFFF0000) | (len & 0x0000FFFF) ); }
}
