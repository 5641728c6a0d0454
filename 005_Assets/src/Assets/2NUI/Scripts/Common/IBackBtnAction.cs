/*
 * Contract with one parameterless method, OnPressBackButton, that each implementer defines for
 * back-button presses.
 */
using UnityEngine;



public interface IBackBtnAction {
    void OnPressBackButton ();
}
