/*
 * On each enable, one random index from 0 to 5 picks both the sticker sprite and the message key,
 * so rand_max must equal the key count.
 */
using UnityEngine;

public class LoadingStillcut : MonoBehaviour
{
    public UISprite img_Sticker;
    public UISysFontLabel lable_Talk;

    private readonly int rand_max = 6;
    private readonly string[] arr_stillcut_str = {"roading21", "roading20", "roading2", "roading3", "roading6", "roading7" };
    void OnEnable()
    {
      
        int rand = UnityEngine.Random.Range(0, rand_max);
		img_Sticker.spriteName = "loading_sticker_" + rand;
		img_Sticker.MakePixelPerfect();
		

        lable_Talk.text = MessagePool.Get(arr_stillcut_str[rand]);
    }
}
