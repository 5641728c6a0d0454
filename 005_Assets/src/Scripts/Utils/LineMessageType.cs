public enum LineMessageType
{
    /// <summary>
    /// INVITE is 0 and therefore also the default value.
    /// </summary>
    INVITE,                     //라인 본사 초대 이벤트
    SHARE_RANKINGUP,            //승급 기록
    HEART_SEND,                 //하트 보내기
    HEART_REQUEST,              //하트 요청 보내기
    HEART_REQUEST_ACCEPT,       //하트 요청 받아들임
    HEART_SEND_RECEIVED,        //하트 보내기 받는 시점에 발송
    HEART_REQUEST_RECEIVED,     //하트 요청 받는 시점에 발송
    JACKPOT_SHARE,              //채스원정대 잭팟 쿠폰
    SOCIAL_ITEM_SEND,           //소셜 아이템 보내기
    SOCIAL_ITEM_REQUEST,        //소셜 아이템 요청 보내기
    SOCIAL_ITEM_REQUEST_ACCEPT, //소셜 아이템 요청 받아들임
    SOCIAL_ITEM_REPRESENT,      //메일박스 대표선물 후 뽑기 전
    GAME_REWARD,                //보상(인게임)
    EVENT_REWARD,               //보상(이벤트)
    QUEST_REWARD,               //보상(퀘스트)
    /// <summary>
    /// From here the GM pairs alternate send then withdraw, 15/16 for experience through 25/26 for
    /// spin items.
    /// </summary>
    ADMIN_EXP_SEND,             //보상(GM, 경험치 보내기)
    ADMIN_EXP_WITHDRAW,         //보상(GM, 경험치 회수하기)
    ADMIN_STAMP_SEND,           //보상(GM, 스탬프 보내기)
    ADMIN_STAMP_WITHDRAW,       //보상(GM, 스탬프 회수하기)
    ADMIN_PRIZE_SEND,           //보상(GM, 경품 보내기)
    ADMIN_PRIZE_WITHDRAW,       //보상(GM, 경품 회수하기)
    ADMIN_HEART_SEND,           //보상(GM, 하트 보내기)
    ADMIN_HEART_WITHDRAW,       //보상(GM, 하트 회수하기)
    ADMIN_RUBY_SEND,            //보상(GM, 루비 보내기)
    ADMIN_RUBY_WITHDRAW,        //보상(GM, 루비 회수하기)
    ADMIN_SPIN_ITEM_SEND,       //보상(GM, 뽑기 보내기)
    ADMIN_SPIN_ITEM_WITHDRAW,   //보상(GM, 뽑기 회수하기)
    /// <summary>
    /// These four sends, 27 to 30, have no withdraw partner. The send-then-withdraw pattern resumes
    /// at 31/32.
    /// </summary>
    ADMIN_FREE_COIN_SEND,       //보상(이벤트, 코인 보내기)
    ADMIN_FREE_CHIP_SEND,       //보상(운영, 뽑기 보내기) 우편함 아이템 이벤트
    ADMIN_FREE_ITEM_LONG_PUSH_SEND, //보상(장기 미접속 혜택 보내기)
    ADMIN_FREE_ITEM_WALL30_SEND,    //보상(월 30만 유저 한정 보상)
    ADMIN_GOLD_SEND,            //보상(GM, 골드 보내기)
    ADMIN_GOLD_WITHDRAW,        //보상(GM, 골드 회수하기)
    ADMIN_ITEM_SEND,            //보상(GM, 아이템 보내기)
    ADMIN_ITEM_WITHDRAW,        //보상(GM, 아이템 회수하기)
    ADMIN_INVITE_REWARD,        //보상(운영, 프렌드 보상 아이템 보내기)
    /// <summary>
    /// REWARD_INVITE is 36, and the rewards run on to REWARD_REVIEW at 55.
    /// </summary>
    REWARD_INVITE,              //보상(라인, 초대하기 보상 아이템)
    REWARD_ADMIN_BEST_SCORE,    //보상(운영, 베스트 스코어 달성 보상)
    REWARD_PRESENT,             //보상(선물 상자)
    REWARD_SKILL_LEVEL_UP,      //보상(스킬 레벨업 보상 지급)
    REWARD_SEND_LIFE,           //보상(하트 보내기)
    REWARD_GATHER_ACTIVE_POINT, //보상(액티브 포인트 모으기)
    REWARD_RUBY_SLOT,           //보상(루비 슬롯)
    REWARD_GOLD_SLOT,           //보상(골드 슬롯)
    REWARD_ACTIVE_POINT_SLOT,   //보상(액티브 포인트 슬롯)
    REWARD_RANKING_UP,          //보상(랭킹 업)
    REWARD_IN_GAME,             //보상(인게임)
    REWARD_PLAY,                //보상(플레이 중)
    REWARD_OPEN_ITEM_SLOT,      //보상(아이템 슬롯 개방)
    REWARD_TUTORIAL,            //보상(튜토리얼)
    REWARD_RUBY_ITEM_PURCHASE,  //보상(루비 아이템 구입)
    REWARD_GOLD_ITEM_PURCHASE,  //보상(골드 아이템 구입)
    REWARD_STORE_RUBY_PURCHASE, //보상(상점 루비 구입)
    REWARD_LEVEL_UP,            //보상(레벨업)
    REWARD_OPEN_PRESENT,        //보상(선물 상자 오픈)
    REWARD_REVIEW               //보상(앱 평가)
}
