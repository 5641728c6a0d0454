using System.IO;
using LinePartyPromotion;
using RalraVex;
using Xunit;

namespace Game.Tests
{
	// The two precompiled protobuf-net writers, as Patcher keeps __ptc__hst__ and RankingPanel keeps p_r_s.
	public class SerializationTests
	{
		static T RoundTrip<T>(ProtoBuf.Meta.TypeModel model, T value)
		{
			MemoryStream stream = new MemoryStream();
			model.Serialize(stream, value);
			stream.Position = 0;
			return (T)model.Deserialize(stream, null, typeof(T));
		}

		[Fact]
		public void PatchHistoryRoundTrips()
		{
			PatchHistory history = new PatchHistory();
			history.patchMap["Sound.zip"] = new PatchInfo("Sound.zip", "Sound", 1.5f);
			history.patchMap["intro.mp4"] = new PatchInfo("intro.mp4", "", 2f);
			PatchHistory read = RoundTrip(new PatchInfoSerializer(), history);
			Assert.Equal(2, read.PatchMap.Count);
			Assert.Equal("Sound", read.patchMap["Sound.zip"].localPath);
			Assert.Equal(1.5f, read.patchMap["Sound.zip"].version);
			Assert.Equal("intro.mp4", read.patchMap["intro.mp4"].fileName);
			Assert.Equal(2f, read.patchMap["intro.mp4"].version);
		}

		[Fact]
		public void PromotionsRoundTrip()
		{
			Promotions promotions = new Promotions();
			promotions.promotionList.Add(new PromotionInfo("p1", "2014-06-01", false, "ja"));
			PromotionInfo shown = new PromotionInfo("p2", "2014-06-02", true, "ko");
			shown.exposureIdx = 3;
			shown.deviceType = "ANDROID";
			promotions.promotionList.Add(shown);
			Promotions read = RoundTrip(new PromotionSerializer(), promotions);
			Assert.Equal(2, read.promotionList.Count);
			Assert.False(read.promotionList[0].show);
			Assert.Equal(0, read.promotionList[0].exposureIdx);
			Assert.Equal("ja", read.promotionList[0].locale);
			Assert.True(read.promotionList[1].show);
			Assert.Equal(3, read.promotionList[1].exposureIdx);
			Assert.Equal("ANDROID", read.promotionList[1].deviceType);
			Assert.Equal("ko", read.promotionList[1].locale);
		}

		[Fact]
		public void DefaultValuesAreNotWritten()
		{
			MemoryStream stream = new MemoryStream();
			new PatchInfoSerializer().Serialize(stream, new PatchInfo());
			Assert.Equal(0, stream.Length);
			new PromotionSerializer().Serialize(stream, new PromotionInfo());
			Assert.Equal(0, stream.Length);
			PatchInfo info = RoundTrip(new PatchInfoSerializer(), new PatchInfo(null, null, 0));
			Assert.Null(info.fileName);
			Assert.Equal(0f, info.version);
			PromotionInfo promotion = RoundTrip(new PromotionSerializer(), new PromotionInfo());
			Assert.Null(promotion.id);
			Assert.False(promotion.show);
			Assert.Equal(0, promotion.exposureIdx);
		}
	}
}
