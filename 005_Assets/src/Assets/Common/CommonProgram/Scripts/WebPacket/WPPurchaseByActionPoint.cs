/*
 * Builds and sends an item purchase paid with action points, then checks the reply. The count
 * overload fills a list of default items and forwards it to the list overload. That overload wraps
 * a copy of the list in a string command for API_PURCHASE_WITH_POINT, set up through MakeParam and
 * AES128 with GetPacketKey, and runs it on the WebPacketController.Instance client. PreCheck stops
 * on a null result, resends the same items on an error, and otherwise returns true.
 */
using System.Collections.Generic;
using DaldaRo;

/// レスポンスクラス
public class WPPurchaseByActionPoint : WPBase
{
	public WPPurchaseByActionPoint()
	{
	}

	/// WPPurchaseByActionPointのリクエスト (カウント指定)
	public static void Request( int count, AsyncHttpCommand< ReqPurchaseByActionPoint, ResPurchaseByActionPoint >.CompleteHandler callback, Tag tag )
	{
		var productId = new List<PurchaseItemRequestBean>();
		// Example: count 3 gives three default-built items, while zero or a negative count gives
		// an empty list.
		for ( int i = 0; i < count; i++ ) {
			productId.Add( new PurchaseItemRequestBean() );
		}

		Request( productId, callback, tag );
	}
	
	/// WPPurchaseByActionPointのリクエスト (productId指定)
	public static void Request( List<PurchaseItemRequestBean> list, AsyncHttpCommand<ReqPurchaseByActionPoint, ResPurchaseByActionPoint>.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		// The list is copied, so later edits to the caller's list do not reach the request; a null
		// list throws an ArgumentNullException here.
		var cmd = new AsyncHttpCommand< ReqPurchaseByActionPoint, ResPurchaseByActionPoint >()
		{
			req = new ReqPurchaseByActionPoint() {productList = new List<PurchaseItemRequestBean>( list )},
			OnComplete = callback
		}.MakeParam( API_PURCHASE_WITH_POINT, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqPurchaseByActionPoint, ResPurchaseByActionPoint > cmd, AsyncHttpCommand< ReqPurchaseByActionPoint, ResPurchaseByActionPoint >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_PURCHASE_WITH_POINT, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			WPPurchaseByActionPoint.Request( cmd.req.productList, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}

}
