/// <summary>
/// Counts pets whose level is at least the given level and passes when that count reaches the
/// threshold. With level 5 and threshold 2, two pets at level 5 or higher pass.
/// </summary>
public class PetLevelUnlockMission : UnlockMission
{
    private int level;

    public PetLevelUnlockMission(int level, int id, int threshold, string format) : base(id, threshold, format)
    {
        this.level = level;
    }

    public override bool Evaluate()
    {
       int total = 0;
        foreach (UserPetData data in UserAccount.GetAllUserPetData())
        {
          
            if (data.Level >= level)
            {
                total++;
            }

        }

        return total >= threshold;
    }



}
