/*
 * Pages through tutorial sprites "tuto_0" to "tuto_4" on clicks. When pageIndex reaches 5, the
 * panel moves out of view and turns transparent. Each show resets it to page 0 and makes it
 * visible.
 */
using UnityEngine;

public class TutorialPanel : BasePanel
{
	private int pageIndex;

	private UISprite tutoSprite;

	public override void Init()
	{
		tutoSprite = base.transform.FindChild("TutorialSprite").GetComponent<UISprite>();
		base.transform.GetComponent<UIPanel>().alpha = 0f;
	}

	protected override void OnShowBegin()
	{
		base.transform.localPosition = new Vector3(0f, 0f, -500f);
		pageIndex = 0;
		tutoSprite.spriteName = "tuto_" + pageIndex;
		base.transform.GetComponent<UIPanel>().alpha = 1f;
	}

	protected override void OnShowEnd()
	{
	}

	protected override void OnHideBegin()
	{
	}

	protected override void OnHideEnd()
	{
	}

	private void OnClick()
	{
		// The fifth click takes pageIndex to 5, which hides the panel instead of loading a sprite.
		if (++pageIndex == 5)
		{
			base.transform.localPosition = new Vector3(0f, 1000f, -500f);
			base.transform.GetComponent<UIPanel>().alpha = 0f;
		}
		else
		{
			tutoSprite.spriteName = "tuto_" + pageIndex;
		}
	}
}
