/*
 * Shows one floating text sprite with an optional icon and score label, and deactivates itself
 * once the effect animation ends. StartEffect lays out the parts from the score and the sprite
 * name, then activates ObjectEff. Update hides ObjectEff and the whole object when effectAnim
 * stops playing. That makes the object inactive again for CharFontEffectPool, which looks for
 * inactive entries.
 */
using UnityEngine;
using System.Text;

public class CharFontEffect : MonoBehaviour
{
    public GameObject ObjectEff;
    public UISprite SpriteText;
    public UISprite SpriteCandy;
    public UILabel LabelScore;
    public Animation effectAnim;
	
	void Update ()
    {
        if(ObjectEff.activeSelf)
        {
            if(!effectAnim.isPlaying )
            {
                ObjectEff.SetActive(false);
                gameObject.SetActive(false);
            }
        }
	}
    /// <summary>
    /// Reused across calls. Setting Length to 0 clears it at the start of each call.
    /// </summary>
    StringBuilder sb = new StringBuilder();
    public void StartEffect(string strEffect, int score)
    {
        sb.Length = 0;
        // A score of -1 means text only: the sprite moves down 27 units and the icon and label are
        // hidden.
        if (score == -1)
        {
            SpriteText.transform.localPosition = new Vector3(0, -27, 0);
            SpriteCandy.enabled = false;
            LabelScore.enabled = false;
        }
        else
        {
            SpriteText.transform.localPosition = new Vector3(0, 0, 0);
            SpriteCandy.enabled = true;

            if (strEffect == "txt_hpreduce")
            {
                SpriteCandy.spriteName = "icon_timer";
            } else {
                SpriteCandy.spriteName = "icon_candy";
            }

            SpriteCandy.MakePixelPerfect();
			LabelScore.enabled = true;

            // [89e736] is an NGUI inline color tag, so the number is drawn in that color. A score
            // of 10 shows as -10% for txt_hpreduce, +10% for txt_candyscore and +10 for anything
            // else.
            if (strEffect == "txt_hpreduce")
            {
                sb.Append("-[89e736]").Append(score.ToString()).Append("%");
            }
            else if (strEffect == "txt_candyscore")
            {
                sb.Append("+[89e736]").Append(score.ToString()).Append("%");
            }else{
                sb.Append("+[89e736]").Append(score.ToString());
            }

            LabelScore.text = sb.ToString();
        }


        ObjectEff.SetActive(true);
        SpriteText.spriteName = strEffect;
        SpriteText.MakePixelPerfect();
    }
}
