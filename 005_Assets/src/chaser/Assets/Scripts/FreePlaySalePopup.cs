/*
 * Offers the character the user last tried at a sale price. ShowPopup fills the labels from that
 * character's sale product and shows the popup. Buy sends a ruby purchase for the product, then
 * hides the popup and refreshes the character store.
 */
using common.log;
using UnityEngine;

public class FreePlaySalePopup : PopupBehaviour {
    public const int LEVEL = 8;

	public UILabel label_NoramlCost;
	public UILabel label_SaleCost;
	public UILabel label_BuyCost;
	public UITexture charThumbnail;
	public UISprite charClass;
	public common.util.MethodCall buyMethod;
	public CharStorePopup store;
	public static common.log.Logger log = LogManager.GetLogger(typeof(FreePlaySalePopup));

	CharInfo itemToSale;
	string productId;

	/// <summary>
	/// Returns without showing anything when the character or its sale product is missing, leaving
	/// productId from any earlier call.
	/// </summary>
	public void ShowPopup() {
		itemToSale = GameData.GetCharInfo(UserAccount.preTryCharId);
		if (itemToSale == null) {
            log.Warn("No sale item data. {0}", UserAccount.preTryCharId);
            return;
        }
		Product product = itemToSale.saleProduct;
		if (product == null) {
            log.Warn("No sale product data. {0}", UserAccount.preTryCharId);
            return;
        }
		productId = product.productId;

		charThumbnail.mainTexture = Resources.Load(itemToSale.GetThumbnailPath()) as Texture;
		charClass.spriteName = CHAR_GRADE_METHOD.GetSpriteName(itemToSale.grade);
		label_NoramlCost.currency = itemToSale.Ruby;
		label_SaleCost.currency = product.price;
		label_BuyCost.currency = product.price;
		buyMethod.methodParam = itemToSale.itemId;

		this.InsertIntoHead();
	}

	void OnClickLater () {
		// OK reopens this popup. Cancel or close hides it, since the three-argument overload
		// reuses the cancel callback for close.
		ConfirmPopup.ShowMessage(MessagePool.Get("2082"), this.InsertIntoHead, RequestCloseSale);
	}

	void RequestCloseSale() {
		HidePanel();
	}

	void OnClickCancel () {
		HidePanel();
	}

	void OnClickBuy () {
		var request = new ItemBuyWithRubyRequest(productId, 1);
		request.Send(OnBuyComplete);
	}

	void OnBuyComplete () {
        HidePanel();
		store.Refresh();
	}
}
