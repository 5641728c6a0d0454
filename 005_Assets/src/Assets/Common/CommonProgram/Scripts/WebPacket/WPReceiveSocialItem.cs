/*
 * Claims a social item sent by another member, named by sender and message number, and checks the
 * reply. ReqReceiveSocialItem fixes the item id to the ENERGY code and the receiver to
 * UserAccount.memberNo when it is constructed. Request only adds sender, msgNo and the resend
 * flag. PreCheck stops on a null result and, on an error, rebuilds the request from the stored
 * sender, message number and flag.
 */
using System.Collections.Generic;
using DaldaRo;
using UnityEngine;

/// WPReceiveSocialItem送信する。
public class ReqReceiveSocialItem : ReqBase
{
	public int itemId = ITEM_ID_Method.Code( ITEM_ID.ENERGY );	// アイテム情報
	public long sender;	// 送信者
	/// <summary>
	/// Holds UserAccount.memberNo as it is at construction time, including for a request rebuilt by
	/// a retry.
	/// </summary>
	public long receiver = UserAccount.memberNo;	// 受領者
	public long msgNo;	// メッセージ番号
	public bool represent; // 再送信フラグ
	public string remoteip = Network.player.ipAddress; // 要素：ユーザーIP情報
	
}

/// WPReceiveSocialItemのレスポンスクラス
public class ResReceiveSocialItem : ResBase
{
	public List<UserItem> itemList; // 購入したugoメニューアイテム、スロットキー、などの配列
}

/// WPReceiveSocialItemのレスポンスクラス
public class WPReceiveSocialItem : WPBase
{
	public WPReceiveSocialItem()
	{
	}

	/// WPReceiveSocialItemのリクエスト
	public static void Request( long senderNo, long messageNo, bool resend, AsyncHttpCommand< ReqReceiveSocialItem, ResReceiveSocialItem >.CompleteHandler callback, Tag tag = null )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqReceiveSocialItem, ResReceiveSocialItem >()
		{
			req = new ReqReceiveSocialItem() 
			{ 
				sender = senderNo,
				msgNo = messageNo,
				represent = resend
			},
			OnComplete = callback
		}.MakeParam( API_RECEIVE_SOCIAL_ITEM, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqReceiveSocialItem, ResReceiveSocialItem > cmd, AsyncHttpCommand< ReqReceiveSocialItem, ResReceiveSocialItem >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_RECEIVE_SOCIAL_ITEM, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			// represent is passed back as resend, so a retry keeps the original flag rather than
			// marking itself as a resend.
			WPReceiveSocialItem.Request( cmd.req.sender, cmd.req.msgNo, cmd.req.represent, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
	
	
}
