// The party mode's start, in place of the party screens that the scripts lack: the party client's object
// (TCPPacketController, kept across scene loads) with its channel server setting pointed at the party server
// stand-in, as GameConfig.SERVER is pointed at the game server's, and a typed line that calls the client's own calls:
//   party connect    TCPPacketController.Init and ConnectChannelServer (keys, server list, game server, login, room list)
//   party lobby | create | join <room> | start | end | logout
//                    TPLobbyIn, TPRoomCreate, TPRoomIn, TPGameStart, TPGameEnd, TPLogout (wait until logged in;
//                    after TPLogout the client hangs up, as ClientSocket does at quit, the game's only logout)
//   party show       what the party screen would show: the room list, the room the user is in, its users
using System;
using UnityEngine;

public static partial class Scenes
{
	static void PartyClient(Stubs.PartyServer party)
	{
		TCPPacketController tcp = new GameObject("TCPPacketController").AddComponent<TCPPacketController>();
		tcp.m_strChannelServerIP = party.Address;
		tcp.m_nChannelServerPort = party.ChannelPort;
		UnityEngine.Object.DontDestroyOnLoad(tcp.gameObject);
	}
}

public static class Party
{
	static readonly string[] status = { "-", "wait", "play", "full" };

	// the steps after connect wait until the client has logged in to the game server
	public static bool Waits(string[] w)
	{
		TCPPacketController tcp = TCPPacketController.Instance;
		return w.Length > 1 && w[1] != "connect" && w[1] != "show" && (tcp == null || !tcp.IsLogin);
	}

	public static void Command(string[] w)
	{
		TCPPacketController tcp = TCPPacketController.Instance;
		try
		{
			switch (w.Length > 1 ? w[1] : "")
			{
			case "connect":
				tcp.Init();
				tcp.ConnectChannelServer();
				break;
			case "lobby":
				TPLobbyIn.Send();
				break;
			case "create":
				TPRoomCreate.Send();
				break;
			case "join":
				TPRoomIn.Send(int.Parse(w[2]));
				break;
			case "start":
				TPGameStart.Send();
				break;
			case "end":
				TPGameEnd.Send();
				break;
			case "logout":
				TPLogout.Send();
				ClientSocket.instance.Shutdown();
				break;
			case "show":
				Show(tcp);
				break;
			default:
				Console.WriteLine("party connect | lobby | create | join <room> | start | end | logout | show");
				break;
			}
		}
		catch (Exception e)
		{
			// as the player logs an exception of a script's call
			Debug.LogException(e);
		}
	}

	static void Show(TCPPacketController tcp)
	{
		Console.WriteLine("party: " + (tcp.IsLogin ? "logged in, service " + tcp.m_ServiceID + " at " + tcp.m_strGameServerIP + ":" + tcp.m_nGameServerPort : "not logged in"));
		foreach (PTROOMLIST r in tcp.m_RoomList)
			Console.WriteLine("party: room " + r.nRoomNo + " \"" + Defines.Get_String(r.szTitle) + "\" " + r.nUserNow + "/" + r.nUserMax + " " + status[r.nStatus]);
		PTROOMINFO info = tcp.m_RoomInfo;
		if (info.nRoomNo != 0)
			Console.WriteLine("party: in room " + info.nRoomNo + " \"" + Defines.Get_String(info.szTitle) + "\" " + info.nUserNow + "/" + info.nUserMax + " " + status[info.nStatus] + ", host " + Defines.Get_String(info.szAuthID));
		foreach (PTROOMUSERLIST u in tcp.m_RoomUserList)
			Console.WriteLine("party: user " + u.nUserSlot + " " + Defines.Get_String(u.szNick) + " (" + Defines.Get_String(u.szID) + ")" + (u.isStatusPlay ? " playing" : ""));
		foreach (PTROOMJOINUSERINFO u in tcp.m_JoinUserInfoList)
			Console.WriteLine("party: join user " + Defines.Get_String(u.szNick) + ", character " + u.Character);
	}
}
