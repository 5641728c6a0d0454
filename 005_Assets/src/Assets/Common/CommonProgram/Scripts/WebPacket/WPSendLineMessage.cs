/*
 * Sends a templated message request and checks the reply. ReqSendLineMessage owns a
 * LineMessageContent whose four parameter objects are created by field initializers, so callers
 * can write into them at once; the four-argument constructor does exactly that. RequestNextLevel
 * and RequestBestScore set only the template id and forward to Request. Request places the given
 * request object in a string command for API_SEND_LINE_MESSAGE, built through MakeParam and
 * AES128. PreCheck stops on a null result and, on an error, resends the same request object.
 */
using System.Collections.Generic;
using DaldaRo;

/// WPSendLineMessage送信する。
public class ReqSendLineMessage : ReqBase
{
	
	public ReqSendLineMessage()
	{
	}
	
	/// <summary>
	/// Field initializers run before this body, so content and its parameter objects already exist
	/// here; null arguments are stored as they are.
	/// </summary>
	public ReqSendLineMessage( string text, string subText, string altText, string link )
	{
		content.textParams.text = text;
		content.subTextParams.subtext = subText;
		content.altTextParams.alttext = altText;
		content.linkTextParams.lt_p = link;
	}
	
	public string eventType;  //要素：送信タイプ
	public List<string> to;	// 送信先
	public string toChannel; // ライン APP　チャンネル番号

	/// <summary>
	/// Created for each request object, so two request objects never share one content instance.
	/// </summary>
	public LineMessageContent content = new LineMessageContent();
}

/// <summary>
/// Groups the template id with one object per text slot, each of which wraps a single string.
/// </summary>
public class LineMessageContent
{
	public string templateId;	// テンプレートID
	public LineTextParameter textParams = new LineTextParameter();
	public LineSubTextParameter subTextParams = new LineSubTextParameter();
	public LineAltTextParameter altTextParams = new LineAltTextParameter();
	public LineLinkTextParameter linkTextParams = new LineLinkTextParameter();
}
/// 各遷移先のメッセージ定型文　
public class LineTextParameter
{
	public string text;	// テキスト
	
}
public class LineSubTextParameter
{
	public string subtext;	//テキスト二次テキスト列
	
}
public class LineAltTextParameter
{
	public string alttext;	//テキスト第三テキスト列
	
}

public class LineLinkTextParameter
{
	public string lt_p;	//テキスト　リンク情報
}

/// WPSendLineMessageのレスポンスクラス
public class ResSendLineMessage : ResBase
{
	public long memberNo;
	public string mid;
	
	public string lastSendLineMessageDate;	// 最後に送ったライン日時
	public bool firstSendLineMessageToday;	// 今日メッセージ第一送信かどうか
	
	public int continuousPresent;	// 連続送信の日数
	public bool weekFirstSendLineMessage;	//週間の第1メッセージ
	
	public bool jackpotExposureFlag;	// ジャックポットは露出するかどうか
	public bool lineMessageReceive;	// メッセージ受信設定
	public string lastFreeItemTime;	// フリーアイテムを最後に受け取った時間
	public UserCooltimeItemResponse[] userCooltimeItemList;	// ユーザー・クールダウンアイテムリスト 配列　//クールダウンアイテムのユーザーの詳細情報 
	public string serverCurrentTime;	// サーバーの現在時刻
}

/// WPSendLineMessageのレスポンスクラス
public class WPSendLineMessage : WPBase
{
	public WPSendLineMessage()
	{
	}

	/// WPSendLineMessageのリクエスト
	public static void RequestNextLevel( int level, AsyncHttpCommand< ReqSendLineMessage, ResSendLineMessage >.CompleteHandler callback )
	{
		// This nested initializer sets templateId on the content object made by the field
		// initializer instead of replacing it. The text parameter objects stay in place, with
		// their strings left null.
		Request( new ReqSendLineMessage() { content = { templateId = "7000044" } }, callback, null );
	}

	/// WPSendLineMessageのリクエスト
	public static void RequestBestScore( int score, AsyncHttpCommand< ReqSendLineMessage, ResSendLineMessage >.CompleteHandler callback )
	{
		Request( new ReqSendLineMessage() { content = { templateId = "7000054" } }, callback, null );
	}

	/// WPSendLineMessageのリクエスト
	public static void Request( ReqSendLineMessage msg, AsyncHttpCommand< ReqSendLineMessage, ResSendLineMessage >.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqSendLineMessage, ResSendLineMessage >()
		{
			req = msg,
			OnComplete = callback
		}.MakeParam( API_SEND_LINE_MESSAGE, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqSendLineMessage, ResSendLineMessage > cmd, AsyncHttpCommand< ReqSendLineMessage, ResSendLineMessage >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_SEND_LINE_MESSAGE, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			// The same request object is passed back, so the retry sends identical template and
			// texts.
			WPSendLineMessage.Request( cmd.req, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
}
