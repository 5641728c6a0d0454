/*
 * Back-button action that opens the quit confirmation popup.
 */
using UnityEngine;

public class BackBtnActionApplicationQuit : IBackBtnAction {

		public BackBtnActionApplicationQuit(){}

		public void OnPressBackButton ()
		{
				QuitPopup.Open();
		}
}
