/// <summary>
/// Fills the weekly ranking result popup from a ResWeeklyRanking and queues it. Coin and
/// active-point rewards are picked out of rewardItem, showing 0 when absent; if one appears more
/// than once, the last one counts. They are formatted with thousands separators. A cloned copy of
/// the player's ranking gets the week's best score and rank before filling the cell. Friend points
/// are five per friend beaten, e.g. 3 friends give 15 P.
/// </summary>
public class WeeklyRankingPopup : PopupBehaviour
{
    public UserRankingCell rank;

    public UISysFontLabel friendSurpassCount;        // "n명 이긴 친구 수"
    public UISysFontLabel friendPoint;               // "n * 5 = x P"

    public UISysFontLabel rankCoinBonus;             // "x 위의 보너스 코인"
    public UISysFontLabel rankFriendPoint;           // "x 위의 보너스 포인트"



    public void EnqueuePanel(ResWeeklyRanking res)
    {        
        string coin = "0";
        string point = "0";
        if (res.rewardItem != null)
        {
            foreach (UserItem item in res.rewardItem)
            {
                if (item.itemId == ITEM_ID.GAME_MONEY)
                {
                    coin = item.amount.ToString("N0");
                }
                else if (item.itemId == ITEM_ID.ACTIVE_POINT)
                {
                    point = item.amount.ToString("N0");
                }
            }
        }
        rankCoinBonus.text = coin + " " + MessagePool.Get("Coin");
        rankFriendPoint.text = point + " P"; 

        // 주간 랭킹
        RankingData rankingData = UserAccount.GetMyRanking().Clone();

        // 주간 최고 점수와  주간 순위로 갱신
        rankingData.maxPoint = res.bestScore;
        rankingData.rank = res.ranking;

        rank.SetCell(rankingData, null);

        // 이긴 친구수
        friendSurpassCount.text = MessagePool.Get("Person count", res.winFriendCount);
        friendPoint.text = (res.winFriendCount * 5) + " P";

        EnqueuePanel();
    }
}
