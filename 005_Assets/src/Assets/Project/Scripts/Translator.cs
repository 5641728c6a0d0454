/*
 * Holds one piece of text in several languages keyed by SystemLanguage; the argument-free
 * GetString reads the shared static lang and falls back to English.
 */
using System.Collections.Generic;

using UnityEngine;

public class Translator
{

	/// <summary>
	/// Shared by all instances; read by the one-argument SetString and the argument-free GetString.
	/// </summary>
	public static SystemLanguage 	lang;
	public readonly object			id;
	private Dictionary<SystemLanguage, string> texts = new Dictionary<SystemLanguage, string>();
	

	public string this[SystemLanguage lang]
	{
		get { return GetString(lang); }
		set { SetString(lang, value); }
		
	}
	
	public Translator(object id){
		this.id = id;
	}
	
	public void SetString(SystemLanguage lang, string str)
	{
		texts[lang] = str;
	}
	
	public string GetString(SystemLanguage lang)
	{
		// Indexes the dictionary directly, so a language that was never set throws
		// KeyNotFoundException.
		return texts[lang];
	}
	
	public void SetString(string str)
	{
		texts[lang] = str;
	}
	
	public string GetString()
	{
		string value = string.Empty;
		// If neither the current language nor English is set, TryGetValue leaves null, so null is
		// returned rather than an empty string.
		if(!texts.TryGetValue(Translator.lang, out value)) {
			texts.TryGetValue(SystemLanguage.English, out value);
		}
		return value;
	}
	
	public override string ToString ()
	{
		return GetString();
	}
}
