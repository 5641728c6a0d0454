/*
 * Sends a request with no body for API_RECEIVE_REQUEST_ACCEPTED_SOCIAL_ITEM and checks the reply.
 * Neither the request nor the response class adds fields, so only what ReqBase and ResBase carry
 * travels. Request builds the string command through MakeParam and AES128 with an empty request
 * object. PreCheck stops on a null result or, on an error, sends the same request again with the
 * stored callback and tag.
 */
using DaldaRo;

/// WPReceiveRequestAcceptedSocialItem送信する。
public class ReqReceiveRequestAcceptedSocialItem : ReqBase
{
}

/// WPReceiveRequestAcceptedSocialItemのレスポンスクラス
public class ResReceiveRequestAcceptedSocialItem : ResBase
{
}

/// WPReceiveRequestAcceptedSocialItemのレスポンスクラス
public class WPReceiveRequestAcceptedSocialItem : WPBase
{
	public WPReceiveRequestAcceptedSocialItem()
	{
	}

	/// WPReceiveRequestAcceptedSocialItemのリクエスト
	public static void Request( AsyncHttpCommand< ReqReceiveRequestAcceptedSocialItem, ResReceiveRequestAcceptedSocialItem >.CompleteHandler callback, Tag tag )
	{
		// This overload has no default for tag, so callers pass null explicitly and a new Tag is
		// made here.
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqReceiveRequestAcceptedSocialItem, ResReceiveRequestAcceptedSocialItem >()
		{
			req = new ReqReceiveRequestAcceptedSocialItem() {},
			OnComplete = callback
		}.MakeParam( API_RECEIVE_REQUEST_ACCEPTED_SOCIAL_ITEM, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqReceiveRequestAcceptedSocialItem, ResReceiveRequestAcceptedSocialItem > cmd, AsyncHttpCommand< ReqReceiveRequestAcceptedSocialItem, ResReceiveRequestAcceptedSocialItem >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_RECEIVE_REQUEST_ACCEPTED_SOCIAL_ITEM, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			WPReceiveRequestAcceptedSocialItem.Request( callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}

}
