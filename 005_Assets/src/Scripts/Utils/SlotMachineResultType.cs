/*************************************
 *  슬롯머신 결과 타입
 *************************************/

public enum SlotMachineResultType
{
	/// <summary>
	/// NULL is pinned to 0 and every later member counts up by one. Inserting anywhere renumbers
	/// everything after it.
	/// </summary>
	NULL = 0,                                   // NO VALUE                  

													 // 슬롯 1
	SLOT_CHASER_GOLD_SALLY_BOX,                 // 획득 캐릭터 
	SLOT_CHASER_GOLD_SALLY_CAT,                 // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_DEFAULT,             // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_EAGLE,               // 획득 캐릭터

													 // 슬롯 2
	SLOT_CHASER_GOLD_SALLY_MONSTER,             // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_MUSIC,               // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_NINJA,               // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_ONIGIRI,             // 획득 캐릭터

													 // 슬롯 3
	SLOT_CHASER_GOLD_SALLY_RAINCOAT,            // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_SAUSAGE,             // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_SEED,                // 획득 캐릭터
	SLOT_CHASER_GOLD_SALLY_VIRUS,               // 획득 캐릭터
	/// <summary>
	/// Slot 3 holds five characters (9 to 13) against four each in slots 1 and 2. The gold new-year
	/// member that follows is 14.
	/// </summary>
	SLOT_CHASER_GOLD_SALLY_WASABI,              // 획득 캐릭터

														 //2015년11월 UI 개선작업에서 추가된 뉴이어 캐릭터 추가
	SLOT_CHASER_GOLD_SALLY_NEWYEAR,
	//-----------------------------------------------------------
	SLOT_CHASER_RANDOM_EFFECT_DOUBLE_GOLD,      // 효과 - 더블골드
	SLOT_CHASER_RANDOM_EFFECT_DOUBLE_STAR,      // 효과 - 더블스타
	SLOT_CHASER_RANDOM_EFFECT_CANDY_POINT_UP,   // 효과 - 캔디포인트 업
	SLOT_CHASER_RANDOM_EFFECT_DEFENCE_UP,       // 효과 - 방어력 UP
	SLOT_CHASER_RANDOM_EFFECT_LAST_SPURT,       // 효과 - 라스트스퍼트
	/// <summary>
	/// Random effects span 15 (DOUBLE_GOLD) to 20 (MAGNET).
	/// </summary>
	SLOT_CHASER_RANDOM_EFFECT_MAGNET,           // 효과 - 마그넷
                                                //-----------------------------------------------------------
	SLOT_CHASER_RUBY_SALLY_ALLEN,               // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_ANGEL,               // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_CAT,                 // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_DEVIL,               // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_EAGLE,               // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_GHOST,               // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_MONSTER,             // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_NINJA,               // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_ONIGIRI,             // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_RAINCOAT,            // 획득 캐릭터
	SLOT_CHASER_RUBY_SALLY_SAUSAGE,             // 획득 캐릭터
														 //2015년11월 UI 개선작업에서 추가된 뉴이어 캐릭터 추가
	SLOT_CHASER_RUBY_SALLY_NEWYEAR,

	//-----------------------------------------------------------
	// 소셜 아이템은 친구가 획득할 수 있다.
	//-----------------------------------------------------------
	SLOT_CHASER_SOCIAL_ITEM_EFFECT_ONE_MORE_CHANCE, // 효과 - 기회추가
	SLOT_CHASER_SOCIAL_ITEM_EFFECT_START_DASH,      // 효과 - 시작대쉬
	SLOT_CHASER_SOCIAL_ITEM_EFFECT_TIME_PLUS,       // 효과 - 남은 시간 플러스
	/// <summary>
	/// Gold amounts run 36 to 41 in rising order. The amount exists only in the name, not in the
	/// value.
	/// </summary>
	SLOT_CHASER_SOCIAL_ITEM_GOLD_300,               // 게임머니 300
	SLOT_CHASER_SOCIAL_ITEM_GOLD_500,               // 게임머니 500
	SLOT_CHASER_SOCIAL_ITEM_GOLD_1000,              // 게임머니 1000
	SLOT_CHASER_SOCIAL_ITEM_GOLD_1500,              // 게임머니 1500
	SLOT_CHASER_SOCIAL_ITEM_GOLD_2500,              // 게임머니 2500
	SLOT_CHASER_SOCIAL_ITEM_GOLD_5000,              // 게임머니 5000
	SLOT_CHASER_SOCIAL_ITEM_RUBY_1,                 // 루비 1
	SLOT_CHASER_SOCIAL_ITEM_RUBY_3,                 // 루비 3
	SLOT_CHASER_SOCIAL_ITEM_RANDOM_ITEM,            // 랜덤 아이템
	SLOT_CHASER_SOCIAL_ITEM_GOLD_SLOT,              // 골드 슬롯
	/// <summary>
	/// SALLY_BUBBLE is 46, the last value. Append new results after it.
	/// </summary>
	SLOT_CHASER_SOCIAL_ITEM_SALLY_BUBBLE,           // 보상캐릭터
}



/*************************************
 *  슬롯머신 타입
 *************************************/

public enum SlotMachineType
{
	/// <summary>
	/// NULL is pinned to 0. Each ticket variant sits right after its slot: GOLD is 2 and
	/// GOLD_BY_TICKET is 3.
	/// </summary>
	NULL = 0,                                       // NO VALUE

	SLOT_CHASER_RUBY,                               // 루비 슬롯
	SLOT_CHASER_GOLD,                               // 골드 슬롯
	SLOT_CHASER_GOLD_BY_TICKET,                     // 골드 슬롯 티켓 구매하여 입성
	SLOT_CHASER_RANDOM_ITEM,                        // 효과 슬롯
	SLOT_CHASER_RANDOM_ITEM_BY_TICKET,              // 효과 슬롯 티켓 구매하여 입성
	SLOT_CHASER_SOCIAL_ITEM,                        // 소셜 아이템 슬롯
}
