/*
 * Sends the boast-friend request and checks its reply. Request builds an empty request for
 * API_BOAST_FRIEND, encrypts it with AES128 and the packet key, and executes it on the shared
 * client. PreCheck returns false when there is no result, resends with the same callback and tag
 * on an error result, and returns true when the result is clean.
 */
using DaldaRo;

public class WPBoastFriend : WPBase
{
	public static void Request( AsyncHttpCommand<ReqBoastFriend, ResBoastFriend>.CompleteHandler callback, Tag tag = null ){
		if( tag == null ) tag = new Tag();
		
		WebPacketController pack = WebPacketController.Instance;
		AsyncHttpCommand<ReqBoastFriend, ResBoastFriend> cmd = new AsyncHttpCommand<ReqBoastFriend, ResBoastFriend>(){
			req = new ReqBoastFriend(),
			OnComplete = callback,
		}.MakeParam(API_BOAST_FRIEND, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		 .AES128 (GetPacketKey());
		pack.Client.Excute(cmd, tag);	
	}
	
	public static bool PreCheck( AsyncHttpCommand<ReqBoastFriend, ResBoastFriend> cmd, AsyncHttpCommand<ReqBoastFriend, ResBoastFriend>.CompleteHandler callback ){
		WebResult result = WPBase.ResultCheck( API_BOAST_FRIEND, cmd, cmd.res );
		if( result == null ) return false;
		if( result.IsError() ){
			Request( callback, cmd.Tag);
			//중복 보내기 체크 들어가면 false를 리턴한다.
			return false;
		}
		
		return true;
	}		
}
