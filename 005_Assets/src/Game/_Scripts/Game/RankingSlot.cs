/*
 * Fills one ranking row from a RankingData entry. Init finds its child widgets by name, then sets
 * the background plate, the rank mark, the score and the name. It shows a default picture while
 * the profile image loads through the patcher, and picks the send-button sprite.
 */
using UnityEngine;

public class RankingSlot : MonoBehaviour {
    const string plate_name1 = "list_plate_01_15x100";
    const string plate_name2 = "list_plate_02_15x100";

    const string sname_input = "comment_input botton";
    const string sname_send = "give_water";
    const string sname_dsend = "gave_water";

    UILabel rankerScore, rankerName;

    UILabel rankMarkLabel;
    UISprite rankMarkSprite;
    public UIButton sendButton;

    UITexture profilePic;
    public Texture defaultPic;

    UISprite background;

    Transform t;

    public void Init(RankingData target)
    {
        t = transform;
        background = t.FindChild("Background").GetComponent<UISprite>();
        rankerScore = t.FindChild("UserScore").GetComponent<UILabel>();
        rankerName = t.FindChild("UserName").GetComponent<UILabel>();
        profilePic = t.FindChild("ProfilePic").GetComponent<UITexture>();

        rankMarkLabel = t.FindChild("RankMark").FindChild("Label").GetComponent<UILabel>();
        rankMarkSprite = t.FindChild("RankMark").FindChild("RankIcon").GetComponent<UISprite>();

        // Even ranks switch to the second plate; odd ranks keep the prefab's background sprite.
        if( target.rank % 2 == 0 )
        {
            background.spriteName = plate_name2;
        } 

        // Ranks 1 to 3 use the icon sprites "Rank1" to "Rank3" and hide the label. Other ranks
        // show the number and hide the icon.
        if ( target.rank < 4 )
        {
            rankMarkLabel.enabled = false;
            rankMarkSprite.spriteName = "Rank" + target.rank;
            rankMarkSprite.MakePixelPerfect();
        }
        else
        {
            rankMarkSprite.enabled = false;
            rankMarkLabel.text = target.rank.ToString();
            rankMarkLabel.MakePixelPerfect();
        }

        rankerScore.text = target.maxPoint.ToString();

        rankerName.text = target.name;
        profilePic.mainTexture = defaultPic;
        PatchManager.GetInstance().patcher.LoadTexture( target.imageURL, string.Empty, profilePic, false, false );
        
        UISprite sprite = sendButton.GetComponentInChildren<UISprite>();
        // The player's own row shows the input sprite. Other rows show give or gave depending on
        // canHeart.
        if( target.id == UserAccount.memberNo ) {
            sprite.spriteName = sname_input;
        } else {
            sprite.spriteName = target.canHeart? sname_send:sname_dsend;
        }
        sprite.MakePixelPerfect();
    }
}
