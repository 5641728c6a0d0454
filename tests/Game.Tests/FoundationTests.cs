using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The game's own foundation: prefs, the .xls tables read through MSExcel, obfuscated values.
	public class FoundationTests
	{
		// A table shipped with the game (005_Assets/Tables), found from this file's folder (tests/Game.Tests).
		static byte[] Table(string name, [CallerFilePath] string here = "")
		{
			return File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(here), "..", "..", "005_Assets", "Tables", name));
		}

		[Fact]
		public void SettingsKeptThroughGamePrefsSurviveAReloadOfPlayerPrefs()
		{
			string folder = PlayerLoop.DataFolder;
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Guid.NewGuid().ToString("N"));
			try
			{
				PlayerLoop.Reset();
				ConfigPopup.SetVSync(false);
				UserAccount.SetTodayFreePlayChar(ITEM_ID.MOON_COSTUME);

				PlayerLoop.Reset();	// the player's next start: PlayerPrefs read again from their file

				Assert.True(ConfigPopup.IsHighSpec());
				Assert.Equal(ITEM_ID.MOON_COSTUME, UserAccount.GetTodayFreePlayChar());
			}
			finally
			{
				PlayerLoop.Reset();
				PlayerLoop.DataFolder = folder;
			}
		}

		[Fact]
		public void MissionManagerReadsTheMissionTableThroughMSExcel()
		{
			MissionManager.Reset(Table("mission_table.xls"));

			Mission jump = MissionManager.Instance[20001];
			Assert.IsType<OverScoreMission>(jump);
			Assert.Equal(100, jump.GetThreshold());
			Assert.Equal(ITEM_ID.GAME_MONEY, jump.GetRewardType());
			Assert.Equal(500, jump.GetRewardValue());
			Assert.Equal("Jump 100 times", jump.info.title[SystemLanguage.English]);
			Assert.IsType<ServerMission>(MissionManager.Instance[MissionManager.INGAME_TUTORIAL]);
			Assert.Equal("level 80회", MissionManager.Instance[1064].info.title[SystemLanguage.Korean]);
		}

		[Fact]
		public void UserAccountKeepsTheValuesTheServerSentInRSAInts()
		{
			ResGetGameDataNRanking res = new ResGetGameDataNRanking();
			res.level = 12;
			res.exp = 1500;
			res.prevLevelExp = 1000;
			res.nextLevelExp = 2000;
			res.maxPoint = 123456;
			res.weekBestScore = 65432;
			res.rankingList = new RankingData[0];

			UserAccount.LoadDataWithCMD(res);

			Assert.Equal(12, UserAccount.Level);
			Assert.Equal(1500, UserAccount.Exp);
			Assert.Equal(0.5f, UserAccount.ExpRatio);
			Assert.Equal(123456, UserAccount.BestScore);
			Assert.Equal(65432, UserAccount.WeekBestScore);
		}
	}
}
