// The message table (message_table.xls), as MessagePool.Init reads it through MSExcel:
//   the first sheet; row 1 a header; from row 2 to the last row one message per row:
//   column A the key, then one column per language: B Korean, C Japanese, D English, E Chinese, F Thai.
//   A text may hold string.Format places {0}, {1} ... for Get's arguments. Rows with an empty key are skipped.
using System;
using System.Collections.Generic;
using UnityEngine;
using common.asset;

// The game's messages by key, in the game's language (SetTranslation), or in the mother language where the
// table has no text in it; a key that isn't in the table answers itself.
public class MessagePool {
	private static readonly SystemLanguage[] COLUMNS = {
		SystemLanguage.Korean, SystemLanguage.Japanese, SystemLanguage.English, SystemLanguage.Chinese, SystemLanguage.Thai
	};
	public static readonly MessagePool Instance = new MessagePool();

	private Dictionary<string, string[]> messages = new Dictionary<string, string[]>();
	private SystemLanguage mother = SystemLanguage.Korean;
	private SystemLanguage lang = SystemLanguage.Korean;

	public void Init(byte[] xls) {
		messages.Clear();
		MSExcel excel = new MSExcel(xls, ExcelSourceType.binary);
		int lastRow = excel.getSheet().getLastRowNum() + 1;
		for (int row = 2; row <= lastRow; row++) {
			string key = excel.getCellString(row, 'A');
			if (string.IsNullOrEmpty(key))
				continue;
			string[] texts = new string[COLUMNS.Length];
			for (int i = 0; i < COLUMNS.Length; i++)
				texts[i] = excel.getCellString(row, (char)('B' + i));
			messages[key] = texts;
		}
	}

	public void SetTranslation(SystemLanguage mother, SystemLanguage lang) {
		this.mother = mother;
		this.lang = lang;
	}

	private string Find(string key) {
		string[] texts;
		if (key == null || !messages.TryGetValue(key, out texts))
			return key;
		string text = Text(texts, lang);
		if (string.IsNullOrEmpty(text))
			text = Text(texts, mother);
		return string.IsNullOrEmpty(text) ? key : text;
	}

	private static string Text(string[] texts, SystemLanguage language) {
		int i = Array.IndexOf(COLUMNS, language);
		return i < 0 ? null : texts[i];
	}

	public static string Get(string key, params object[] args) {
		string text = Instance.Find(key);
		if (args == null || args.Length == 0)
			return text;
		return string.Format(text, args);
	}

	// The message of key, with the message of argKey as its argument
	public static string GetRecursive(string key, string argKey) {
		if (string.IsNullOrEmpty(argKey))
			return Get(key);
		return Get(key, Get(argKey));
	}
}
