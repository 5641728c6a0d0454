using System;
using System.Collections.Generic;
using UnityEngine;

// Shows the object made for the game's language (e.g. a logo drawn in it) among objects, one per langs entry;
// the first one for a language it has none for. SetLanguage switches every live LangSwitch.
public class LangSwitch : MonoBehaviour {
	private static SystemLanguage lang = SystemLanguage.English;
	private static List<LangSwitch> live = new List<LangSwitch>();

	public SystemLanguage[] langs = new SystemLanguage[0];
	public GameObject[] objects = new GameObject[0];

	public static void SetLanguage(SystemLanguage language) {
		lang = language;
		foreach (LangSwitch s in live)
			s.Refresh();
	}

	void OnEnable() {
		live.Add(this);
		Refresh();
	}

	void OnDisable() {
		live.Remove(this);
	}

	private void Refresh() {
		int index = Math.Max(0, Array.IndexOf(langs, lang));
		for (int i = 0; i < objects.Length; i++)
			objects[i].SetActive(i == index);
	}
}
