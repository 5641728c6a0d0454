using UnityEngine;

/// <summary>
/// Values follow declaration order from Jump = 0 up to BonusTimeBox = 31. Add new counts after it
/// so earlier values keep their numbers.
/// </summary>
public enum MissionCountType
{
    Jump,           // 1회 점프
    Jump2,          // 2회 점프
    Trample,        // 밟기
    Trample2,       // 밟기2
    Score,          // 점수
    StarPerfect,    // '별' 모두획득
    Coin,           // 코인획득
    PlayTime,       // 플레이시간
    CheckPoint,     // 체크포인트
    TimeOver,       // 시간종료
    Fall,           // 낙하
    GameOver,       // 죽기
    MiniGame,       // 미니게임 도달
    MiniGameScore,  // 미니게임 스코어 획득
    Invite,         // 초청(1.0에선 쓰이지 않음)
    Energy,         // 최소 N 개이상의 에너지로 게임시작
    StarLevel,      // 스타 레벨
    MiniGameLevel,  // 미니게임 레벨
    TimeLevel,      // 시간연장 레벨
    RunFast,        // 최고속도 도달
    CoinUpgrade,    // 코인강화
    StarUpgrade,    // 별강화
    BonusTime,      // 보너스타임 도달
    BonusTimeCoin,  // 보너스타임 코인량
    BonusTimeHit,   // 보너스타임 내에서 획득한 콤보
    BonusTimeScore, // 보너스타임 내에서 획득한 점수
    UpObstacle,     // 위쪽 장애물 부수기 
    DownObstacle,   // 아래쪽 장애물 부수기 (BonusTime에서만 쓰임)
    SkyObstacle,    // 허공에서 장애물 부수기(BonusTime에서만)
    ObstacleBreak,  // 장애물 부수기
    CoinUsage,      // 인게임 코인사용
    BonusTimeBox,   // 보너스 타임에서 포장상자부수기
}

/// <summary>
/// None is 0, so an unset evaluation type is None rather than Over.
/// </summary>
public enum MissionEvalType
{
    None,
    Over,
    Under,
    Custom
}

/// <summary>
/// PerGame is 0 and is the default value.
/// </summary>
public enum MissionFreq
{
    PerGame,
    Lifetime
}

public interface IMission
{
    bool Evaluate();
}
