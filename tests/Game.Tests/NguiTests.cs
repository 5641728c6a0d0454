using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The NGUI stand-in through the game's own panels, popups and buttons, over the player loop's frames.
	public class NguiTests
	{
		// A popup with the UpDown transition fades its modal background in (TweenAlpha.Begin) while it moves in,
		// and on hide fades it out and is deactivated when the move ends.
		[Fact]
		public void PopupUpDownTransitionFadesItsModalBackgroundAndHides()
		{
			PlayerLoop.Reset();
			GameObject popupObject = new GameObject("Popup");
			PopupBehaviour popup = popupObject.AddComponent<PopupBehaviour>();
			popup.Transition = BasePanel.TransitionType.UpDown;
			GameObject modal = new GameObject("Sprite (Modal)");
			modal.transform.parent = popupObject.transform;
			UISprite modalSprite = modal.AddComponent<UISprite>();

			PlayerLoop.RunFrames(1);
			Assert.True(modalSprite.alpha < 0.8f);
			Assert.True(PlayerLoop.RunUntil(() => modalSprite.alpha == 0.8f, 30));
			Assert.False(modal.GetComponent<TweenAlpha>().enabled);

			popup.HidePanel();
			Assert.True(popup.IsVisible());
			Assert.True(PlayerLoop.RunUntil(() => !popup.IsVisible(), 30));
			Assert.True(modalSprite.alpha < 0.8f);
		}

		// NGUI's click (SendMessage "OnClick" to the button) makes the button's UIButtonMessage call
		// MemberInfoPopup.OnClick_Close, which hides the popup.
		[Fact]
		public void ButtonMessageClickReachesThePopupsCloseHandler()
		{
			PlayerLoop.Reset();
			GameObject popupObject = new GameObject("MemberInfoPopup");
			MemberInfoPopup popup = popupObject.AddComponent<MemberInfoPopup>();
			GameObject closeButton = new GameObject("CloseButton");
			closeButton.transform.parent = popupObject.transform;
			closeButton.AddComponent<UIButton>();
			UIButtonMessage message = closeButton.AddComponent<UIButtonMessage>();
			message.target = popupObject;
			message.functionName = "OnClick_Close";
			PlayerLoop.RunFrames(1);
			Assert.True(popup.IsVisible());

			closeButton.SendMessage("OnClick");

			Assert.False(popup.IsVisible());
		}
	}
}
