/*
 * Back-button action that does nothing, for scenes without an action of their own.
 */
using UnityEngine;

public class DummyBackBtnAction : IBackBtnAction {

		public DummyBackBtnAction(){}

		public void OnPressBackButton ()
		{
				
		}
}
