/*
 * Drives the client side of the channel and game server protocol. Init starts a coroutine that
 * every 0.01 seconds drains ClientSocket's packet queue and hands each packet to Parse, which
 * switches on its first byte. The handlers chain the login sequence: a channel accept loads the
 * key pair and asks for the server list, the server list end connects to a game server, the login
 * accept reloads the keys and sends the login ask, and the first room list end marks the login
 * finished. Room, room user and join user lists are kept here and upserted by key for other code
 * to read. Room info is also saved as JSON for reconnecting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using common.log;
using common.util;
using JsonFx.Json;
using UnityEngine;

public class TCPPacketController : MonoBehaviour {
	public static common.log.Logger log  = LogManager.GetLogger( typeof( TCPPacketController ) );
	private void OnEnable() {
		Singleton<TCPPacketController>.OnEnable(this);
		
	}
	
	private void OnDisable() {
		Singleton<TCPPacketController>.OnDisable(this);
	}
	
	public static TCPPacketController Instance
	{
		get {
			return Singleton<TCPPacketController>.Instance;
		}
	}
	
	[HideInInspector]
	public string			m_strChannelServerIP;
	[HideInInspector]
	public int				m_nChannelServerPort;
	[HideInInspector]
	public string			m_strGameServerIP;
	[HideInInspector]
	public int				m_nGameServerPort;
	[HideInInspector]
	public uint				m_ServiceID;
	[HideInInspector]
	public DateTime			m_EndTime;
	[HideInInspector]
	public bool				m_bNetworking;
	public bool IsLogin 
	{
		get { return m_login; }
		set { m_login = value; }
	}
	private bool			m_login = false;
	
	/// <summary>
	/// Room list entries are updated in place by room number, so references taken from GetRoom see
	/// later updates.
	/// </summary>
	[HideInInspector] public List<PTROOMLIST>			m_RoomList			= new List<PTROOMLIST>();
	[HideInInspector] public List<PTROOMUSERLIST>		m_RoomUserList		= new List<PTROOMUSERLIST>();
	[HideInInspector] public PTROOMINFO					m_RoomInfo			= new PTROOMINFO();
	[HideInInspector] public List<PTROOMJOINUSERINFO>	m_JoinUserInfoList	= new List<PTROOMJOINUSERINFO>();
	
	/// <summary> 채널서버 및 게임서버에 대한 리스트(채널 서버에서 들어오는 정보) </summary>
	private List<PTSERVERLIST>			m_SeverList			= new List<PTSERVERLIST>();
	
	/// <summary>기준 시간 설정(1970년 1월 1일, 한국은 시간 보정을 위해 +9를 해줄 필요가 있다)</summary>
	private DateTime baseTime = new DateTime(1970, 1, 1, 9, 0, 0);
	
	private string reconnectFilename = "ReconnectServer.dat";
	private ReconnectTCPServer reconnectInfo = new ReconnectTCPServer();
	
	/// <summary>
	/// Filled from UserAccount.memberNo in Init, then copied into the login ask and compared with
	/// room user IDs in GetMyListInfo, so Init must run before either of those.
	/// </summary>
	private byte[] memberNoCode = new byte[33]; // userID
	
	/// <summary>
	/// Set when Ans_ServerList_End reconnects to a saved server; it makes Ans_RoomListEnd re-enter
	/// the saved room, and Ans_RoomIn clears it.
	/// </summary>
	public bool isReconnectSeq = false;
	#region - Main -
	
	/// <summary>
	/// Resets room state and the login flag; StopAllCoroutines runs first so repeated calls never
	/// leave two polling loops running.
	/// </summary>
	public void Init()
	{
		m_JoinUserInfoList.Clear();
		m_RoomList.Clear();
		m_RoomUserList.Clear();
		m_RoomInfo.byCode 	= 0;
        m_login = false;
        this.isReconnectSeq = false;
		this.StopAllCoroutines();
		StartCoroutine(NetworkProcess());
		StartCoroutine(CheckNetworkAlive());

		PacketConverter.StringToByte(UserAccount.memberNo.ToString(), ref memberNoCode );
	}
    /// <summary>
    /// Only logs a warning every ten seconds; it does not reconnect.
    /// </summary>
    private IEnumerator CheckNetworkAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(10.0f);
            if (!ClientSocket.instance.IsConnect())
            {
                log.Warn("Network Disconnected!!!");
            }
        }
    }
	private IEnumerator NetworkProcess()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.01f);
			ReceivePacket();
		}
	}
	
	public void ConnectChannelServer()
	{
		ClientSocket.instance.ConnectChannelServer(gameObject, m_strChannelServerIP, m_nChannelServerPort);
	}
	
	private void ReceivePacket()
	{
		// Count is read outside the lock; each packet is parsed while the queue is locked and
		// removed only after Parse returns. Parse catches handler exceptions, so RemoveAt and
		// Monitor.Exit still run, and a bad packet can neither stay at the front nor leave the
		// queue locked.
		while(ClientSocket.instance.m_lstPackets.Count != 0)
		{
			System.Threading.Monitor.Enter(ClientSocket.instance.m_lstPackets);
			byte[] msg = (byte[])(ClientSocket.instance.m_lstPackets[0]);
			Parse(msg);
			ClientSocket.instance.m_lstPackets.RemoveAt(0);
			System.Threading.Monitor.Exit(ClientSocket.instance.m_lstPackets);
		}
	}
	#endregion
	
	#region - SC_MSG -
	/// <summary>
	/// The first byte selects the handler. START packets clear the matching list, item packets fill
	/// it, and END packets act on the finished list. Cases with empty bodies accept the packet
	/// without action, and unknown codes are logged as hex with the packet length.
	/// </summary>
	public void Parse(byte[] buff)
	{
		try {
			switch ( buff[0] )
			{
			// userService
			case TCPBase.PTS_USER_SERVICEID:
				RecieveReconnenct(buff);
				break;
			case TCPBase.PTS_USER_ERROR:
				RecieveUserError(buff);
				break;
			case TCPBase.PTS_KEEPALIVE:
				CheckAlive(buff);
				break;
				
			// send key
			case TCPBase.PTS_CHANNEL_CONN_ACCEPT:
				Ans_Conn_accept(buff);
				break;
				
			// send server list
			case TCPBase.PTS_SERVERLIST_START:
				m_SeverList.Clear();
				break;
			case TCPBase.PTS_SERVERLIST:
				Ans_ServerList(buff);
				break;
			case TCPBase.PTS_SERVERLIST_END:
				Ans_ServerList_End();
				break;
				
			// receive key
			case TCPBase.PTS_LOGIN_ACCEPT:
				Ans_ReceiveKey(buff);
				break;
				
			// login
			case TCPBase.PTS_LOGIN:
				Ans_Login(buff);
				break;
			case TCPBase.PTS_LOBBY_IN:
				// my coin infomation
				TPLobbyIn.Recv(buff);
				break;			
			case TCPBase.PTS_USER_INFO:
				// user info
				Ans_UserInfo(buff);
				break;
			// lobby
			case TCPBase.PTS_USER_LIST_START:
				break;
			case TCPBase.PTS_USER_LIST:
				
				break;
			case TCPBase.PTS_USER_LIST_END:
				
				break;
				
				// item
			case TCPBase.PTS_ITEM_LIST:

				break;
			case TCPBase.PTS_ITEM_LIST_START:
				
				break;
			case TCPBase.PTS_ITEM_LIST_END:
				
				break;
			case TCPBase.PTS_USER_ITEM_LIST:
				Ans_ItemList(buff);
				break;
				
				// room list
			case TCPBase.PTS_ROOM_LIST_START:
				m_RoomList.Clear();
				break;
			case TCPBase.PTS_ROOM_LIST:
				Ans_RoomList(buff);
				break;
				
			case TCPBase.PTS_ROOM_LIST_DEL:
				Ans_RoomListDel(buff);
				break;
				
			case TCPBase.PTS_ROOM_LIST_END:
				Ans_RoomListEnd();
				break;
				
			case TCPBase.PTS_ROOM_INFO:
				Ans_RoomInfo(buff);
				break;
				
				// room user list
			case TCPBase.PTS_ROOM_USER_LIST_START:
				m_RoomUserList.Clear();
				break;
			case TCPBase.PTS_ROOM_USER_LIST:
				Ans_RoomUserList(buff);
				break;
				
			case TCPBase.PTS_ROOM_USER_LIST_DEL:
				Ans_RoomUserListDel(buff);
				break;
				
			case TCPBase.PTS_ROOM_USER_LIST_END:
				Ans_RoomUserListEnd();
				break;
				
				// etc
			case TCPBase.PTS_ROOM_ENTER_USER:
				Ans_RoomEnter(buff);
				break;
				
			case TCPBase.PTS_ROOM_IN:
				Ans_RoomIn(buff);
				break;
				
			case TCPBase.PTS_MISSION_TABLE_INFO:
				Ans_MissionTableInfo(buff);
				break;
				
			case TCPBase.PTS_BROWN_INFO:
				Ans_BrownInfo(buff);
				break;
				
				// ingame
			case TCPBase.PTS_USER_MESSAGE:			// 게임 진행 중 조작 메시지 전달 및 수신
				AnsChasingMessage(buff);
				break;
			case TCPBase.PTS_CHASING_GAME_RESULT_SUCCESS:			// 게임 결과
				Ans_ChasingGameResult(buff);
				break;
			case TCPBase.PTS_CHASING_GAME_RESULT_FAIL:	// 연속해서 플레이 가능한 기회를 주는 게임 결과
				Ans_ChasingGameResult(buff);
				break;
				
				// room join user info
			case TCPBase.PTS_ROOM_JOIN_USER_INFO_LIST_START:
				Debug.Log("## Protocol.PTS_ROOM_JOIN_USER_INFO_LIST_START");
				break;
			case TCPBase.PTS_ROOM_JOIN_USER_INFO_LIST:
				Debug.Log("## Protocol.PTS_ROOM_JOIN_USER_INFO_LIST");
				Ans_JoinUserInfo(buff);
				break;
			case TCPBase.PTS_ROOM_JOIN_USER_INFO_LIST_END:
				break;
			
			case TCPBase.PTS_GAME_END:
				Debug.Log("## Protocol.PTS_GAME_END");
				TPGameEnd.Recv(buff);
				break;
				
			case TCPBase.PTS_GAME_MISSION_DATA:
				Ans_UpdateGameMissionData(buff);
				break;
				
			default:
				string packetHexa = string.Format("{0:x}, size {1}", buff[0], buff.Length);
				Debug.Log("*********** Undefined Packet..." + packetHexa);
				break;			
			} // end of switch
		} catch(Exception ex) {
            Debug.Log(ex.ToString());
		}
	}	// end of Parse()
	
	
	
	private void RecieveReconnenct(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.PTS_USER_SERVICEID");
	}
	
	private void RecieveUserError(byte[] buff)
	{
		Debug.Log ("################# ReceivePacket => Protocol.PTS_USER_ERROR");
		
		PTSUSERERROR Ack = new PTSUSERERROR();
		PacketConverter.GetClassFromByte(Ack, buff, 0);
		
		Debug.Log("@@@@@@@@@@@@@@@@@ Ack.nErrorCode : " + Ack.unErrorCode + " (" + string.Format("0x{0:X}", Ack.unErrorCode) + ")");
		// PTERROR_CHANGE_SERVER reconnects to the stored game server and returns.
		// PTERROR_ROOM_IS_FULL in the Lobby scene shows a popup and returns. Every other code,
		// including a full room outside the Lobby, falls through to storing the error and loading
		// the Reconnect scene.
		switch(Ack.unErrorCode)
		{
		case (uint)PTGLOBALDEFINE.PTERROR_NOTREGIST:
			ErrorCode_Unregist();
			break;
		case (uint)PTGLOBALDEFINE.PTERROR_CHANGE_SERVER:
            ClientSocket.instance.ConnectGameServer(gameObject, m_strGameServerIP, m_nGameServerPort);
			return;
		case (uint)PTGLOBALDEFINE.PTERROR_NO_ENOUGH_MONEY:
			
			break;
		case (uint)PTGLOBALDEFINE.PTERROR_ROOM_IS_FULL:
			if (Application.loadedLevelName == "Lobby") {
				MessagePopup.ShowMessage("Room is Full");
				NetworkPanelBehaviour.Instance.EndOfNetwork(false);
				return;
			}
			break;
		default:
            Debug.Log("%%%%%%% Undefined Error Code : " + Ack.unErrorCode + " (" + string.Format("0x{0:X}", Ack.unErrorCode) + ")");
			break;
		}
		
		UserAccount.errCode = (int)Ack.unErrorCode;
		UserAccount.errMsg = "Ack.nErrorCode : " + Ack.unErrorCode + "\n(" + string.Format("0x{0:X}", Ack.unErrorCode) + ")";
		Scene_Method.LoadScene(global::Scene.Reconnect);
	}
	
	private void CheckAlive(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.PTS_KEEPALIVE");
		PTKEEPALIVE ack = new PTKEEPALIVE();
		// Answers each keepalive with a fresh PTKEEPALIVE.
		ClientSocket.instance.SendPacket(ack, ack.byCode);
	}

	private void Ans_Conn_accept(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_Conn_accept");
		PTCHANNELCONNACCEPT Ack = new PTCHANNELCONNACCEPT();
		PacketConverter.GetClassFromByte(Ack, buff, 0);
		
		// The key pair from this packet is loaded before the server list ask below is sent.
		ClientSocket.instance.m_pJvcrypt.Init(Ack.nPublicKey, Ack.nPrivateKey);
		Debug.Log("Ack.nPublicKey = " + Ack.nPublicKey);

		PTSERVERLISTASK ask = new PTSERVERLISTASK();
		ClientSocket.instance.SendPacket(ask, ask.byCode);
	}
	private void Ans_ServerList(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_ServerList");
		
		PTSERVERLIST serverList = new PTSERVERLIST();
		PacketConverter.GetClassFromByte(serverList, buff, 0);
		
		m_SeverList.Add(serverList);
	}
	
	private void Ans_ServerList_End()
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_ServerList_End");
		
		bool reconnectMyRoom = false;
        if (IsReconnectMyRoom()) {
			Debug.LogWarning("ReconnectMyRoom Seq");

			// If several servers share the saved ID, the last one in the list wins.
			int serverIdx = -1;
			for (int i = 0; i < m_SeverList.Count; i++) {
                if (m_SeverList[i].sGameCode == reconnectInfo.serverId) {
					serverIdx = i;
				}
			}
			if ( serverIdx != -1 ) {
				isReconnectSeq = true;
				m_strGameServerIP = Defines.Get_Trim_String(m_SeverList[serverIdx].szIP);
				m_nGameServerPort = m_SeverList[serverIdx].nPort;

				ClientSocket.instance.ConnectGameServer(gameObject, m_strGameServerIP, m_nGameServerPort);
				reconnectMyRoom = true;
			}
		}

		// Picks the server with the fewest users; since the test is strict, ties keep the earlier
		// entry. E.g. users 40, 12, 12 selects index 1. An empty list makes index 0 throw, which
		// Parse catches, so no game server connection starts.
		if (!reconnectMyRoom) {
			// select minimum
			short nMinimumUser = short.MaxValue;
	
			int nSelectedServer = 0;
			for (int i = 0; i < m_SeverList.Count; i++)
			{
				if (m_SeverList[i].sUserNow < nMinimumUser)
				{
					nSelectedServer = i;
					nMinimumUser = m_SeverList[i].sUserNow;
				}
			}
			
			m_strGameServerIP = Defines.Get_Trim_String(m_SeverList[nSelectedServer].szIP);
			m_nGameServerPort = m_SeverList[nSelectedServer].nPort;
			
            ClientSocket.instance.ConnectGameServer(gameObject, m_strGameServerIP, m_nGameServerPort);
		}
	}

	private void Ans_ReceiveKey(byte[] buff)
	{
		Debug.Log ("################# ReceivePacket => Protocol.PTS_LOGIN_ACCEPT");
		
		PTSLOGINACCEPT Ack = new PTSLOGINACCEPT();
		PacketConverter.GetClassFromByte(Ack, buff, 0);
		
		// Reloads the key pair from this packet before the login ask is built and sent.
		ClientSocket.instance.m_pJvcrypt.Init(Ack.nPublicKey, Ack.nPrivateKey);
		
		PTLOGINASK Ask = new PTLOGINASK();
		
		Ask.nVer = 269029920u;

		Ask.nBestScore = UserAccount.BestScore;
        Ask.nCharacter = (int)UserAccount.SelectedGameCharID;
        Ask.nPet = (int)UserAccount.SelectedGamePetID;
		
		// Copies all 33 bytes of memberNoCode as prepared by Init.
		Array.Copy(memberNoCode, Ask.szUDID, 33);
		// A null profile URL is sent as an empty string.
		PacketConverter.StringToByte(UserAccount.profileURL ?? string.Empty, ref Ask.profile_url);
		PacketConverter.StringToByte(UserAccount.nickName, ref Ask.szNick);
		
		ClientSocket.instance.SendPacket(Ask, Ask.byCode);
	}
	
	private void Ans_Login(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.PTS_LOGIN");
		
		PTLOGIN Ack = new PTLOGIN();
		PacketConverter.GetClassFromByte(Ack, buff, 0);

		// Kept for Ans_RoomInfo, which stores it as the server ID for reconnecting.
		m_ServiceID = Ack.nServiceID;
	}
	
	private void Ans_UserInfo(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.PTS_USERINFO");
	
		PTUSERINFO Ack = new PTUSERINFO();
		PacketConverter.GetClassFromByte(Ack, buff, 0);
	}
	
	private void Ans_RoomList(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_RoomList");
		
		bool isNew = true;
		PTROOMLIST roomList = new PTROOMLIST();
		PacketConverter.GetClassFromByte(roomList, buff, 0);
		
		// server remain 보정
		TimeSpan span = new TimeSpan(DateTime.Now.Ticks - baseTime.Ticks);
		// Turns the server's remaining seconds into a count of seconds since baseTime, so the end
		// point stays fixed however long the entry sits in the list. E.g. 1,000,000 seconds
		// elapsed plus 30 remaining stores 1,000,030.
		roomList.nRemainSec = (int)(span.TotalSeconds + roomList.nRemainSec);
		
		// Upserts by room number: an existing entry has its changing fields copied over, otherwise
		// the new entry is appended.
		foreach(PTROOMLIST info in m_RoomList)
		{
			if(info.nRoomNo == roomList.nRoomNo)
			{
				info.nRemainSec	= roomList.nRemainSec;
				info.nStatus	= roomList.nStatus;
				info.nUserNow	= roomList.nUserNow;
				info.nUserMax	= roomList.nUserMax;
				info.mission1_cur_ = roomList.mission1_cur_;
				info.mission2_cur_ = roomList.mission2_cur_;
				info.mission3_cur_ = roomList.mission3_cur_;
				
				isNew = false;
				break;
			}
		}
		
		if(isNew)
		{
			m_RoomList.Add(roomList);
		}
	
	}
	
	private void Ans_RoomListDel(byte[] buff)
	{
		Debug.Log ("################# ReceivePacket => Protocol.Ans_RoomListDel");
		
		bool isDel = false;
		PTROOMLISTDEL roomListDel = new PTROOMLISTDEL();
		PacketConverter.GetClassFromByte(roomListDel, buff, 0);
		
		// The break right after Remove is needed, because continuing the foreach over a changed
		// list would throw.
		foreach(PTROOMLIST info in m_RoomList)
		{
			if(info.nRoomNo == roomListDel.nDelRoomNo)
			{
				m_RoomList.Remove(info);
				isDel = true;
				break;
			}
		}
	}
	
	private void Ans_RoomListEnd()
	{
		Debug.Log("################# ReceivePacket => Protocol.AnsRoomListEnd");
		// During a reconnect the saved room is re-entered instead of finishing login;
		// NetworkPanelBehaviour.EndOfNetwork then runs from Ans_RoomIn.
		if ( isReconnectSeq ) {
			TPRoomIn.Send(reconnectInfo.roomId);
		} else {
			// Only the first room list end after Init finishes login; later refreshes just update
			// the list.
			if (!m_login) {
				m_login = true;
				NetworkPanelBehaviour.EndOfNetwork();
			}
		}
	}
	
	private void Ans_RoomUserList(byte[] buff)
	{	
		bool isExist = false;
		Debug.Log("################# ReceivePacket => Protocol.Ans_RoomUserList");
		PTROOMUSERLIST roomUser = new PTROOMUSERLIST();
		PacketConverter.GetClassFromByte(roomUser, buff, 0);
		
		// Upserts by the byte ID szID, updating the play state and mission counts of an existing
		// entry.
		foreach(PTROOMUSERLIST info in m_RoomUserList)
		{
			if(Defines.ArrayEquals(info.szID, roomUser.szID))
			{
				info.isStatusPlay = roomUser.isStatusPlay;
				info.mission1_current_count = roomUser.mission1_current_count;
				info.mission2_current_count = roomUser.mission2_current_count;
				info.mission3_current_count = roomUser.mission3_current_count;
								
				isExist = true;
				break;
			}
		}
		
		if(!isExist)
			m_RoomUserList.Add(roomUser);
	}
	
	private void Ans_RoomUserListDel(byte[] buff)
	{
		Debug.Log ("################# ReceivePacket => Protocol.Ans_RoomUserListDel");
		
		PTUSERLISTDEL roomUserListDel = new PTUSERLISTDEL();
		PacketConverter.GetClassFromByte(roomUserListDel, buff, 0);
		
		// Matches the slot number against nDelUserNo; the break after Remove stops the enumeration
		// from continuing over a changed list.
		foreach(PTROOMUSERLIST info in m_RoomUserList)
		{
			if(info.nUserSlot == roomUserListDel.nDelUserNo)
			{
				m_RoomUserList.Remove(info);
				break;
			}
		}
	}
	
	private void Ans_RoomUserListEnd()
	{
		Debug.Log ("################# ReceivePacket => Protocol.AnsRoomUserListEnd");
		Debug.Log(".........m_RoomUserList " + m_RoomUserList.Count );
	}
	
	/// <summary>
	/// start, 방1개의 정보 수신
	/// </summary>
	private void Ans_RoomInfo(byte[] buff)
	{
		Debug.LogWarning("################# ReceivePacket => Protocol.Ans_RoomInfo");
		// Fills the shared m_RoomInfo in place rather than replacing it.
		PacketConverter.GetClassFromByte(m_RoomInfo,  buff, 0);
		
		// server remain 보정
		TimeSpan span = new TimeSpan(DateTime.Now.Ticks - baseTime.Ticks);
		m_RoomInfo.nRemainSec = (int)(span.TotalSeconds + m_RoomInfo.nRemainSec);
		
		// m_ServiceID comes from Ans_Login; the reconnect branch of Ans_ServerList_End compares
		// this serverId with each server's sGameCode.
		reconnectInfo.serverId = m_ServiceID;
		reconnectInfo.remainSec = m_RoomInfo.nRemainSec;
		reconnectInfo.roomId = m_RoomInfo.nRoomNo;
		
		SaveReconnectInfo();

		// The join list is cleared before it is requested, so the replies that Ans_JoinUserInfo
		// upserts start from empty.
		m_JoinUserInfoList.Clear();
		TPRoomJoinUserListAsk.Send();
	}
	
	/// <summary>
	/// end, 방1개의 정보 수신
	/// </summary>
	private void Ans_RoomEnter(byte[] buff)
	{
		Debug.Log ("################# ReceivePacket => Protocol.Ans_RoomEnter");
		
		PTROOMENTERUSER ans = new PTROOMENTERUSER();
		PacketConverter.GetClassFromByte(ans, buff, 0);

	}
	
	/// <summary>
	/// 방에 들어간후 다시 입력?
	/// </summary>
	/// <param name="buff">Buff.</param>
	private void Ans_RoomIn(byte[] buff)
	{
		TPRoomIn.Recv(buff);
		// Ends the reconnect sequence begun in Ans_ServerList_End and finishes login if that has
		// not already happened.
		if ( isReconnectSeq ) {
			isReconnectSeq = false;
			if (!m_login) {
				m_login = true;
				NetworkPanelBehaviour.EndOfNetwork();
			}
		}
	}
	
	/// <summary>
	/// 브라운 입력 결과
	/// </summary>
	/// <param name="buff">Buff.</param>
	private void Ans_BrownInfo(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_BrownInfo");
		
		PTEVENTINFO ans = new PTEVENTINFO();
		PacketConverter.GetClassFromByte(ans, buff, 0);
		
		Debug.LogWarning("##### remain gift " + ans.brown_count);
	}
	
	
	private void AnsChasingMessage(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.AnsChasingMessage");
		
		PTUSERMESSAGE ans = new PTUSERMESSAGE();
		PacketConverter.GetClassFromByte(ans, buff, 0);
		
		if(ans.nMessageCode == (long)Chasing_Msg.PTC_STR_START || ans.nMessageCode == (long)Chasing_Msg.PTC_STR_READY)
			return;
	}
	
	private void Ans_ChasingGameResult(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_ChasingGameResult");
		
		PTCHASINGGAMERESULT ans = new PTCHASINGGAMERESULT();
		PacketConverter.GetClassFromByte(ans, buff, 0);
		
		if (Application.loadedLevelName == "Lobby") {
		}
	}
	
	private void Ans_MissionTableInfo(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_MissionTableInfo");
		PTMISSIONTABLEINFO mission_ans = new PTMISSIONTABLEINFO();
		PacketConverter.GetClassFromByte(mission_ans, buff, 0);
	}
	
	private void Ans_ItemList(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_ItemList");
		
		PTUSERITEM ans = new PTUSERITEM();
		PacketConverter.GetClassFromByte(ans, buff, 0);
	}
	#endregion
	
	/// <summary>
	/// 방번호 비교를 통하여 방 정보(틀) 반환
	/// </summary>
	/// <param name="_roomNumber">Room number.</param>
	public PTROOMLIST GetRoom(int _roomNumber)
	{
		// Returns null when no room has that number.
		for(int i=0; i<m_RoomList.Count; i++)
		{
			if(m_RoomList[i].nRoomNo == _roomNumber)
				return m_RoomList[i];
		}
		return null;
	}
	

	
	/// <summary>
	/// userNetworkId를 통하여 내가 있는 슬롯을 체크한다.
	/// </summary>
	public PTROOMUSERLIST GetMyListInfo()
	{
		// Compares each user's szID byte for byte with memberNoCode; returns null if the local
		// user is not listed.
		for (int i = 0; i < m_RoomUserList.Count; i++) {
			if ( Defines.ArrayEquals( m_RoomUserList[i].szID,  memberNoCode) ) {
				return m_RoomUserList[i];
			}
		}
		return null;
	}
	
	private void Ans_UpdateGameMissionData(byte[] buff)
	{
		Debug.Log("################# ReceivePacket => Protocol.Ans_UpdateGameMissionData");
	
		PTGAMEMISSIONDATA gameMissionData = new PTGAMEMISSIONDATA();
		PacketConverter.GetClassFromByte(gameMissionData, buff, 0);
		
		// Only the mission counts of the current room info change here.
		m_RoomInfo.mission1_cur_ = gameMissionData.nMission1Cnt;
		m_RoomInfo.mission2_cur_ = gameMissionData.nMission2Cnt;
		m_RoomInfo.mission3_cur_ = gameMissionData.nMission3Cnt;
	}
	
	private void Ans_JoinUserInfo(byte[] buff)
	{
		PTROOMJOINUSERINFO info = new PTROOMJOINUSERINFO();
		PacketConverter.GetClassFromByte(info, buff, 0);
		
		/// 이전에 등록된 게스트인지 확인
		bool isExist = false;
		// Upserts by szID, copying mission counts onto a matching entry or appending the new one.
		for(int i=0; i<m_JoinUserInfoList.Count; i++)
		{
			if(Defines.ArrayEquals(m_JoinUserInfoList[i].szID, info.szID))
			{
				PTROOMJOINUSERINFO temp = m_JoinUserInfoList[i];
				temp.mission1_current_count = info.mission1_current_count;
				temp.mission2_current_count = info.mission2_current_count;
				temp.mission3_current_count = info.mission3_current_count;
				isExist = true;
				break;
			}
		}
		
		if(!isExist)
			m_JoinUserInfoList.Add(info);
	}
	
	#region - ERROR CODE-
	private void ErrorCode_Unregist()
	{

	}

	#endregion


    /// <summary>
    /// Serialises reconnectInfo to JSON and overwrites the file under
    /// Application.persistentDataPath.
    /// </summary>
    private void SaveReconnectInfo()
    {
        // save
        string jsonString = JsonWriter.Serialize(reconnectInfo);
        StreamWriter swSaveJson = new StreamWriter(Application.persistentDataPath + "/" + reconnectFilename);
        swSaveJson.Write(jsonString);
        swSaveJson.Flush();
        swSaveJson.Close();
    }

    /// <summary>
    /// Returns false as written, so Ans_ServerList_End takes the fewest-users branch.
    /// </summary>
    public bool IsReconnectMyRoom()
    {
		return false;
    }

    /// <summary>
    /// Checks the same folder that SaveReconnectInfo writes to.
    /// </summary>
    private static bool IsFileExists(string fileName)
    {
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/" + fileName);
        return fileInfo.Exists;
    }
}
