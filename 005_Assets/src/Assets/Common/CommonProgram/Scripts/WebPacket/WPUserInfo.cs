using DaldaRo;

/// WPUserInfoのレスポンスクラス　レシーブにのみ使われている
public class UserInfo
{
	/// プロフィール
	public string message;	// ユーザーメッセージ
	public string mid;	// LINE会員番号
	
	/// <summary>
	/// Held as long, unlike the int counters below.
	/// </summary>
	public long memberNo;	// ユーザー番号
	
	/// 経験値
	public int level; // プレイヤーレベル
	/// <summary>
	/// Dates and times in this class are kept as the strings received, and this class does no
	/// parsing of them.
	/// </summary>
	public string lifeSupplyDate;	// 要素：フリーエナジー使用後次に受け取る時間
	public int continuousPresent;	//要素：累積ログイン日数
	public string loginDate;	// 要素：ログイン年月日
	public string lineMsgReceive;	// ラインデフォルトメッセージ受信設定
	public string countryCode;	// countryCode
	/// <summary>
	/// osType and loginType must match the enum names or values the server sends.
	/// </summary>
	public OsType osType;	// osType IOS, ANDROID
	public LoginType loginType;	// 要素：ログイン情報
	public string regDate;	// regDate クライアントは、この値を使用しない
	public int exp;	// 経験値値
	public int playCount;	// 累積ゲーム回数
	public int weekBestScore;	// 週の最大獲得スコア
	public int bestScore;	// 単一ゲームで獲得の最大スコア
	/// <summary>
	/// A long, so this running total can exceed the int range used by the other counters.
	/// </summary>
	public long accumulateCoinCount;	// 要素：過去獲得の総合
	public int bestComboCount;	// 単一ゲームで得た獲得コンボ最大数 
	public string manageMsgDate;	// 公式メッセージ送信時間
	public bool firstLogin;	// 初回ログインの有無
	public string sessionKey;	// セッションキー
	public string lotteryDate;	// 一日一回投函日
	public bool jackpotExposureFlag;	// ジャックポット広告露出許可済ユーザーの定義情報
	public string weekBestScoreDate;	// 週間最高スコア記録更新した場合の最後の日付、クライアントは、この値を使用しない
	public string bestScoreDate;	// 記録更新した場合の最後の日付、クライアントは、この値を使用しない
	public string expDate;	// 経験値情報更新の最終日付、クライアントは、この値を使用しない
	public string gameToken;	// 要素：ゲーム情報送信
}
