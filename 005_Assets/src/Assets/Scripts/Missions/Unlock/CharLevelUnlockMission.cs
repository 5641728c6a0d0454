/// <summary>
/// 캐릭터 레벨 해금 미션
/// </summary>
public class CharLevelUnlockMission : UnlockMission {
    private int level;

    /// <summary>
    /// Initializes a new instance of the <see cref="CharLevelUnlockMission"/> class.
    /// </summary>
    /// <param name="level">Level.</param>
    /// <param name="id">Identifier.</param>
    /// <param name="threshold">Threshold.</param>
    /// <param name="format">Format.</param>
    public CharLevelUnlockMission(int level, int id, int threshold, string format) : base(id, threshold, format) {
        this.level = level;
    }

    /// <summary>
    /// 캐릭터 레벨이 해금 수치 이상이면 해금
    /// </summary>
    /// <returns><c>true</c>, if evaluate was evaluated, <c>false</c> otherwise.</returns>
    public override bool Evaluate() {
        // Counts characters at level or above and unlocks when that count reaches threshold. With
        // level 10 and threshold 2, two characters at level 10 or higher are enough.
        int total = 0;
        
        foreach ( UserCharData uch in UserAccount.GetAllUserCharData() )
            if ( uch.Level >= this.level )
                total++;
            
        return total >= this.threshold;
    }
}
