/*
 * Fills a grid of language items with native names, then keeps the centered item and the active
 * localization language in step. Start labels the items and applies the saved language. Refresh
 * centers on the saved language. Each finished centering maps the label back to a language and
 * saves it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageSelect : MonoBehaviour {	

	public UICenterOnChild centeronchild;
	public Transform languageGrid;
	private Transform _CurrLanguageItem;
	private Transform _languageGrid;

	/// <summary>
	/// Keys must match every name GetAllLanguages returns, or the indexer in Start throws; values
	/// must be distinct so OnCenterFinished maps each label back.
	/// </summary>
	public Dictionary<string, string> FRIENDLY_NAME = new Dictionary<string, string>()
	{
		{"English", "English"},
		{"Chinese (Simplified)","简体中文"},
		{"Chinese (Traditional)", "繁體中文"},
		{"French","Française"},
		{"German", "Deutsch"},
		{"Portuguese", "Português"},
		{"Italian", "Italiano"},
		{"Spanish (Spain)", "Español"},
		{"Russian", "Pусский"},
		{"Korean", "한국의"},
		{"Japanese", "日本語"}
	};
	
	// Use this for initialization
	void Start () {
		centeronchild.Recenter();
		_languageGrid = languageGrid;
		string savedLang = PlayerPrefs.GetString("SavedLanguage");
		List<string> languages = I2.Loc.LocalizationManager.GetAllLanguages();
		int count = 0;
		string suffix = "_languageItem";
		foreach(string lang in languages)
		{
			// Child names are zero-padded below ten, e.g. count 3 gives "03_languageItem" and 12
			// gives "12_languageItem".
			string pos = count < 10 ? "0" + count.ToString() + suffix:count.ToString() + suffix;
			languageGrid.FindChild(pos).FindChild("UILabel").GetComponent<UILabel>().text = FRIENDLY_NAME[lang];
			count ++;
		}
		if(savedLang!=string.Empty){
			I2.Loc.LocalizationManager.CurrentLanguage = savedLang;
		}
		Refresh();
		
		centeronchild.onFinished = OnCenterFinished;
	}

	public void Refresh(){
		// Falls back to the first item when no saved language matches.
		_CurrLanguageItem = _languageGrid.FindChild("00_languageItem");
		string savedLang = PlayerPrefs.GetString("SavedLanguage");
		List<string> languages = I2.Loc.LocalizationManager.GetAllLanguages();
		int count = 0;
		string suffix = "_languageItem";
		foreach(string lang in languages)
		{
			string pos = count < 10 ? "0" + count.ToString() + suffix:count.ToString() + suffix;
			if(savedLang == lang){
				_CurrLanguageItem = _languageGrid.FindChild(pos);
				break;
			}
			count ++;
		}
		centeronchild.CenterOn(_CurrLanguageItem);
	}

	private void OnCenterFinished(){
		// The label holds the friendly name, so the dictionary is searched by value to recover the
		// language key.
		string langString = centeronchild.centeredObject.transform.FindChild("UILabel").GetComponent<UILabel>().text;
		foreach(KeyValuePair<string, string> pair in FRIENDLY_NAME){
			if(pair.Value == langString){
				I2.Loc.LocalizationManager.CurrentLanguage = pair.Key;
				PlayerPrefs.SetString("SavedLanguage", pair.Key);
				break;
			}
		}
	}
}
