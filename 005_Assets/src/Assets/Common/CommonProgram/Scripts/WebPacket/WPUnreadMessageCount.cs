using DaldaRo;
using UnityEngine; // NetworkのIP取得で使っているので消さないでください。

/// WPUnreadMessageCountのリクエストクラス
public class ReqUnreadMessageCount: ReqBase
{
	/// <summary>
	/// The IP is read when the object is built. Each request and each retry gets a new object, so
	/// each reads the current address.
	/// </summary>
	public string remoteip = Network.player.ipAddress;   //要素：ユーザーIP情報
}

/// WPUnreadMessageCountのレスポンスクラス
public class ResUnreadMessageCount : ResBase
{
	public int unReadMessageCount;	//要素：未確認のメッセージの数
}

/// WPUnreadMessageCountのレスポンスクラス
public class WPUnreadMessageCount : WPBase
{
	public WPUnreadMessageCount()
	{
	}

	/// WPUnreadMessageCountのリクエスト
	public static void Request( AsyncHttpCommand< ReqUnreadMessageCount, ResUnreadMessageCount >.CompleteHandler callback, Tag tag = null )
	{
		// A null tag is replaced, so the retry in PreCheck always has one.
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqUnreadMessageCount, ResUnreadMessageCount >()
		{
			req = new ReqUnreadMessageCount(),
			OnComplete = callback
		}.MakeParam( API_MESSAGE_COUNT, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqUnreadMessageCount, ResUnreadMessageCount > cmd, AsyncHttpCommand< ReqUnreadMessageCount, ResUnreadMessageCount >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_MESSAGE_COUNT, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			// The request holds no caller data, so the retry is rebuilt from just the callback and
			// the tag. Each error reply issues one more request.
			WPUnreadMessageCount.Request( callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
}
