/*
 * Sends a single-product purchase paid in rubies and checks the reply, with helpers that build the
 * product id for character and pet boxes. Requests by id and amount become a ProductItemData, but
 * only its productId goes into ReqPurchaseByRuby. The other request fields take their values from
 * field initializers when the object is built. PreCheck stops on a null result and, on an error,
 * resends the same product number with amount 1. The Purchase methods append a currency suffix to
 * the product id and send with a null tag, which Request replaces.
 */
using System;
using System.Collections.Generic;
using DaldaRo;
using UnityEngine;

/// ReqPurchaseByRuby容の各アイテムをパースするためのレスポンスクラス
// 項目の説明がないのはゲームで使用しないから
public class ReqPurchaseByRuby : ReqBase
{
	public string productNo;	//要素：商品番号
	public string chnl = "LG";
	public string cointype = "Q3";
	public string location = LineManager.country; // 要素：購入金額をゲーム内通貨に設定する地域
	public string cpid = "CHASER_GG"; // 要素：パートナーID
	/// <summary>
	/// Evaluated on each construction, so every request object, including one built for a retry,
	/// carries a new GUID string.
	/// </summary>
	public string svcinf = Guid.NewGuid().ToString();  // 要素：情報の任意の文字列
	public string remoteip = Network.player.ipAddress;   //	要素：ユーザーIP情報
}

/// WPPurchaseByRubyのレスポンスクラス
public class ResPurchaseByRuby : ResBase
{
	public List<UserItem> itemList; // 購入したugoメニューアイテム、スロットキー、レアと普通のスロットのキー、ガシャのルビーなどの配列
	public int rubyCnt; // 要素：スロットルビーガシャを回して追加されたルビー　+新規ユーザーがルビースロットで獲得したルビー個数
}

/// WPPurchaseByRubyのレスポンスクラス
public class WPPurchaseByRuby : WPBase
{
	public WPPurchaseByRuby()
	{
	}

	/// WPPurchaseByRubyのリクエスト
	public static void Request( string productId, int amount, AsyncHttpCommand< ReqPurchaseByRuby, ResPurchaseByRuby >.CompleteHandler callback, Tag tag )
	{
		// A different amount is only logged and the call still goes on.
		if ( amount != 1 ) log.Error( "Can't buy multiple products. ", amount );
		Request( new ProductItemData( productId, amount ), callback, tag );
	}
	
	/// WPPurchaseByRubyのリクエスト(複数)
	public static void Request( ProductItemData productData, AsyncHttpCommand< ReqPurchaseByRuby, ResPurchaseByRuby >.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqPurchaseByRuby, ResPurchaseByRuby >()
		{
			req = new ReqPurchaseByRuby() { productNo = productData.productId },
			OnComplete = callback
		}.MakeParam( API_PURCHASE_WITH_RUBY, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqPurchaseByRuby, ResPurchaseByRuby > cmd, AsyncHttpCommand< ReqPurchaseByRuby, ResPurchaseByRuby >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_PURCHASE_WITH_RUBY, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			WPPurchaseByRuby.Request( new ProductItemData( cmd.req.productNo, 1 ), callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
	
	/// キャラクターBOXのルビー、ゴールド同時にに対応した販売
	public static void Purchase( CharInfo charData, AsyncHttpCommand< ReqPurchaseByRuby, ResPurchaseByRuby >.CompleteHandler callback )
	{
		string productId = charData.productId;
		
		// Ruby is checked first. With productId "X", Ruby 5 and Gold 3 the id sent is "XRUBY";
		// with Ruby 0 and Gold 3 it is "XGOLD"; with both at 0 it stays "X".
		if ( charData.Ruby > 0 ) {
			productId +=  "RUBY";
		}
		else if ( charData.Gold > 0 ) {
			productId += "GOLD"; // productIdは文字列なので、足すことで表現しています。
		}

		WPPurchaseByRuby.Request( productId, 1, callback, null); // プロダクトID,個数、コールバック
	}
	
	/// キャラクターBOXのルビー、ゴールド同時にに対応した販売
	public static void Purchase( PetInfo petData, AsyncHttpCommand< ReqPurchaseByRuby, ResPurchaseByRuby >.CompleteHandler callback )
	{
		string productId = petData.productId;
		
		// Same suffix rule as the character overload, read from the pet's Ruby and Gold values.
		if ( petData.Ruby > 0 ) {
			productId +=  "RUBY";
		}
		else if ( petData.Gold > 0 ) {
			productId += "GOLD"; // productIdは文字列なので、足すことで表現しています。
		}

		WPPurchaseByRuby.Request( productId, 1, callback, null); // プロダクトID,個数、コールバック
	}
}
