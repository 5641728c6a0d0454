/// <summary>
/// Request body reporting one finished game: score, experience, per-run counters and item lists.
/// WPGameDataUpdate fills the counters, acquireItemList and characterItemList, and leaves
/// usedItemList null. remoteip, txid, countryCode and acceptLanguage are read from Unity's network
/// player, UserAccount and LineManager by the field initializers, which run as each instance is
/// created, so a request built earlier keeps the values from that time.
/// </summary>
public class ReqGameDataUpdate : ReqBase
{
	public	int		gameId;
	public	string	gameToken;
	public	int		exp					= 0;	// エクスペリエンス数
	public	int		score				= 0;	// ゲームスコアー数
	public	System.Collections.Generic.List<CharItemShortData>	characterItemList;	// ユーザーキャラクター情報
	public	System.Collections.Generic.List<ItemShortData>	usedItemList;		// ユーザ使用アイテム情報
	public	System.Collections.Generic.List<ItemShortData>	acquireItemList;	// 取得アイテム情報
	public	int		checkPointCount		= 0;	// チェックポイント数
	public	int		oneJumpCount		= 0;	// １段ジャンプ数
	public	int		twoJumpCount		= 0;	// ２段ジャンプ数
	public	int		hitCount			= 0;	// クリーチャーにぶつかった回数
	public	int		bonusTimeBoxCount	= 0;	// ボーナスタイムをゲットした数
	public string	remoteip			= UnityEngine.Network.player.ipAddress;
	public string	txid				= UserAccount.txid;
	public string	appId				= "YOUR_APP_ID";
	public string	countryCode			= LineManager.country;
	public string	acceptLanguage		= LineManager.language;
}
