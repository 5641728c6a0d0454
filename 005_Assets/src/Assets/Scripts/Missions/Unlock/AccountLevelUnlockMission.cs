/// <summary>
/// 계정 레벨 해금 미션
/// </summary>
public class AccountLevelUnlockMission : UnlockMission {
    /// <summary>
    /// Initializes a new instance of the <see cref="AccountLevelUnlockMission"/> class.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="threshold">Threshold.</param>
    /// <param name="format">Format.</param>
    public AccountLevelUnlockMission(int id, int threshold, string format) : base(id, threshold, format) {
    }

    /// <summary>
    /// 계정 레벨이 해금 수치 이상이면 해금
    /// </summary>
    /// <returns><c>true</c>, if evaluate was evaluated, <c>false</c> otherwise.</returns>
    public override bool Evaluate() {
        // Unlocks once the account level reaches threshold. With threshold 5, level 5 already
        // unlocks.
        return UserAccount.Level >= this.threshold;
    }
}
