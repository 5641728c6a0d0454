/*
 * Binds a theme slot to one character theme. CreateSlot caches label and sprite references from
 * fixed child names, runs RefreshData, then sets the title text from GameData for that theme.
 */
using DaldaRo;
using UnityEngine;
using common.log;
using common.util;

public class CollectionThemeSlot : MonoBehaviour {
    public ITEM_ID_CHAR_TYPE themeID;

    UISprite sprBrown;
    UISprite sprCony;
    UISprite sprJames;
    UISprite sprMoon;
    UISprite sprSally;
    UISprite sprSally_Back;
    UISprite sprSally_Locked;
    UILabel titleLabel;
    GameObject sallyLockObj;
    GameObject sallyUnlockObj;
    Transform t;

    /// <summary>
    /// Call this before anything reads the cached fields. Each lookup uses a fixed child name, so a
    /// renamed or missing child makes FindChild return null and the chained GetComponent throw. The
    /// two Sally sprites share one name but sit under different parents, SallyLock and SallyUnlock.
    /// </summary>
    public void CreateSlot(ITEM_ID_CHAR_TYPE _themeID) {
        t = transform;
        themeID = _themeID;
        titleLabel = t.FindChild("TitleLabel").GetComponent<UILabel>();
        sprBrown = t.FindChild("Brown").GetComponent<UISprite>();
        sprCony = t.FindChild("Cony").GetComponent<UISprite>();
        sprJames = t.FindChild("James").GetComponent<UISprite>();
        sprMoon = t.FindChild("Moon").GetComponent<UISprite>();
        Transform sallyLockTrans = t.FindChild("SallyLock");
        Transform sallyUnlockTrans = t.FindChild("SallyUnlock");
        sallyLockObj = sallyLockTrans.gameObject;
        sallyUnlockObj = sallyUnlockTrans.gameObject;
        sprSally = sallyUnlockTrans.FindChild("Sally").GetComponent<UISprite>();
        sprSally_Back = sallyUnlockTrans.FindChild("Sally_Back").GetComponent<UISprite>();
        sprSally_Locked = sallyLockTrans.FindChild("Sally").GetComponent<UISprite>();

        RefreshData();

        titleLabel.text = GameData.GetThemeTitle(themeID);
    }

    public void RefreshData() {
    }
}
