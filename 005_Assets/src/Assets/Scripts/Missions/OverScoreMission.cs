using DaldaRo;

/// <summary>
/// OverScore 미션 클래스
/// </summary>
public class OverScoreMission : Mission {
    public readonly MissionCountType countType;
    public readonly ITEM_ID_CHAR charType;
    public readonly MissionFreq freq;

    // 생성자
    public OverScoreMission(MissionInfo info, MissionCountType countType, ITEM_ID_CHAR charType, MissionFreq freq) : base(info) {
        this.countType = countType;
        this.charType = charType;
        this.freq = freq;
    }

    /// <summary>
    /// 카운터 획득
    /// </summary>
    /// <returns>The count impl.</returns>
    protected override int GetCountImpl() {
        // Reads by countType alone, while SetCount and OnComplete also pass charType.
        return (int)GetCounter(freq).Get(countType);
    }

    /// <summary>
    /// 카운터 기록
    /// </summary>
    /// <param name="val">Value.</param>
    public override void SetCount(int val) {
        GetCounter(freq).Set(countType, charType, (float)val);
    }

    /// <summary>
    /// OnComplete
    /// </summary>
    protected override void OnComplete() {
        // Completion resets the counter for this freq to zero, so counting starts over.
        GetCounter(freq).Set(countType, charType, 0.0f);
    }
}
