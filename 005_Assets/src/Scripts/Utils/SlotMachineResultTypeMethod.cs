/// <summary>
/// What a slot-machine result gives: the item and how many of it.
/// </summary>
public static class SlotMachineResultTypeMethod
{
	public static ITEM_ID ToItemId(this SlotMachineResultType type)
	{
		switch (type)
		{
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_BOX: return ITEM_ID.SALLY_BOX;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_CAT: return ITEM_ID.SALLY_CAT;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_DEFAULT: return ITEM_ID.SALLY_DEFAULT;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_EAGLE: return ITEM_ID.SALLY_EAGLE;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_MONSTER: return ITEM_ID.SALLY_MONSTER;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_MUSIC: return ITEM_ID.SALLY_MUSIC;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_NINJA: return ITEM_ID.SALLY_NINJA;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_ONIGIRI: return ITEM_ID.SALLY_ONIGIRI;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_RAINCOAT: return ITEM_ID.SALLY_RAINCOAT;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_SAUSAGE: return ITEM_ID.SALLY_SAUSAGE;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_SEED: return ITEM_ID.SALLY_SEED;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_VIRUS: return ITEM_ID.SALLY_VIRUS;
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_WASABI: return ITEM_ID.SALLY_WASABI;
			// No new-year Sally among the items: the omamori (new-year charm) Sally.
			case SlotMachineResultType.SLOT_CHASER_GOLD_SALLY_NEWYEAR: return ITEM_ID.SALLY_OMAMORI;
			case SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_DOUBLE_GOLD: return ITEM_ID.BOOSTER_DOUBLE_COIN;
			case SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_DOUBLE_STAR: return ITEM_ID.BOOSTER_DOUBLE_EXP;
			case SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_CANDY_POINT_UP: return ITEM_ID.BOOSTER_CANDY_POINT_UP;
			case SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_DEFENCE_UP: return ITEM_ID.BOOSTER_DEFENCE_UP;
			case SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_LAST_SPURT: return ITEM_ID.BOOSTER_LAST_SPURT;
			case SlotMachineResultType.SLOT_CHASER_RANDOM_EFFECT_MAGNET: return ITEM_ID.BOOSTER_MAGNET;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_ALLEN: return ITEM_ID.SALLY_ALLEN;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_ANGEL: return ITEM_ID.SALLY_ANGEL;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_CAT: return ITEM_ID.SALLY_CAT;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_DEVIL: return ITEM_ID.SALLY_DEVIL;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_EAGLE: return ITEM_ID.SALLY_EAGLE;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_GHOST: return ITEM_ID.SALLY_GHOST;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_MONSTER: return ITEM_ID.SALLY_MONSTER;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_NINJA: return ITEM_ID.SALLY_NINJA;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_ONIGIRI: return ITEM_ID.SALLY_ONIGIRI;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_RAINCOAT: return ITEM_ID.SALLY_RAINCOAT;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_SAUSAGE: return ITEM_ID.SALLY_SAUSAGE;
			case SlotMachineResultType.SLOT_CHASER_RUBY_SALLY_NEWYEAR: return ITEM_ID.SALLY_OMAMORI;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_EFFECT_ONE_MORE_CHANCE: return ITEM_ID.BOOSTER_REVIVE;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_EFFECT_START_DASH: return ITEM_ID.BOOSTER_START_DASH;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_EFFECT_TIME_PLUS: return ITEM_ID.BOOSTER_HP_PLUS;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_300:
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_500:
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_1000:
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_1500:
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_2500:
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_5000: return ITEM_ID.GAME_MONEY;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_RUBY_1:
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_RUBY_3: return ITEM_ID.FREE_RUBY;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_RANDOM_ITEM: return ITEM_ID.RANDOM_ITEM_TICKET;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_SLOT: return ITEM_ID.GAME_MONEY_SLOT_TICKET;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_SALLY_BUBBLE: return ITEM_ID.SALLY_BUBBLE;
			default: return ITEM_ID.NONE;
		}
	}

	public static int GetCount(this SlotMachineResultType type)
	{
		switch (type)
		{
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_300: return 300;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_500: return 500;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_1000: return 1000;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_1500: return 1500;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_2500: return 2500;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_GOLD_5000: return 5000;
			case SlotMachineResultType.SLOT_CHASER_SOCIAL_ITEM_RUBY_3: return 3;
			default: return 1;
		}
	}
}
