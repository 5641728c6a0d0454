/*
 * Sends the active-point query and checks its reply. Request builds a request that carries the
 * local IP, targets API_ACTIVE_POINT_INFO, encrypts it with AES128 and the packet key, and runs it
 * on the shared client with a tag. PreCheck returns false when there is no result or on an error,
 * in which case it first resends with the same callback and tag. Otherwise it returns true.
 */
using DaldaRo;

public class WPActivePointInfo : WPBase
{
	public static void Request( AsyncHttpCommand<ReqActivePointInfo, ResActivePointInfo>.CompleteHandler callback, Tag tag = null ){
		if( tag == null ) tag = new Tag();
		
		WebPacketController pack = WebPacketController.Instance;
		AsyncHttpCommand<ReqActivePointInfo, ResActivePointInfo> cmd = new AsyncHttpCommand<ReqActivePointInfo, ResActivePointInfo>(){
			req = new ReqActivePointInfo(),
			OnComplete = callback,
		}.MakeParam(API_ACTIVE_POINT_INFO, SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		 .AES128 (GetPacketKey());
		pack.Client.Excute(cmd, tag);	
	}
	
	public static bool PreCheck( AsyncHttpCommand<ReqActivePointInfo, ResActivePointInfo> cmd, AsyncHttpCommand<ReqActivePointInfo, ResActivePointInfo>.CompleteHandler callback ){
		WebResult result = WPBase.ResultCheck( API_ACTIVE_POINT_INFO, cmd, cmd.res );
		if( result == null ) return false;
		if( result.IsError() ){
			Request( callback, cmd.Tag);
			//중복 보내기 체크 들어가면 false를 리턴한다.
			return false;
		}
		
		return true;
	}		
}
