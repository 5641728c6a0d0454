/*
 * Counts the user's pets at or above minLevel, recomputed from the account on every read, so
 * SetCount and OnComplete keep nothing.
 */
using DaldaRo;

public class PetLevelMission : Mission {
    private int minLevel;

    public PetLevelMission(MissionInfo info, int minLevel) : base(info) {
        this.minLevel = minLevel;
    }

    protected override int GetCountImpl() {
        int count = 0;
        foreach ( UserPetData pet in UserAccount.GetAllUserPetData() )
        {
            // Inclusive: minLevel 5 counts a level-5 pet.
            if ( pet.Level >= minLevel )
                count++;
        }
        return count;
    }

    public override void SetCount(int val) {}

    protected override void OnComplete() {}
}
