/*
 * Sends a purchase reservation for one product at a given price and checks the reply, which
 * carries an orderId. The id-and-price overload wraps the id in a ProductItemData with amount 1
 * and forwards it. The second overload fills currency and country from LineManager, the IP from
 * Unity's Network.player and fixed store and partner codes. It then sends a string command for
 * API_PURCHASE_RESERVE built through MakeParam and AES128. PreCheck ends on a null result and
 * resends the stored product id and price on an error.
 */
using DaldaRo;
using UnityEngine;

/// WPPurchaseReserve送信する。
public class ReqPurchaseReserve : ReqBase
{
	public string currency;
	public string productId;
	public string location;
	public string remoteip;
	public string appStoreCode;
	public string cpId;
	public string price;
}

/// WPPurchaseReserveのレスポンスクラス
public class ResPurchaseReserve : ResBase
{
	public string orderId;
}

/// WPPurchaseReserveのレスポンスクラス
public class WPPurchaseRuby : WPBase
{
	public WPPurchaseRuby()
	{
	}

	/// WPPurchaseReserveのリクエスト
	public static void Request( string productId, string price, AsyncHttpCommand< ReqPurchaseReserve, ResPurchaseReserve >.CompleteHandler callback, Tag tag = null )
	{
		Request( new ProductItemData( productId, 1 ), price, callback, tag );
	}
	
	/// WPPurchaseReserveのリクエスト(複数)
	public static void Request( ProductItemData productData, string price, AsyncHttpCommand< ReqPurchaseReserve, ResPurchaseReserve >.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqPurchaseReserve, ResPurchaseReserve >()
		{
			req = new ReqPurchaseReserve() 
			{ 
				productId = productData.productId,
				currency = LineManager.currency,
				location = LineManager.country,
				remoteip = Network.player.ipAddress,
				appStoreCode = "GOOGLE",
				cpId = "CHASER_GG",
				price = price.ToString()
				},
			OnComplete = callback
		}.MakeParam( API_PURCHASE_RESERVE, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqPurchaseReserve, ResPurchaseReserve > cmd, AsyncHttpCommand< ReqPurchaseReserve, ResPurchaseReserve >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_PURCHASE_RESERVE, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			WPPurchaseRuby.Request( new ProductItemData( cmd.req.productId, 1 ),cmd.req.price, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}

}
