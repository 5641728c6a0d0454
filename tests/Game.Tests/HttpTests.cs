using System;
using System.Threading;
using DaldaRo;
using UnityEngine;
using Xunit;
using static Game.Tests.NewPlayer;

namespace Game.Tests
{
	// The game's HTTP commands (WP* through DaldaRo.HttpClient) against the game-server stand-in.
	public class HttpTests : IDisposable
	{
		readonly Stubs.GameServer server = new Stubs.GameServer();

		public HttpTests()
		{
			NewPlayer.Start("http");
			server.Start();
			GameConfig.SERVER = server.Url.TrimEnd('/');
			// as after WPLogin
			UserAccount.memberNo = server.User.memberNo;
			UserAccount.sessionToken = server.User.sessionToken;
			new GameObject("WebPacketController").AddComponent<WebPacketController>();
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			server.Stop();
		}

		[Fact]
		public void ItemListRequestReachesServerAndCallback()
		{
			ResGetItemList got = null;
			AsyncHttpCommand<ReqGetItemList, ResGetItemList>.CompleteHandler callback = null;
			callback = cmd => { if (WPGetItemList.PreCheck(cmd, callback)) got = cmd.res; };

			WPGetItemList.Request(callback);

			Assert.True(RunUntil(() => got != null));
			Assert.Equal(new[] { WPBase.API_GET_ITEM_LIST }, server.Requests);
			string body = server.Bodies[0];
			Assert.Equal(server.User.sessionToken, HttpPacket.Decode<ReqGetItemList>(body, WPBase.GetPacketKey()).sessionToken);
			Assert.DoesNotContain("sessionToken", body);	// AES, not plain JSON
			Assert.Equal(server.User.gold, got.itemList.Find(i => i.itemId == ITEM_ID.GAME_MONEY).amount);
			Assert.Contains(got.itemList, i => i.itemId == ITEM_ID.CONY_DEFAULT && i.wearItem);
		}
	}
}
