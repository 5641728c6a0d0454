using System.Collections;
using UnityEngine;

// One energy heart of the CurrencyPanel: on while the energy is there. Using it turns it off and, after its
// use animation (useTime), calls back; fillEffect plays when it fills again.
public class EnergySlot : GameObjectSwitch {
	public AbstractEffectEvent fillEffect;
	public float useTime = 0.5f;

	public void Use(Callback endFunc) {
		Set(false);
		StartCoroutine(Use0(endFunc));
	}

	private IEnumerator Use0(Callback endFunc) {
		yield return new WaitForSeconds(useTime);
		if (endFunc != null)
			endFunc();
	}
}
