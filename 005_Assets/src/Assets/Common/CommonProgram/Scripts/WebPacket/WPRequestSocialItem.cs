/*
 * Asks another member for a social item and checks the reply. Request converts the ITEM_ID with
 * ITEM_ID_Method.Code and stores it with the message and receiver numbers. The sender defaults to
 * UserAccount.memberNo when ReqRequestSocialItem is created. The command for
 * API_REQUEST_SOCIAL_ITEM is built through MakeParam and AES128. PreCheck stops on a null result
 * and resends on an error. Otherwise it returns true, so level, item, amount, slot and experience
 * values can be read.
 */
using DaldaRo;

/// WPRequestSocialItem送信する。
public class ReqRequestSocialItem : ReqBase
{
	
	public long sender = UserAccount.memberNo;
	public int itemId;	// アイテム情報
	public long receiver;	// 受領者
	public long msgNo;	// メッセージ番号
}

/// WPRequestSocialItemのレスポンスクラス
public class ResRequestSocialItem : ResBase
{
	// required
	public int level; /// プレイヤーレベル
	public int itemId; /// アイテム番号
	public int amount; /// アイテム数
	public int slotId;  /// スロット番号
	public int exp; /// 経験値値
	public bool freeItem;
	
	
	// option
	public bool wearItem;	// wearItem
}

/// WPRequestSocialItemのレスポンスクラス
public class WPRequestSocialItem : WPBase
{
	public WPRequestSocialItem()
	{
	}

	/// WPRequestSocialItemのリクエスト
	public static void Request( ITEM_ID item, long messageNo, long receiverNo, AsyncHttpCommand< ReqRequestSocialItem, ResRequestSocialItem >.CompleteHandler callback, Tag tag )
	{
		if ( tag == null ) tag = new Tag();

		// コネクションマネージャを使って通信を送る
		var connection_manager = WebPacketController.Instance;

		var cmd = new AsyncHttpCommand< ReqRequestSocialItem, ResRequestSocialItem >()
		{
			req = new ReqRequestSocialItem() 
			{ 
				itemId = ITEM_ID_Method.Code( item ),
				msgNo = messageNo,
				receiver = receiverNo
			},
			OnComplete = callback
		}.MakeParam( API_REQUEST_SOCIAL_ITEM, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING ).AES128( GetPacketKey() );

		connection_manager.Client.Excute( cmd, tag );
	}

	/// レスポンスが正しいか検査する関数
	public static bool PreCheck( AsyncHttpCommand< ReqRequestSocialItem, ResRequestSocialItem > cmd, AsyncHttpCommand< ReqRequestSocialItem, ResRequestSocialItem >.CompleteHandler callback )
	{
		// 通信エラーならNULLが返ってくる
		WebResult w = ResultCheck( API_REQUEST_SOCIAL_ITEM, cmd, cmd.res );
		if ( w == null ) return false; // ここで処理はおわり

		// リトライ処理
		if ( w.IsError() ) {
			// The stored int code is cast back to ITEM_ID to reuse Request, which runs it through
			// ITEM_ID_Method.Code again.
			WPRequestSocialItem.Request( (ITEM_ID)cmd.req.itemId, cmd.req.msgNo, cmd.req.receiver, callback, cmd.Tag );
			return false; // 処理を終わる
		}

		return true;
	}
}
