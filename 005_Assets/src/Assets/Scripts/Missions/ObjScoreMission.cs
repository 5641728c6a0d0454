using DaldaRo;

/// <summary>
/// 오브젝트 별 통계 정보를 기반으로 하는 미션 클래스
/// </summary>
public class ObjScoreMission : Mission {
    // 미션이 체크하는 타입
    private readonly BaseObject.Obj_Type objType;

    // 집계 주기
    private readonly MissionFreq freq;

    // 캐릭터 타입
    private readonly ITEM_ID_CHAR charType;

    // 생성자
   public ObjScoreMission(MissionInfo info, BaseObject.Obj_Type objType, ITEM_ID_CHAR charType, MissionFreq freq) : base(info) {
        this.objType = objType;
        this.freq = freq;
        this.charType = charType;
    }

   /// <summary>
   /// 현재 카운트
   /// </summary>
   /// <returns>The count impl.</returns>
   protected override int GetCountImpl() {
        // Reads by object type alone, while SetCount and OnComplete write under charType as well.
        return (int)GetCounter(freq)[objType];
    }

    /// <summary>
    /// 카운트 저장
    /// </summary>
    /// <param name="val">Value.</param>
    public override void SetCount(int val) {
        GetCounter(freq).Set(objType, charType, (float)val);
    }

    /// <summary>
    /// OnComplete
    /// </summary>
    protected override void OnComplete() {
        // Completion sets the counter back to zero, so the next goal counts from scratch even for
        // Lifetime.
        GetCounter(freq).Set(objType, charType, 0.0f);
    }
}
