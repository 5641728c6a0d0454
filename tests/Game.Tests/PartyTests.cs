using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The party mode over TCP: the host's party client (TCPPacketController) against the party server stand-in,
	// logged in from the Lobby as the party screen did.
	public class PartyTests : IDisposable
	{
		readonly Stubs.GameServer server;
		readonly TCPPacketController tcp;

		public PartyTests()
		{
			server = InLobby("party");
			tcp = TCPPacketController.Instance;
			tcp.Init();
			tcp.ConnectChannelServer();
			Assert.True(RunUntil(() => tcp.IsLogin));
		}

		public void Dispose()
		{
			// the popup queue is static and outlives the scene: the popups the lobby queued are closed first
			for (int i = 0; i < 5 && PopupBehaviour.Peek() != null; i++)
				PopupBehaviour.Peek().HidePanel();
			// the client hangs up first: the server's closing is not taken for a lost connection in the next test
			ClientSocket.instance.Shutdown();
			PlayerLoop.Reset();
			server.Stop();
		}

		[Fact]
		public void JoiningARoomHeldForAnotherPlayerListsBothUsers()
		{
			Assert.Equal(new[] { 1, 2 }, tcp.m_RoomList.ConvertAll(r => r.nRoomNo));
			TPRoomIn.Send(1);

			Assert.True(RunUntil(() => tcp.m_JoinUserInfoList.Count == 2));
			Assert.Equal(1, tcp.m_RoomInfo.nRoomNo);
			Assert.Equal(new[] { "Brown", "Tester" }, tcp.m_RoomUserList.ConvertAll(u => Defines.Get_String(u.szNick)));
			Assert.Equal(1, tcp.GetMyListInfo().nUserSlot);
			Assert.Equal(new[] { "channel PTC_SERVERLIST_ASK", "game PTC_LOGIN_ASK", "game PTC_ROOM_IN_ASK", "game PTC_ROOM_JOIN_USER_INFO_LIST_ASK" },
				server.Party.Asks);
		}

		[Fact]
		public void JoiningAFullRoomShowsItsErrorInTheLobby()
		{
			TPRoomIn.Send(2);

			Assert.True(RunUntil(() => GameObject.Find("MessagePopup/Popup") != null));
			Assert.Equal("Room is Full", GameObject.Find("MessagePopup/Popup/Label").GetComponent<UISysFontLabel>().text);
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.Empty(tcp.m_RoomUserList);
			GameObject.Find("MessagePopup/Popup").SendMessage("OnClickOk");
			Assert.Null(GameObject.Find("MessagePopup/Popup"));
		}

		[Fact]
		public void TheServerHangingUpEndsInReconnect()
		{
			server.Party.Stop();

			Assert.True(RunUntil(() => InScene("Reconnect")));
			PlayerLoop.Frame();
			Assert.False(ClientSocket.instance.IsConnect());
			Assert.Equal("TCP disconnected", GameObject.Find("MessagePopup/Popup/Label").GetComponent<UISysFontLabel>().text);
		}
	}
}
