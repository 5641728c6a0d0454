/*
 * Renders one store purchase option in a grid from a ChargeCellData built by the charge popup. It
 * sets the amount, bonus text, price, icon and the button's click parameter.
 */
using UnityEngine;

public class ChargeCell : UIGridCell {
    public bool cash;
	public UILabel amount;
	public UILabel bonus;
	public UISprite image;
	public UIButton button;
	public UISprite eventTag;

	private string sprName;

	public override void SetCell(object val, string color) {
		// val must be a ChargeCellData or this cast throws.
		ChargeCellData cell = (ChargeCellData) val;
		amount.text = cell.iap.Amount.ToString("N0");
		if (bonus != null) {
            bonus.text = cell.description;
        }
		if (cash) {
            // Colour tags are parsed only with supportEncoding on: the price unit shows in yellow
            // and the price in white.
            button.label.supportEncoding = true;
            button.label.text = string.Format("[FFED00]{0}[FFFFFF]{1}", cell.iap.PriceUnit, cell.iap.Price);
        } else {
            button.label.text = cell.iap.Price.ToString();
        }
		sprName = image.spriteName;
		// Replaces the sprite name's last character with the grade, so a name ending in 1 with
		// icon_grade 3 ends in 3. This relies on a one-digit suffix.
		image.spriteName = sprName.Substring(0, sprName.Length-1) + cell.icon_grade;
		image.MakePixelPerfect();
		// The button hands this IAP to its target method as the parameter.
		button.GetComponent<UIButtonMessage>().method.methodParam = cell.iap;
		eventTag.enabled = (cell.iap.bonus2 > 0);
	}
}
public class ChargeCellData {
	public IAP iap;
	public string description;
	public int icon_grade;

	public ChargeCellData(IAP iap, string description) {
		this.iap = iap;
		this.description = description;
		this.icon_grade = 1;
	}
}
