/*
 * Relocalises a sprite at Start by replacing the last three characters of its name with a language
 * suffix. Japanese selects "_jp"; every other language, or a missing BootStrapBehaviour, selects
 * "_en". For example, "title_en" becomes "title_jp". The name must be at least three characters
 * long.
 */
using System.Text;
using UnityEngine;

public class SpriteLabelBehaviour : MonoBehaviour
{
	private UISprite sprite_label;

	private void Start()
	{
		sprite_label = base.transform.GetComponent<UISprite>();
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(sprite_label.spriteName.Substring(0, sprite_label.spriteName.Length - 3));
		if (BootStrapBehaviour.Instance == null)
		{
			stringBuilder.Append("_en");
		}
		else if (BootStrapBehaviour.Instance.lang == SystemLanguage.Japanese)
		{
			stringBuilder.Append("_jp");
		}
		else
		{
			stringBuilder.Append("_en");
		}
		sprite_label.spriteName = stringBuilder.ToString();
		sprite_label.MakePixelPerfect();
	}
}
