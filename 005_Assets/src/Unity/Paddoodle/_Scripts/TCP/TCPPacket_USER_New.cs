/*
 * Declares the byte layouts of the server-list, user, room, message, reward, mission and item
 * packets exchanged with the server. Most are sequential-layout classes whose fields are read in
 * declaration order: a one-byte code first, then numbers and fixed byte arrays. Each array's
 * SizeConst equals the length allocated in its initializer, so text travels as raw bytes in fixed
 * slots. Four classes preset the code byte in their constructor, and the other packets leave it
 * zero for the sender or parser to fill. Field order, types and sizes define the byte stream, so
 * any change must match the peer's layout.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// 서버 리스트 요구
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class PTSERVERLISTASK
{
    public PTSERVERLISTASK()
    {
        byCode = TCPBase.PTC_SERVERLIST_ASK;
    }

    public byte byCode;
}

/// <summary>
/// 서버 리스트 업데이트 (채널 입장)
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class PTSERVERLISTUPDATE
{
    /// <summary>
    /// Carries nothing beyond the code byte, so the code alone is the message.
    /// </summary>
    public byte byCode;
}

/// <summary>
/// 서버 리스트 응답
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class PTSERVERLIST
{
    public byte byCode;
    /// <summary>
    /// 채널 서버 번호
    /// </summary>
    public byte byServerNo;
    public short sUserNow;
    public short sUserMax;
    public byte byChannel;
    public short sGameCode;
	
	/// <summary>
	/// 채널명 이름
	/// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
    public byte[] szChannel = new byte[30];
    /// <summary>
    /// IP 이름
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
    public byte[] szIP = new byte[17];
    /// <summary>
    /// Declared without MarshalAs, so under default marshaling this bool takes four bytes as a
    /// Win32 BOOL, not one.
    /// </summary>
    public int nPort;
    public bool bServiceCheck;
}

/// <summary>
/// 유저 정보 요구
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class PTUSERINFO_ASK
{
    public byte byCode;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
    public byte[] szID = new byte[33];
}

public class PTUSERINFO
{
    public byte byCode;
	public int  nBestScore;
	public int  nCharacter;
	public int  nPet;
	public int honor_point;
	public int mission1_current_count;  // 현재 미션 카운트
    public int mission2_current_count;  // 현재 미션 카운트
    public int mission3_current_count;  // 현재 미션 카운트
	
	/// <summary>
	/// Here the ID, nickname and profile URL follow all the integers, whereas PTROOMUSERLIST and
	/// PTROOMJOINUSERINFO place them before their counters.
	/// </summary>
	[MarshalAs( UnmanagedType.ByValArray, SizeConst = 33  )]
    public byte[] szID      = new byte[33];

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
    public byte[] szNick    = new byte[25];

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
    public byte[] profile_url = new byte[200];
}


[StructLayout(LayoutKind.Sequential)]
public class PTUSERLIST
{
    /// <summary>
    /// Holds only strings after the code: ID, nickname and profile URL in 33-, 25- and 200-byte
    /// slots, 258 bytes in total.
    /// </summary>
    public byte byCode;

    [MarshalAs( UnmanagedType.ByValArray, SizeConst = 33  )]
    public byte[] szID          = new byte[33]; 

    [MarshalAs( UnmanagedType.ByValArray, SizeConst = 25  )]
    public byte[] szNick        = new byte[25];

    [MarshalAs( UnmanagedType.ByValArray, SizeConst = 200 )]
    public byte[] szProfileUrl  = new byte[200];
}

//생성된 방들의 리스트 이 리스트는 방안에 들어가지 전 룸리스트안에 보이는 리스트이다.
[StructLayout(LayoutKind.Sequential)]
public class PTROOMLIST
{
	public byte byCode;
	public int nRoomNo;
	public byte nStatus;
	/// <summary>
	/// Status and both user counts are single bytes, so each is limited to 0 through 255.
	/// </summary>
	public byte nUserNow;
	public byte nUserMax;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szTitle = new byte[32];


	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
    public byte[] szAuthID = new byte[33];

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
    public byte[] szAuthProfileUrl = new byte[200];

    /// <summary>
    /// Remaining time in seconds, as a signed 32-bit value.
    /// </summary>
    public int nRemainSec;

	public int mission1_cur_;
	public int mission2_cur_;
	public int mission3_cur_;

}

//생성된 방안에 들어가면 보이는 리스트이다. 이리스트는 방안에 있는 모든 사람들을 표기한다.
[StructLayout(LayoutKind.Sequential)]
public class PTROOMUSERLIST
{
	public byte byCode;
	public int nRoomNo;
	public byte nUserSlot;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
	public byte[] szID = new byte[33];

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
	public byte[] szNick = new byte[25];

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]   
	public byte[] szProfileUrl = new byte[200];

	public int honor_point;

	public int mission1_current_count;  // 현재 미션 카운트
    public int mission2_current_count;  // 현재 미션 카운트
    public int mission3_current_count;  // 현재 미션 카운트

    /// <summary>
    /// Another default-marshaled bool, which takes four bytes on the wire.
    /// </summary>
    public bool isStatusPlay;
}


[StructLayout(LayoutKind.Sequential)]
public class PTUSERLISTDEL
{
    public byte byCode;
	/// <summary>
	/// Identifies the entry to remove by a 32-bit number.
	/// </summary>
	public int nDelUserNo;
}

[StructLayout(LayoutKind.Sequential)]
public class PTROOMLISTDEL
{
    public byte byCode;
	public int nDelRoomNo;
}
/// <summary>
/// Has the same fields in the same order as PTROOMLIST, plus a 5-byte szPass between the title and
/// the author ID, matching the room-create packet's password length.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class PTROOMINFO
{
	public byte byCode;
	public int nRoomNo;
	public byte nStatus;
	public byte nUserNow;
	public byte nUserMax;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public byte[] szTitle = new byte[32]; 
 
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] szPass = new byte[5];  

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
    public byte[] szAuthID = new byte[33]; 

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
	public byte[] szAuthProfileUrl = new byte[200];  //200

	public int nRemainSec;

	public int mission1_cur_;
	public int mission2_cur_;
	public int mission3_cur_;

}

[StructLayout(LayoutKind.Sequential)]
public class PTROOMENTERUSER
{
	public byte byCode;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
	public byte[] szID = new byte[33];

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
	public byte[] szEnterNick = new byte[25];

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
	public byte[] szProfileUrl = new byte[200];       
}

[StructLayout(LayoutKind.Sequential)]
public class PTUSERMESSAGE
{
	public PTUSERMESSAGE()
	{
		// Presets the code to PTS_USER_MESSAGE and zeroes the numbers; the byte arrays are already
		// zero-filled by their initializers.
		byCode = TCPBase.PTS_USER_MESSAGE;
		nMessageCode = 0;
		nData1 = 0;
		nData2 = 0;
		nData3 = 0;
		nData4 = 0;
	}
	public byte byCode;
	public int nMessageCode;
    /// <summary>
    /// The only 64-bit field in the message: it takes eight bytes, while nData2 through nData4 take
    /// four each.
    /// </summary>
    public ulong nData1;
	public int nData2;
	public int nData3;
	public int nData4;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
	public byte[] szID = new byte[33];

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
	public byte[] szNick = new byte[25];

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
	public byte[] szProfileUrl = new byte[200]; 
}

[StructLayout(LayoutKind.Sequential)]
public class PTCHASINGGAMERESULT
{
	public PTCHASINGGAMERESULT()
	{
		// Defaults the code to PTS_CHASING_GAME_RESULT_SUCCESS, so any other result code must be
		// written after construction.
		byCode = TCPBase.PTS_CHASING_GAME_RESULT_SUCCESS;
		byRanking = 0;
		byAddHonorPoint = 0;
		RewardItem = 0;
		RewardItemCount = 0;
	}
	public byte byCode;
	
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
	public byte[] szID = new byte[33];

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
	public byte[] szNick = new byte[25];

	/// <summary>
	/// Ranking and added honor points are bytes, so each is limited to 0 through 255.
	/// </summary>
	public byte byRanking;
	public byte byAddHonorPoint;


	public int RewardItem;
	public int RewardItemCount;
}

[StructLayout(LayoutKind.Sequential)]
public class PTEVENTINFO
{
	public PTEVENTINFO()
	{
		// Defaults the code to PTS_BROWN_INFO with a zero count.
		byCode = TCPBase.PTS_BROWN_INFO;
		brown_count = 0;
	}
	public byte byCode;
	public int brown_count;
}

[StructLayout(LayoutKind.Sequential)]
public class PTMISSIONTABLEINFO
{
    public byte byCode;
    //최대 미션카운트
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public int[] nMissionCount = new int[3];
    //완료조건
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public int[] nMissionCountCondition = new int[3];
}

[StructLayout(LayoutKind.Sequential)]
public class PTLISTUPDATE
{
    public byte byCode;
}

[StructLayout(LayoutKind.Sequential)]
public class PTUSERITEM
{
    public byte byCode;
    /// <summary>
    /// Item ID and count are unsigned 32-bit values, unlike the signed reward fields in
    /// PTCHASINGGAMERESULT.
    /// </summary>
    public uint nItemID;
    public uint nItemCnt;
}

[StructLayout(LayoutKind.Sequential)]
public class PTGAMEMISSIONDATA
{
    public byte byCode;
    public int nMission1Cnt;
    public int nMission2Cnt;
    public int nMission3Cnt;
}


//=====================================================================================
[StructLayout(LayoutKind.Sequential)]
public class PTROOMJOINUSERINFO
{
    /// <summary>
    /// Zeroes Character and HonorPoint but leaves byCode at its default of zero.
    /// </summary>
    public PTROOMJOINUSERINFO() {
        HonorPoint = 0;
        Character = 0;
    }

    public byte byCode;
    public int nRoomNo;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
    public byte[] szID = new byte[33];

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
    public byte[] szNick = new byte[25];

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
    public byte[] profile_url = new byte[200];

    public int Character;
    public int HonorPoint;

    public int mission1_current_count;  // 현재 미션 카운트
    public int mission2_current_count;  // 현재 미션 카운트
    public int mission3_current_count;  // 현재 미션 카운트
}

[StructLayout(LayoutKind.Sequential)]
public class PTFRIENDROOMLIST
{
    public byte byCode;
    /// <summary>
    /// Unlike PTROOMLIST, this entry adds nServiceID before the room number and carries no author
    /// ID or profile URL.
    /// </summary>
    public int nServiceID;
    public int nRoomNo;
    public byte nStatus;
    public byte nUserNow;
    public byte nUserMax;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szTitle = new byte[32];

    public int nRemainSec;

    public int mission1_cur_;
    public int mission2_cur_;
    public int mission3_cur_;
}

/// <summary>
/// The only class here marked System.Serializable.
/// </summary>
[System.Serializable]
class ReconnectTCPServer
{
    public uint serverId;
    public int remainSec;
    public int roomId;
}
