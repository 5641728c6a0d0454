/// <summary>
/// Gacha run request; gameId defaults to 1, and WPGachaRun sets only slotType, so the other fields
/// keep their type defaults.
/// </summary>
public class ReqGachaRun : ReqBase
{
	public int					gameId				= 1;
	public SlotMachineType		secondarySlotType;	// セカンダリータイプ
	public long					slotKey;			// スロットキー
	public SlotMachineType		slotType;			// スロットマシンタイプ
	public SlotMachineResultType	resultType;			// スロットマシン結果タイプ
}
