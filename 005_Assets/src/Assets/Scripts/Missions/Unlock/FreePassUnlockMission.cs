using System;/// <summary>
/// 무료 해금 미션 클래스
/// </summary>
public class FreePassUnlockMission : UnlockMission {
    /// <summary>
    /// Initializes a new instance of the <see cref="FreePassUnlockMission"/> class.
    /// </summary>
    public FreePassUnlockMission() : base(0, 0, string.Empty) {
    }

    /// <summary>
    /// Shared instance with id and threshold 0; Evaluate ignores both and always unlocks.
    /// </summary>
    public static readonly FreePassUnlockMission Instance = new FreePassUnlockMission();

    /// <summary>
    /// Evaluate this instance.
    /// </summary>
    /// <returns><c>true</c>, if evaluate was evaluated, <c>false</c> otherwise.</returns>
    public override bool Evaluate() {
        return true;
    }
}
