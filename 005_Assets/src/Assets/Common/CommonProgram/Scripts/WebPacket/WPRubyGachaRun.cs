/*
 * Runs a ruby slot gacha on a chosen machine type and checks the reply. Request sets only
 * slotType, so slotKey, secondarySlotType, resultType and svcinf keep their default values. The
 * product number, game id, IP, coin, partner, channel and country come from field initializers
 * when the object is built. The command for API_RUBY_GACHA_RUN goes through MakeParam and AES128.
 * PreCheck stops on a null result or, on an error, sends a new request with the same slot type.
 */
using System.Collections.Generic;
using DaldaRo;
using UnityEngine;

/// WPRubyGachaRun送信する。
public class ReqRubyGachaRun : ReqBase
{
	public long slotKey;	// スロットキー値
	public SlotMachineType slotType;	// スロット選択タイプ
	public string productNo = "SLOT_RUBY_20";
	public SlotMachineType secondarySlotType;
	public SlotMachineResultType resultType; // 予想結果

	public int gameId = 1;
	public string remoteip = Network.player.ipAddress; // 要素：ユーザーIP情報
		public string cointype="Q3";
		public string cpid="CHASER_GG"; 	//要素：パートナーID情報
		public string chnl="LG" ; // 要素：プラットフォームチャンネル定義情報（ＬＧ）
		public string location=LineManager.country ; //要素：購入金額をゲーム内通貨に設定する地域
		/// <summary>
		/// Request never sets this, so it stays null in every request built here.
		/// </summary>
		public string svcinf; // : ガシャ結果
}

/// WPRubyGachaRunのレスポンスクラス
public class ResRubyGachaRun : ResBase
{
	public SlotMachineResultType resultType;
	public long slotKey;	// スロットキー値
	public SlotMachineType slotType;	// スロット選択タイプ
	
	public List<UserItem> itemList; // 要素：ガシャで付与が決まったアイテム情報（ルビー等）
}
/// WPRubyGachaRunのレスポンスクラス
public class WPRubyGachaRun : WPBase
{
	public WPRubyGachaRun()
	{
	}

	/// WPRubyGachaRunのリクエスト
	public static void Request( SlotMachineType slotMachineType, AsyncHttpCommand< ReqRubyGachaRun, ResRubyGachaRun >.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqRubyGachaRun, ResRubyGachaRun >()
		{
			req = new ReqRubyGachaRun() { slotType = slotMachineType },
			OnComplete = callback
		}.MakeParam( API_RUBY_GACHA_RUN, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqRubyGachaRun, ResRubyGachaRun > cmd, AsyncHttpCommand< ReqRubyGachaRun, ResRubyGachaRun >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_RUBY_GACHA_RUN, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			// Only slotType carries over; the retried request is rebuilt from the same defaults as
			// the first.
			WPRubyGachaRun.Request( cmd.req.slotType, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
}
