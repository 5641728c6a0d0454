/*
 * Builds and sends the HTTP command that accepts a social item, then checks the reply. Request
 * packs the arguments into a request object, targets API_ACCEPT_SOCIAL_ITEM with string request
 * and response bodies, applies AES128 with the packet key, and hands the command to the shared
 * WebPacketController client together with a tag. PreCheck returns false when ResultCheck yields
 * no result, resends on an error result, and returns true otherwise.
 */
using DaldaRo;

public class WPAcceptRequestSocialItem : WPBase
{
	public static void Request( ITEM_ID item, long senderNo, long receiverNo, long messageNo, AsyncHttpCommand<ReqAcceptRequestSocialItem, ResAcceptRequestSocialItem>.CompleteHandler callback, Tag tag = null ){
		if( tag == null ) tag = new Tag();
		
		WebPacketController pack = WebPacketController.Instance;
		AsyncHttpCommand<ReqAcceptRequestSocialItem, ResAcceptRequestSocialItem> cmd = new AsyncHttpCommand<ReqAcceptRequestSocialItem, ResAcceptRequestSocialItem>(){
			req = new ReqAcceptRequestSocialItem(){
				itemId = (int)item,
				sender = senderNo,
				receiver = receiverNo,
				msgNo 		= messageNo,
			},
			OnComplete = callback,
		}.MakeParam(API_ACCEPT_SOCIAL_ITEM, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		 .AES128 (GetPacketKey());
		pack.Client.Excute(cmd, tag);	
	}
	
	public static bool PreCheck( AsyncHttpCommand<ReqAcceptRequestSocialItem, ResAcceptRequestSocialItem> cmd, AsyncHttpCommand<ReqAcceptRequestSocialItem, ResAcceptRequestSocialItem>.CompleteHandler callback ){
		WebResult result = WPBase.ResultCheck( API_ACCEPT_SOCIAL_ITEM, cmd, cmd.res );
		if( result == null ) return false;
		if( result.IsError() ){
			// The resend rebuilds the command from the stored request fields and the same tag, so
			// a retry repeats the same item, parties and message number.
			Request( (ITEM_ID)cmd.req.itemId, cmd.req.sender, cmd.req.receiver, cmd.req.msgNo ,callback, cmd.Tag);
			//중복 보내기 체크 들어가면 false를 리턴한다.
			return false;
		}
		
		return true;
	}		
}
