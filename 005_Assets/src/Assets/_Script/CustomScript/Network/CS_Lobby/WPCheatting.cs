/*
 * Sends a free-item grant for a given item id and amount to the cheatting item endpoint, then
 * checks the reply. Request saves its arguments in static fields before building the encrypted
 * command. PreCheck rebuilds a retry from those saved values, not from the command, when the
 * result is an error. It returns false then or when no result exists, and true otherwise.
 */
using DaldaRo;

public class WPCheatting : WPBase
{
	#region ITEM정보 전역에서 저장해 둘것.
	/// <summary>
	/// Static, so with requests overlapping a retry uses whichever Request call ran last.
	/// </summary>
	static private int itemID = 0;
	static private int amountItem = 0;
	#endregion 
	public static void Request( AsyncHttpCommand<ReqCheatting, ResCheatting>.CompleteHandler callback, int _itemId, int _amount, Tag tag = null ){
		if( tag == null ) tag = new Tag();
		itemID = _itemId;
		amountItem = _amount;
		
		WebPacketController pack = WebPacketController.Instance;
		AsyncHttpCommand<ReqCheatting, ResCheatting> cmd = new AsyncHttpCommand<ReqCheatting, ResCheatting>(){
			req = new ReqCheatting(){
				itemId = _itemId,
				amount = _amount,
				freeItem = true,
				secretKey = "",
			},
			
			OnComplete = callback,
		}.MakeParam("/api/item/cheatting", SyncHttpCommand.REQUEST_DATA_TYPE.REQ_TYPE_STRING, SyncHttpCommand.RESPONSE_DATA_TYPE.RES_TYPE_STRING)
		 .AES128 (GetPacketKey());
			pack.Client.Excute(cmd, tag);	
	}
	
	public static bool PreCheck( AsyncHttpCommand<ReqCheatting, ResCheatting> cmd, AsyncHttpCommand<ReqCheatting, ResCheatting>.CompleteHandler callback ){
		WebResult result = WPBase.ResultCheck( "/api/item/cheatting", cmd, cmd.res );
		if( result == null ) return false;
		if( result.IsError() ){
			Request( callback, itemID, amountItem, cmd.Tag);
			//중복 보내기 체크 들어가면 false를 리턴한다.
			return false;
		}
		
		return true;
	}		
}
