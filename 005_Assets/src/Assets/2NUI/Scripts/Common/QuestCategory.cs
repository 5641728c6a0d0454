/// <summary>
/// No "none" member: an unset QuestCategory reads as BUY_EFFECT_ITEM_START_DASH (0).
/// </summary>
public enum QuestCategory
{
    // (ux설계서: 운영정책_08_퀘스트 마스터관리_v2.9 참조)

    BUY_EFFECT_ITEM_START_DASH, // 부스터(초반 대쉬) 구매
    BUY_EFFECT_ITEM_HP_PLUS,    // 부스터(체력 감소 무효) 구매
    BUY_EFFECT_ITEM_REVIVE,     // 부스터(부활) 구매
    BUY_EFFECT_ITEM_RANDOM,     // 부스터(랜덤) 구매

    SKILL_UP_CANDY_POINT,      // 캔디 포인트 업
    SKILL_UP_BONUS_TIME,       // 보너스 타임 업
    SKILL_UP_HP_UP,            // HP 업

    SEND_LIFE,                 // 하트 보내기

    GATHER_ACTIVE_POINT,       // 액티브 포인트 획득
    INVITE_FREIND,             // 잘라니 친구수

    SLOT_MACHINE_RUBY,         // 슬롯머신 루비 슬롯 달성
    SLOT_MACHINE_GOLD,         // 슬롯머신 골드 슬롯 달성
    SLOT_MACHINE_ACTIVE_POINT, // 슬롯머신 액티브포인트 슬롯 달성

    RANKING_UP,                // 순위 상승

    IN_GAME_ONE_JUMP,          // 1회 점프 횟수
    IN_GAME_TWO_JUMP,          // 2회 점프 횟수
    IN_GAME_HIT,               // 발판 밟기 횟수
    IN_GAME_BONUS_TIME_LEVEL,  // 최대 보너스 타임 레벨
    IN_GAME_CHECK_POINT,       // 체크 포인트 통과 횟수

    IN_GAME_EXP,               // 획득 경험치
    IN_GAME_POINT,             // 획득 포인트
    IN_GAME_GAME_MONEY,        // 획득 게임머니
    GAME_PLAY_COUNT,           // 게임 플레이 횟수

    /// <summary>
    /// Values follow position: LOGIN_DAILY is 23 and LOGIN_300_DAYS is 27. Inserting a member above
    /// shifts them.
    /// </summary>
    LOGIN_DAILY,               // 매일 1회 접속
    LOGIN_30_DAYS,             // 30 일 동안 1회 접속
    LOGIN_50_DAYS,             // 50 일 동안 1회 접속
    LOGIN_100_DAYS,            // 100 일 동안 1회 접속
    LOGIN_300_DAYS,            // 300 일 동안 1회 접속

    OPEN_ITEM_SLOT_BROWN,      // 브라운 슬롯을 오픈
    OPEN_ITEM_SLOT_MOON,       // 문 슬롯을 오픈
    OPEN_ITEM_SLOT_JAMES,      // 제임스 슬롯을 오픈

    TUTORIAL,                  // 튜토리얼 진행

    REVIEW                     // 앱 평가
}

/// <summary>
/// Each *_HIDDEN value is its base plus 3, for example DAILY 0 and DAILY_HIDDEN 3.
/// </summary>
public enum QuestType
{
    DAILY,        // 매일, 보상 받기 누르면 전체 처리
    WEEK,         // 일주일, 보상 받기 누르면 전체 처리
    MONTH,        // 한달, 보상 받기 누르면 전체 처리
    DAILY_HIDDEN, // DAILY와 같음
    WEEK_HIDDEN,  // WEEK 와 같음
    MONTH_HIDDEN, // MONTH 와 같음

    OPEN,          // 자동 지급(누적 치 지정 - 시도 횟수)
    HIDDEN,        // 숨겨진 자동 지급(누적 치 지정 - 시도 횟수)
    OPEN_INVISIBLE // 개별 지급(누적 치 지정 - 시도 횟수)
}
