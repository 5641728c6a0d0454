/// <summary>
/// FreePassMission 클래스는 무료 해금 미션 클래스입니다.
/// </summary>
public class FreePassMission : Mission {
    /// <summary>
    /// Initializes a new instance of the <see cref="FreePassMission"/> class.
    /// </summary>
    public FreePassMission() : base(new MissionInfo(0, null, 0, true)) {
      
    }

    /// <summary>
    /// Instances of this class.
    /// </summary>
    public static readonly FreePassMission Instance = new FreePassMission();

    /// <summary>
    /// Evaluate this instance.
    /// </summary>
    public bool Evaluate() {
        // Always passes. MissionManager's indexer hands out this shared instance for unknown ids.
        return true;
    }

    /// <summary>
    /// Gets the count impl.
    /// </summary>
    /// <returns>The count impl.</returns>
    protected override int GetCountImpl() {
        // The count is fixed at 0 and SetCount ignores values, so progress never changes.
        return 0;
    }

    /// <summary>
    /// Sets the count.
    /// </summary>
    /// <param name="val">Value.</param>
    public override void SetCount(int val) {
    }

    /// <summary>
    /// Raises the complete event.
    /// </summary>
    protected override void OnComplete() {
    }
}
