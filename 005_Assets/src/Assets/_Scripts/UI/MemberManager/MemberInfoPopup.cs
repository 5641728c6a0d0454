/*
 * Popup showing a character card. The nickname and weekly best score come from UserAccount, while
 * the grade sprite, level, name and profile sprite come from the UserCharData passed to SetChar;
 * the close handler hides the popup.
 */
using UnityEngine;

public class MemberInfoPopup : PopupBehaviour {

    public UILabel userName;

    public UILabel bestRecord;
    public UILabel support;

    public UISprite grade;
    public UILabel level;
    public UILabel charName;
    public UISprite charProfile;

    public override void Init()
    {
        
    }

    public void SetChar(UserCharData data)
    {
        userName.text = UserAccount.nickName;

        bestRecord.currency = UserAccount.WeekBestScore;

        grade.spriteName = CHAR_GRADE_METHOD.GetSpriteName(data.grade);
        level.text = "Lv. " + data.Level;
        charName.text = data.Name;
        charProfile.spriteName = data.GetProfileSpriteName();
    }

    void OnClick_Close()
    {
        SetVisible(false);
    }
}
