using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using common.config;
using common.util;
using common.collection;
using common.asset;
using DaldaRo;
using common.log;

/// <summary>
/// 미션 매니저 관리 클래스
/// </summary>
public class MissionManager : IEnumerable<Mission>
{
    public const int INGAME_TUTORIAL = 30000;
    public const int REVIEW = 30008;
    public const string TUTORIAL_PREF = "tutorial_done";

    static common.log.Logger log = common.log.LogManager.GetLogger(typeof(MissionManager)); 

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return missions.Values.GetEnumerator();
    }

    private static MissionManager singleton = null;

    private Dictionary<int, Mission> missions = new Dictionary<int, Mission>();
    private MultiMap<Type, Mission> typed = new MultiMap<Type,Mission>();

    private Action missionUpdateCallback = null;

    // 생성자
    public MissionManager(){}
    
    // 싱글톤
    /// <summary>
    /// 인스턴스 생성
    /// </summary>
    /// <value>The instance.</value>
    public static MissionManager Instance
    {
        get
        {
            if(singleton == null)
            {
                lock(typeof(MissionManager))
                {
                    singleton = new MissionManager();
                }
            }
                
            return singleton; 
        }
    }

    public static void Reset(byte[] bytes) {
        singleton = null;
        Instance.Init(bytes);
    }

    private Dictionary<int, Mission> serverMissions = new Dictionary<int, Mission>();

    public Mission this[int i] {
        get {
            Mission result = null;
            if(missions.TryGetValue(i, out result)) {
                return result;
            }
            else {
                return FreePassMission.Instance;
            }
        }
    }

    public void Init(byte[] bytes) {
        Singleton<MissionManager>.OnEnable(this);
        MSExcel xls = new MSExcel(bytes, ExcelSourceType.binary);

        LoadRow0(xls, 13, 76);

        xls.nextSheet();
        LoadRow(xls, 7, 17, true);

        xls.nextSheet();
        LoadRow(xls, 7, 15, true);
    }

    public void SetOpenMissions(List<Quest> list)
    {
        serverMissions.Clear();

        foreach(Quest quest in list)
        {
            if(quest.userQuest != null)
            {
                Mission mission = this[quest.questId];
                if (mission == null)
                    continue;
                if(mission is ServerMission)
                    (mission as ServerMission).quest = quest;
                mission.SetInitialCount(quest.userQuest.point);
                if (quest.userQuest.receiveRewardYn)
                    mission.Complete(false);

                serverMissions[quest.questId] = mission;
            }
        }
    }

    private void LoadRow0(MSExcel xls, int begin, int end) {

        string lastType = null;
        Mission lastMission = null;
        for (int row = begin; row <= end; row++) {
            int order = xls.getCellInt(row, 'C');
            var type = xls.getCellString(row, 'E');

            if (lastType != type) {
                lastType = type;
                lastMission = null;
            }

            int id = xls.getCellInt(row, 'B');
            var rewardType = (ITEM_ID)xls.getCellInt(row, 'F');
            var rewardCount = xls.getCellInt(row, 'H');
            var desc = xls.getCellString(row, 'J');
            var descJa = xls.getNextCellString();

            var descEn = xls.getNextCellString();
            var descZh = xls.getNextCellString();
            var descTh = xls.getNextCellString();

            Translator translator = new Translator(desc);
            translator[SystemLanguage.Korean] = desc;
            translator[SystemLanguage.Japanese] = descJa;
            translator[SystemLanguage.English] = descEn;
            translator[SystemLanguage.Chinese] = descZh;
            translator[SystemLanguage.Thai] = descTh;

            var info = new MissionInfo(id, translator, 0, order, string.Empty, lastType, rewardType, rewardCount, false, false);
            var mission = new ServerMission(info);
           
            missions[id] = mission;
            mission.SetPrerequisite(lastMission);
            lastMission = mission;
        }
    }

    private void LoadRow(MSExcel xls, int begin, int end, bool hidden) {
        int lastOrder = 0;
        string lastSection = null;
        string lastTitle = null;
        Mission lastMission = null;

        for (int row = begin; row <= end; row++) {
            int order = xls.getCellInt(row, 'C');
            if (order > 0)
                lastOrder = order;

            var section = xls.getCellString(row, 'D');
            var title = xls.getCellString(row, 'E');

            if (!string.IsNullOrEmpty(section))
            {
                lastSection = section;
                lastMission = null;
            }

            if (!string.IsNullOrEmpty(title))
            {
                lastTitle = title;
                lastMission = null;
            }

            int id = xls.getCellInt(row, 'F');
            var desc = xls.getCellString(row, 'G');
            var questEnable = xls.getCellInt(row, 'H') != 0;
            var summary = xls.getCellString(row, 'I');
            var threshold = xls.getCellInt(row, 'J');
            var rewardType = (ITEM_ID)xls.getCellInt(row, 'K');
            var rewardCount = xls.getCellInt(row, 'L');

            var descJa = xls.getCellString(row, 'M');
            var descEn = xls.getCellString(row, 'N');
            var descZh = xls.getCellString(row, 'O');
            var descTh = xls.getCellString(row, 'P');
            
            Translator translator = new Translator(desc);
            translator[SystemLanguage.Korean] = desc;
            translator[SystemLanguage.Japanese] = descJa;
            translator[SystemLanguage.English] = descEn;
            translator[SystemLanguage.Chinese] = descZh;
            translator[SystemLanguage.Thai] = descTh;

            var info = new MissionInfo(id, translator, threshold, lastOrder, lastSection, lastTitle, rewardType, rewardCount, hidden, questEnable);
            var mission = CreateMission(info, summary);
            if (mission != null) {
                missions[id] = mission;
                typed.Add (mission.GetType (), mission);
                if (!hidden) {
                    mission.SetPrerequisite (lastMission);
                    lastMission = mission;
                }
            }
        }
    }

    /// <summary>
    /// 조건을 만족하는 미션들을 반환한다.
    /// </summary>
    /// <typeparam name="T">The type parameter.</typeparam>
    /// <param name="onlyOpen">if set to <c>true</c> only open.</param>
    public List<T> Get<T>(bool onlyOpen) where T : Mission {
        List<T> result = new List<T>();
        foreach (Mission mission in typed[typeof(T)]) {
            if (mission.IsOpen() || !onlyOpen) {
                result.Add (mission as T);
            }
        }
        return result;
    }

    /// <summary>
    /// Increments the count.
    /// </summary>
    /// <returns><c>true</c>, if count was incremented, <c>false</c> otherwise.</returns>
    /// <typeparam name="T">The type parameter.</typeparam>
    public bool IncrementCount<T>() where T : Mission {
        int count = -1;
        bool completed = false;
        try
        {
            List<T> missions = Get<T>(true);

            foreach (T mission in missions) {
                //중복 성공시 함께 처리
                int newCount = mission.GetCount()+1;
                mission.SetCount(newCount);
                completed |= mission.IsNewlyCompleted();
                count = newCount;
            }
         }catch(Exception e)
        {
            log.Error(e, e.Message);
        }

        return completed;
    }
   
    /// <summary>
    /// Complete the all missions of the given type.
    /// </summary>
    /// <param name="hidden">Whether the missions are hidden.</param>
    /// <param name="callback">Callback when the server responds to the request.</param>
    /// <typeparam name="T">The type parameter.</typeparam>
    public void Complete<T>(bool hidden, Callback callback) where T : Mission {
        foreach (T mission in Get<T>(true)) {
            if (mission.info.hidden == hidden && mission.IsNewlyCompleted()) {
                MissionCompleteRequest missionComplete = new MissionCompleteRequest(mission);
                missionComplete.Send(callback);
            }
        }
    }

    /// <summary>
    /// Creates the mission.
    /// </summary>
    /// <returns>The mission.</returns>
    /// <param name="info">Info.</param>
    /// <param name="summary">Summary.</param>
    private Mission CreateMission(MissionInfo info, string summary) {
        //NOTE: switch-case로 할 때는 문자열 정수형 상수를 컴파일 시 리졸브하지 못하는 문제가 있음.
        if (summary == "계정 Lv")
            return new AccountLevelMission(info);
        if (summary == "계정 능력치 A의 Lv")
            return new LevelUpItemMission(info, ITEM_ID.UPGRADE_STAR);
        if (summary == "계정 능력치 B의 Lv")
            return new LevelUpItemMission(info, ITEM_ID.UPGRADE_BONUS_TIME);
        if (summary == "계정 능력치 C의 Lv")
            return new LevelUpItemMission(info, ITEM_ID.UPGRADE_STAMINA);
        if (summary == "Max Lv 계정 업그레이드 수")
            return new MaxLevelUpItemMission(info);
        if (summary == "누적 점프")
            return new OverScoreMission(info, MissionCountType.Jump, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        if (summary == "누적 2단 점프")
            return new OverScoreMission(info, MissionCountType.Jump2, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        if (summary == "판당 점프")
            return new OverScoreMission(info, MissionCountType.Jump, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "판당 2단 점프")
            return new OverScoreMission(info, MissionCountType.Jump2, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "판당 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "누적 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        if (summary == "브라운 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.BROWN, MissionFreq.Lifetime);
        if (summary == "코니 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.CONY, MissionFreq.Lifetime);
        if (summary == "문 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.MOON, MissionFreq.Lifetime);
        if (summary == "제임스 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.JAMES, MissionFreq.Lifetime);
        if (summary == "판당 브라운 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.BROWN, MissionFreq.PerGame);
        if (summary == "판당 코니 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.CONY, MissionFreq.PerGame);
        if (summary == "판당 문 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.MOON, MissionFreq.PerGame);
        if (summary == "판당 제임스 밟기")
            return new OverScoreMission(info, MissionCountType.Trample, ITEM_ID_CHAR.JAMES, MissionFreq.PerGame);
        if (summary == "판당 브라운 연속 밟기")
            return new OverScoreMission(info, MissionCountType.Trample2, ITEM_ID_CHAR.BROWN, MissionFreq.PerGame);
        if (summary == "판당 코니 연속 밟기")
            return new OverScoreMission(info, MissionCountType.Trample2, ITEM_ID_CHAR.CONY, MissionFreq.PerGame);
        if (summary == "판당 문 연속 밟기")
            return new OverScoreMission(info, MissionCountType.Trample2, ITEM_ID_CHAR.MOON, MissionFreq.PerGame);
        if (summary == "판당 제임스 연속 밟기")
            return new OverScoreMission(info, MissionCountType.Trample2, ITEM_ID_CHAR.JAMES, MissionFreq.PerGame);
        if (summary == "코인 획득")
            return new OverScoreMission(info, MissionCountType.Coin, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        if (summary == "판당 코인 획득")
            return new OverScoreMission(info, MissionCountType.Coin, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "코인 사용량")
            return new OverScoreMission(info, MissionCountType.CoinUsage, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        if (summary == "게임 플레이")
            return new GameCountMission(info);
        if (summary == "판당 체크포인트 통과")
            return new OverScoreMission(info, MissionCountType.CheckPoint, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "누적 체크포인트 통과")
            return new OverScoreMission(info, MissionCountType.CheckPoint, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        if (summary == "자석 아이템 획득")
            return new ObjScoreMission(info, BaseObject.Obj_Type.OT_Magnet, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        if (summary == "전력 질주 아이템 획득")
            return new ObjScoreMission(info, BaseObject.Obj_Type.OT_RunFast, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "동전 업그레이드 아이템 획득")
            return new ObjScoreMission(info, BaseObject.Obj_Type.OT_CoinUpgrade, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "별 업그레이드 아이템 획득")
            return new ObjScoreMission(info, BaseObject.Obj_Type.OT_StarUpgrade, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "대쉬 아이템 획득")
            return new ObjScoreMission(info, BaseObject.Obj_Type.OT_DashItem, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        if (summary == "부스터 아이템 A 사용") { /* skip */ }
        else if (summary == "부스터 아이템 B 사용") { /* skip */ }
        else if (summary == "부스터 아이템 C 사용") { /* skip */ }
        else if (summary == "부스터 아이템 D 사용") { /* skip */ }
        else if (summary == "보너스 타임 입장")
            return new OverScoreMission(info, MissionCountType.BonusTime, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "판당 보너스 타임 입장")
            return new OverScoreMission(info, MissionCountType.BonusTime, ITEM_ID_CHAR.ALL, MissionFreq.PerGame);
        else if (summary == "누적 보너스 타임 코인 획득")
            return new OverScoreMission(info, MissionCountType.BonusTimeCoin, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "누적 보너스 타임 부장 히트")
            return new OverScoreMission(info, MissionCountType.BonusTimeHit, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "누적 보너스 타임 점수 획득")
            return new OverScoreMission(info, MissionCountType.BonusTimeScore, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "스태미너 게임오버")
            return new OverScoreMission(info, MissionCountType.TimeOver, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "추락 게임오버")
            return new OverScoreMission(info, MissionCountType.Fall, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "체크포인트 직전 게임오버") { /* skip */ }
        else if (summary == "장애물 A 통과")
            return new OverScoreMission(info, MissionCountType.UpObstacle, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "장애물 B 통과")
            return new OverScoreMission(info, MissionCountType.DownObstacle, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "장애물 C 통과")
            return new OverScoreMission(info, MissionCountType.SkyObstacle, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
        else if (summary == "장애물 격파")
            return new OverScoreMission(info, MissionCountType.ObstacleBreak, ITEM_ID_CHAR.ALL, MissionFreq.Lifetime);
      
        else if (summary == "에너지 주기") { /* skip */ }
        else if (summary == "에너지 받기") { /* skip */ }
        else if (summary == "선물상자 오픈") { /* skip */ }
        else if (summary == "친구초대") {
            return new InviteFriendMission(info);
        }
        else if (summary == "기록 역전") { /* skip */ }
        else if (summary == "자랑 메시지") { /* skip */ }
        else if (summary == "꼴등 달성") { /* skip */ }
        else if (summary == "3위 달성") { /* skip */ }
        else if (summary == "2위 달성") { /* skip */ }
        else if (summary == "1위 달성") { /* skip */ }
        else if (summary == "펫 보유")
            return new AllPetCountMission(info);
        else if (summary == "C등급 펫 보유")
            return new PetCountMission(info, CHAR_GRADE.C);
        else if (summary == "B등급 펫 보유")
            return new PetCountMission(info, CHAR_GRADE.B);
        else if (summary == "A등급 펫 보유")
            return new PetCountMission(info, CHAR_GRADE.A);
        else if (summary == "S등급 펫 보유")
            return new PetCountMission(info, CHAR_GRADE.S);
        else if (summary == "보유 Lv.10인 펫 수")
            return new PetLevelMission(info, 10);
        else if (summary == "골드 가챠 시도") { /* skip */ }
        else if (summary == "루비 가챠 시도") { /* skip */ }
        else if (summary == "캐릭터 보유")
            return new AllCharCountMission(info);
        else if (summary == "C등급 캐릭터 보유")
            return new CharCountMission(info, CHAR_GRADE.C);
        else if (summary == "B등급 캐릭터 보유")
            return new CharCountMission(info, CHAR_GRADE.B);
        else if (summary == "A등급 캐릭터 보유")
            return new CharCountMission(info, CHAR_GRADE.A);
        else if (summary == "S등급 캐릭터 보유")
            return new CharCountMission(info, CHAR_GRADE.S);
        else if (summary == "노멀 코니 Lv")
            return new CharLevelMission(info, ITEM_ID.CONY_DEFAULT);
        else if (summary == "알바 코니 Lv")
            return new CharLevelMission(info, ITEM_ID.CONY_ALBA);
        else if (summary == "뮤직 코니 Lv")
            return new CharLevelMission(info, ITEM_ID.CONY_MUSICIAN);
        else if (summary == "코스프레 코니 Lv")
            return new CharLevelMission(info, ITEM_ID.CONY_PINKRANGER);
        else if (summary == "Max Lv 코니 수")
            return new CharMaxLevelMission(info, ITEM_ID_CHAR.CONY);
        else if (summary == "코니로 플레이") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "코니로 보너스 타임 입장") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "코니로 밟기") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "코니로 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "코니로 추락 게임오버") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "알바 코니로 브라운 밟기") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "뮤직 코니로 점프") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "코스프레 코니로 2단 점프") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "1일 플레이 코니 캐릭터 수") { /* skip */  } // 서버에서 체크
        else if (summary == "노멀 브라운 Lv")
            return new CharLevelMission(info, ITEM_ID.BROWN_DEFAULT);
        else if (summary == "알바 브라운 Lv")
            return new CharLevelMission(info, ITEM_ID.BROWN_ALBA);
        else if (summary == "뮤직 브라운 Lv")
            return new CharLevelMission(info, ITEM_ID.BROWN_MUSICIAN);
        else if (summary == "코스프레 브라운 Lv")
            return new CharLevelMission(info, ITEM_ID.BROWN_WONDER);
        else if (summary == "Max Lv 브라운 수")
            return new CharMaxLevelMission(info, ITEM_ID_CHAR.BROWN);
        else if (summary == "브라운으로 플레이") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "브라운으로 스테미너 게임오버") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "브라운으로 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "브라운으로 밟기") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "브라운으로 체크포인트 통과") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "브라운으로 2단 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "알바 브라운으로 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "뮤직 브라운으로 문 밟기") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "코스프레 브라운으로 추락 게임오버") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "1일 플레이 브라운 캐릭터 수") { /* skip */  } // 서버에서 체크
        else if (summary == "노멀 문 Lv")
            return new CharLevelMission(info, ITEM_ID.MOON_DEFAULT);
        else if (summary == "알바 문 Lv")
            return new CharLevelMission(info, ITEM_ID.MOON_ALBA);
        else if (summary == "뮤직 문 Lv")
            return new CharLevelMission(info, ITEM_ID.MOON_MUSICIAN);
        else if (summary == "코스프레 문 Lv")
            return new CharLevelMission(info, ITEM_ID.MOON_COSTUME);
        else if (summary == "Max Lv 문 수")
            return new CharMaxLevelMission(info, ITEM_ID_CHAR.MOON);
        else if (summary == "문으로 밟기") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "문으로 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "문으로 2단 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "문으로 체크포인트 직전 게임오버") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "문으로 보너스 타임 입장") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "판당 문으로 NPC 모두 밟기") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "문으로 글라이딩") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "뮤직 문으로 제임스 밟기") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "코스프레 문으로 게임오버") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "1일 플레이 문 캐릭터 수") { /* skip */  } // 서버에서 체크
        else if (summary == "노멀 제임스 Lv")
            return new CharLevelMission(info, ITEM_ID.JAMES_DEFAULT);
        else if (summary == "알바 제임스 Lv")
            return new CharLevelMission(info, ITEM_ID.JAMES_ALBA);
        else if (summary == "뮤직 제임스 Lv")
            return new CharLevelMission(info, ITEM_ID.JAMES_MUSICIAN);
        else if (summary == "코스프레 제임스 Lv")
            return new CharLevelMission(info, ITEM_ID.JAMES_HERO);
        else if (summary == "Max Lv 제임스 수")
            return new CharMaxLevelMission(info, ITEM_ID_CHAR.JAMES);
        else if (summary == "제임스로 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "제임스로 밟기") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "제임스로 2단 점프") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "제임스로 체크포인트 통과") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "제임스로 보너스타임 입장") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "제임스로 추락 게임오버") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "제임스로 3단이상의 점프") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "뮤직 제임스로 코니 밟기") { /* skip */  } // 서버에서 체크로 변경.
        else if (summary == "코스프레 제임스로 보너스타임 입장") { /* skip */ } // 서버에서 체크로 변경.
        else if (summary == "1일 플레이 제임스 캐릭터 수") { /* skip */ } // 서버에서 체크
        else if (summary == "최대점수")                         // 서버에서 체크
        {
            return new MaxScoreMission(info);
        }
        else if (summary == "친구 수")                         // 서버에서 체크
        {
            return new FriendMission(info);
        }
        else if (summary == "Max Lv 캐릭터 수")                     // 서버에서 체크
            return new CharMaxLevelMission(info, ITEM_ID_CHAR.ALL); 
        else if (summary == "출석") return new AttendanceMission(info);             // 서버에서 체크
        else if (summary == "누적 로그인") return new LoginCountMission(info);      // 서버에서 체크
        else if (summary == "계정 레벨") return new AccountLevelMission(info);      // 서버에서 체크
        else if (summary == "튜토리얼 완료") return new ServerMission(info);        // 서버에서 체크
        return null;
    }
   
    private Action hiddenCompleteEndAction = null;

    /// <summary>
    /// 완료 가능 미션 반환
    /// </summary>
    /// <returns>The evaluate.</returns>
    public List<Mission> Evaluate() {
        List<Mission> newCompleted = new List<Mission>();
        List<Mission> open = GetOpen();

        foreach (Mission mission in open) {
            if (mission.IsNewlyCompleted() && mission.info.hidden == false)
                newCompleted.Add(mission);
        }

        return newCompleted;
    }
    
    /// <summary>
    /// Updates the mission to open.
    /// </summary>
    /// <returns>The mission to open.</returns>
    public List<Mission> GetOpen() {
        return GetOpen(false);
    }

    /// <summary>
    /// 현재 open 상태인 미션 반환
    /// </summary>
    /// <returns>The open.</returns>
    /// <param name="hidden">히든 미션도 체크하고 싶다면 true</param>
    public List<Mission> GetOpen(bool hidden) {
        var open = new List<Mission>();

        IEnumerable<Mission> values = serverMissions.Values;

        foreach (Mission mission in values) {
            if (mission.IsOpen())
            {
                if(!mission.info.hidden || hidden) 
                    open.Add(mission);
            }
        }
        open.Sort();
        return open;
    }

    public bool IsOpen(int id) {
        return IsOpen(id, false);
    }

    public bool IsOpen(int id, bool hidden) {
        foreach (Mission mission in GetOpen(hidden)) {
            if (mission.GetId() == id) return true;
        }
        return false;
    }
    public void RequestServerData(Action callback = null)
    {
        if (BootStrapBehaviour.isOffLineMode) 
        {
            if(callback != null) callback();
        }
        else
        {
            missionUpdateCallback = callback;
            WPMissionList.Request(Res_MissionList, null);
        }
    }

    private void Res_MissionList(AsyncHttpCommand<ReqMissionList, ResMissionList> cmd) {
        if (WPMissionList.PreCheck(cmd, Res_MissionList))
        {
            SetOpenMissions(cmd.res.questList);
			if(missionUpdateCallback != null)
                missionUpdateCallback();
		}
        missionUpdateCallback = null;
    }

    public void Save(Action endAction = null) {

        if (endAction == null)
            endAction = () => { };

        endAction();
    }

    public void CompleteHidden(Action endAction) {

        if (endAction == null)
            endAction = () => { };


        endAction();
    }

    private List<Mission> hiddenCompleteMissions = null;

    private void CompleteList() {
        if (hiddenCompleteMissions.Count > 0) {
            Mission mission = hiddenCompleteMissions[0];
            hiddenCompleteMissions.RemoveAt(0);
            MissionCompleteRequest missionComplete = new MissionCompleteRequest(mission);
            missionComplete.Send(CompleteList);
        } else {
            hiddenCompleteEndAction();
        }
    }

    #region 튜토리얼

    public bool IsInGameTutorialOpen()
    {
        if (GameConfig.TUTORIAL == false)
            return false;

        bool flag = !GamePrefs.GetBool(MissionManager.TUTORIAL_PREF, false);
        bool isopen = Instance.IsOpen(MissionManager.INGAME_TUTORIAL, true);

        return flag && isopen;
    }

    public IEnumerator<Mission> GetEnumerator()
    {
        return missions.Values.GetEnumerator();
    }

    #endregion
}
