/*
 * Asks the server to hand over the items tied to one message number and checks the reply. Request
 * puts only msgNo into ReqReceiveItemMessage, whose IP, channel, partner, country and coin fields
 * come from field initializers read when the object is built. The command for
 * API_RECEIVE_ITEM_MESSAGE runs on the WebPacketController.Instance client. PreCheck stops on a
 * null result and resends the same message number on an error. Otherwise it returns true, so
 * itemList and prizeList can be read.
 */
using System.Collections.Generic;
using DaldaRo;
using UnityEngine;

/// WPReceiveItemMessageのリクエストクラス
public class ReqReceiveItemMessage : ReqBase
{
	public long msgNo;	// メッセージ番号:クエストやレアで獲得したアイテムの受け取りを知らせる通知番号
	/// <summary>
	/// Read once when the request object is created, so a retry picks up the value current at that
	/// moment.
	/// </summary>
	public string remoteip = Network.player.ipAddress;   //要素：ユーザーIP情報
	public string chnl="LG";  //要素：プラット・フォームチャンネル定義情報（ＬＧ）
	public string cpid="CHASER_GG"; 	//要素：パートナーID情報
	public string location=LineManager.country;	//要素：LINE対象国コード
	public string cointtype="Q3"; //要素：決済通貨
}

/// WPReceiveItemMessageのレスポンスクラスのレスポンスクラス
public class ResReceiveItemMessage : ResBase
{
	public List<UserItem> itemList; // 要素：クエスト及びレアで獲得した通貨アイテム
	public List<Prize> prizeList; // 要素：クエスト及びレアによって獲得したアイテムのリスト
}

/// WPReceiveItemMessageのレスポンスクラスのレスポンスクラス
public class WPReceiveItemMessage : WPBase
{
	public WPReceiveItemMessage()
	{
	}

	/// WPReceiveItemMessageのリクエスト
	public static void Request( long messageNo, AsyncHttpCommand< ReqReceiveItemMessage, ResReceiveItemMessage >.CompleteHandler callback, Tag tag = null )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqReceiveItemMessage, ResReceiveItemMessage >()
		{
			req = new ReqReceiveItemMessage() {msgNo = messageNo},
			OnComplete = callback
		}.MakeParam( API_RECEIVE_ITEM_MESSAGE, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqReceiveItemMessage, ResReceiveItemMessage > cmd, AsyncHttpCommand< ReqReceiveItemMessage, ResReceiveItemMessage >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_RECEIVE_ITEM_MESSAGE, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			WPReceiveItemMessage.Request( cmd.req.msgNo, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
}
