/// <summary>
/// Passes once UserAccount's best score is at least the threshold, read fresh on each Evaluate
/// call.
/// </summary>
public class MaxScoreUnlockMission : UnlockMission
{
    public MaxScoreUnlockMission(int id, int threshold, string format) : base(id, threshold, format)
    {
       
    }

    public override bool Evaluate()
    {
        return UserAccount.BestScore >= threshold;
    }

}
