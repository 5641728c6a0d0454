/*
 * Fills one character selection cell: it loads the thumbnail of the user's character from
 * Resources, turns the thumbnail object off and on, and passes the character data to the button
 * cell.
 */
using UnityEngine;

public class CharSelectCell : UIGridCell
{
	public UITexture thumbnail;
	public UIButtonCell button;
	public Animation anim;
	
	public override void SetCell(System.Object val, string color)
	{
		CharSelectCellData cellData = (CharSelectCellData)val;
		
		UserCharData data = UserAccount.GetUserCharData(cellData.charId);
		
		thumbnail.mainTexture = Resources.Load(data.GetThumbnailPath()) as Texture;
		thumbnail.gameObject.SetActive(false);
		thumbnail.gameObject.SetActive(true);
	
		button.SetCell(new UIButtonCellData(data), color);
	}
}
