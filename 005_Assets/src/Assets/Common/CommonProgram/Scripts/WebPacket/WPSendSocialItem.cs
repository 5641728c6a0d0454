/*
 * Sends a social item to another member and checks the reply. Request fixes the item to the ENERGY
 * code and the sender to UserAccount.memberNo, so the caller supplies only the receiver, and msgNo
 * keeps its default of 0. The command for API_SEND_SOCIAL_ITEM runs on the
 * WebPacketController.Instance client. PreCheck stops on a null result or, on an error, calls
 * Request with the stored receiver, so item and sender are read again.
 */
using System.Collections.Generic;
using DaldaRo;

/// WPSendSocialItem送信する。
public class ReqSendSocialItem : ReqBase
{
	public int itemId;	// アイテム情報
	public long sender;	// 送信者
	public long receiver;	// 受領者
	public long msgNo;	// メッセージ番号
}

/// WPSendSocialItemのレスポンスクラス
public class ResSendSocialItem : ResBase
{
	public List<UserItem> itemList; // 購入したugoメニューアイテム、スロットキー、などの配列
	public int level;
	public int itemId;
	public int amount;
	public int slotId;
	public int exp;
	public bool freeItem;
	public bool wearItem;
}

/// WPSendSocialItemのレスポンスクラス
public class WPSendSocialItem : WPBase
{
	public WPSendSocialItem()
	{
	}

	/// WPSendSocialItemのリクエスト
	public static void Request( long receiverNo, AsyncHttpCommand< ReqSendSocialItem, ResSendSocialItem >.CompleteHandler callback, Tag tag = null )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqSendSocialItem, ResSendSocialItem >()
		{
			req = new ReqSendSocialItem() 
			{ 
				itemId = ITEM_ID_Method.Code( ITEM_ID.ENERGY ),
				sender = UserAccount.memberNo,
				receiver = receiverNo
			},
			OnComplete = callback
		}.MakeParam( API_SEND_SOCIAL_ITEM, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqSendSocialItem, ResSendSocialItem > cmd, AsyncHttpCommand< ReqSendSocialItem, ResSendSocialItem >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_SEND_SOCIAL_ITEM, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			// Only the receiver is carried over; the retry rebuilds itemId and sender, and msgNo
			// is again 0.
			WPSendSocialItem.Request( cmd.req.receiver, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
}
