/*
 * Sends a purchase paid in game money for one or more products and checks the reply. The
 * single-product overload wraps its id and amount in a one-element list and calls the list
 * overload. That overload copies the list into ReqPurchaseByGameMoney, builds a string command for
 * API_PURCHASE_WITH_GOLD through MakeParam and AES128, and executes it on the
 * WebPacketController.Instance client. PreCheck ends on a null result and resends the stored
 * product list with the same callback and tag on an error. Otherwise it returns true, so the
 * caller may read itemList.
 */
using System.Collections.Generic;
using DaldaRo;

/// WPPurchaseByGameMoney送信する。
public class ReqPurchaseByGameMoney : ReqBase
{
	public List<ProductItemData> productList;	// 購入したいのリスト

}

/// WPPurchaseByGameMoneyのレスポンスクラス
public class ResPurchaseByGameMoney : ResBase
{
	public UserItem[] itemList; // 購入したugoメニューアイテム、スロットキー、などの配列
}

/// WPPurchaseByGameMoneyのレスポンスクラス
public class WPPurchaseByGameMoney : WPBase
{
	public WPPurchaseByGameMoney()
	{
	}

	/// WPPurchaseByGameMoneyのリクエスト
	public static void Request( string productId, int amount, AsyncHttpCommand< ReqPurchaseByGameMoney, ResPurchaseByGameMoney >.CompleteHandler callback, Tag tag )
	{
		Request( new List<ProductItemData >(){ new ProductItemData( productId, amount ) }, callback, tag );
	}
	
	/// WPPurchaseByGameMoneyのリクエスト(複数)
	public static void Request( List<ProductItemData > list, AsyncHttpCommand< ReqPurchaseByGameMoney, ResPurchaseByGameMoney >.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqPurchaseByGameMoney, ResPurchaseByGameMoney >()
		{
			req = new ReqPurchaseByGameMoney() {productList = new List<ProductItemData>( list )},
			OnComplete = callback
		}.MakeParam( API_PURCHASE_WITH_GOLD, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqPurchaseByGameMoney, ResPurchaseByGameMoney > cmd, AsyncHttpCommand< ReqPurchaseByGameMoney, ResPurchaseByGameMoney >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_PURCHASE_WITH_GOLD, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			// The retry goes through the list overload again, so the new request holds a fresh
			// copy of the previous product list.
			WPPurchaseByGameMoney.Request( cmd.req.productList, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}

}
