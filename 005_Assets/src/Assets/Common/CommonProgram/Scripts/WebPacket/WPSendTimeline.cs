/*
 * Posts a templated timeline entry for a new level or best score and checks the reply.
 * RequestNextLevel and RequestBestScore put a template id and the number into a fresh
 * ReqSendTimeline. Request then overwrites the title, main and sub texts with MessagePool lookups.
 * It wraps the object in a string command for API_SEND_TIMELINE built through MakeParam and
 * AES128. PreCheck stops on a null result and, on an error, passes the same request object back to
 * Request.
 */
using System.Collections.Generic;
using DaldaRo;

/// WPSendTimeline送信する。
public class ReqSendTimeline : ReqBase
{
	public int obj;	 // テキストメッセージ内に入る値（レベル、スコア）

	public string toChannel = "YOUR_CHANNEL_ID"; //要素：送信先チャンネル
	public string eventType = "YOUR_EVENT_TYPE";	//要素：イベントタイプ
	/// <summary>
	/// Defaults to the name of the ANDROID member of DeviceType; nothing here changes it.
	/// </summary>
	public string device = DeviceType.ANDROID.ToString();	//要素：OS Android:  "ANDROID", IOS: "IOS"
	public string region = LineManager.language;	//要素：言語
	public string templateId = string.Empty;	//要素：テンプレートID
	/// <summary>
	/// These three text values are placeholders; Request replaces all of them before each send.
	/// </summary>
	public string titleText = "titleText";	//要素：テキスト
	public string mainText = "mainText";	//要素：テキスト
	public string subText = "subText";	//要素：テキスト
	public string thumbnailHeight = "180";	//要素：テキスト
	public string thumbnailWidth = "180";	//要素：テキスト
	public string thumbnailUrl = "http://images.example/timeline/ios_200_no_frame.png";	//要素：テキスト
}

/// WPSendTimelineのレスポンスクラス
public class ResSendTimeline : ResBase
{
	public string timestamp;	// タイムスタンプ（ms)
	public string messageId;	// メッセージ識別子
	public List<string> failed;	// 要素：送信に失敗したユーザー情報
	public int version;	// 要素：バージョン番号
}

/// WPSendTimelineのレスポンスクラス
public class WPSendTimeline : WPBase
{
	public WPSendTimeline()
	{
	}

	/// timelineメッセージ送信
	public static void RequestNextLevel( int level, AsyncHttpCommand< ReqSendTimeline, ResSendTimeline >.CompleteHandler callback )
	{
		// Example: level 12 gives obj 12 with the level template id. The two helpers differ only
		// in templateId and the value put into obj.
		Request( new ReqSendTimeline() { templateId = "7000044", obj = level}, callback, null );
	}

	/// WPSendTimelineのリクエスト
	public static void RequestBestScore( int score, AsyncHttpCommand< ReqSendTimeline, ResSendTimeline >.CompleteHandler callback )
	{
		Request( new ReqSendTimeline() { templateId = "7000054", obj = score}, callback, null );
	}

	/// WPSendTimelineのリクエスト
	public static void Request( ReqSendTimeline msg, AsyncHttpCommand< ReqSendTimeline, ResSendTimeline >.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// These assignments run on every call, retries included, so the texts follow the current
		// MessagePool entries.
		msg.titleText = MessagePool.Get( "Timeline title" );
		msg.mainText = MessagePool.Get( "Timeline text1" );
		msg.subText = MessagePool.Get( "Timeline text2" );

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqSendTimeline, ResSendTimeline >()
		{
			req = msg,
			OnComplete = callback
		}.MakeParam( API_SEND_TIMELINE, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqSendTimeline, ResSendTimeline > cmd, AsyncHttpCommand< ReqSendTimeline, ResSendTimeline >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_SEND_TIMELINE, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			WPSendTimeline.Request( cmd.req, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
}
