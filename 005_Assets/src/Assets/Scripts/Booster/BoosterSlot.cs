/*
 * Shows which boosters the player has equipped, as a row of slot sprites, and plays a particle
 * burst on one slot. Start sets every slot to the empty sprite. It then marks the fixed boosters
 * from BOOSTERS in the first slots, and puts whichever entry of RANDOM_BOOSTERS is found in use
 * first into slot 3. SlotsEnable sets a slot back to the empty sprite for the item it is given.
 * While the component is enabled, Instance returns the registered instance.
 */
using UnityEngine;
using common.util;

public class BoosterSlot : MonoBehaviour
{
    public UISprite[] slots;
    public ParticleEffect boosterParticle;

    /// <summary>
    /// Boosters that share slot 3. GetRandomBooster draws from these six, and Start shows the first
    /// one that UserAccount reports as used.
    /// </summary>
    public static readonly ITEM_ID[] RANDOM_BOOSTERS = new ITEM_ID[]
    {
        ITEM_ID.BOOSTER_DOUBLE_COIN,
        ITEM_ID.BOOSTER_DOUBLE_EXP,
        ITEM_ID.BOOSTER_CANDY_POINT_UP,
        ITEM_ID.BOOSTER_DEFENCE_UP,
        ITEM_ID.BOOSTER_LAST_SPURT,
        ITEM_ID.BOOSTER_MAGNET,
    };

    /// <summary>
    /// Index i here pairs with slots[i]. RANDOM_ITEM_TICKET sits at index 3, the same slot that
    /// random boosters use.
    /// </summary>
    public static readonly ITEM_ID[] BOOSTERS = new ITEM_ID[]
    {
        ITEM_ID.BOOSTER_START_DASH,
        ITEM_ID.BOOSTER_HP_PLUS,
        ITEM_ID.BOOSTER_REVIVE,
        ITEM_ID.RANDOM_ITEM_TICKET,
    };

    void OnEnable()
    {
        Singleton<BoosterSlot>.OnEnable(this);
    }

    void OnDisable()
    {
        Singleton<BoosterSlot>.OnDisable(this);
    }

    public static BoosterSlot Instance
    {
        get
        {
            return Singleton<BoosterSlot>.Instance;
        }
    }

    public static ITEM_ID GetRandomBooster()
    {
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to 5
        // and every entry can be returned.
        return RANDOM_BOOSTERS[Random.Range(0, RANDOM_BOOSTERS.Length)];
    }

    void Start()
    {
        for (int i = 0; i < 4; ++i)
        {
            slots[i].enabled = true;
            slots[i].spriteName = "booster_none";
        }

        // Stops one short of slots.Length. With four slots this covers BOOSTERS 0 to 2 and leaves
        // slot 3 to the random-booster check below.
        for (int i = 0; i < slots.Length - 1; i++)
        {
            if (UserAccount.IsItemUsed(BOOSTERS[i]))
            {
                slots[i].spriteName = "booster_" + ITEM_ID_Method.Code(BOOSTERS[i]);
            }
        }

        // Because of the break, only the first used random booster in array order is shown.
        foreach (var t in RANDOM_BOOSTERS)
        {
            if (UserAccount.IsItemUsed(t))
            {
                slots[3].spriteName = "booster_" + ITEM_ID_Method.Code(t);
                break;
            }
        }
    }

    public void SlotsEnable(ITEM_ID Item_Id)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            if (Item_Id == BOOSTERS[i])
            {
                slots[i].spriteName = "booster_none";
            }
        }

        for (int i = 0; i < RANDOM_BOOSTERS.Length; i++)
        {
            if (RANDOM_BOOSTERS[i] == Item_Id)
            {
                // Any random booster clears slot 3, since they all share it.
                slots[3].spriteName = "booster_none";
                break;
            }
        }
    }

    /// <summary>
    /// Moves the particle's parent to the position of the slot's parent. It then queues an event
    /// that activates the slot sprite 0.9 seconds into the effect, and starts the effect.
    /// </summary>
    public void ShowParticle(int i)
    {
        var t = slots[i].transform;
        Transform parent = t.parent;

        var parentPos = parent.localPosition;
        boosterParticle.transform.parent.localPosition = parentPos;

        boosterParticle.AddActivateEvent(t, true, 0.9f);
        boosterParticle.StartEffect();
    }
}
