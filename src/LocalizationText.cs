/*
 * Sets a sibling Text component to the Chinese string for Chinese, otherwise to the English
 * string. It applies the current language on enable and tracks changes while enabled.
 */
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
	[SerializeField]
	private string ChineseText;

	[SerializeField]
	private string EnglishText;

	private Text _text;

	private void OnEnable()
	{
		// Cached on the first enable so later enables skip the lookup.
		if (_text == null)
		{
			_text = GetComponent<Text>();
		}
		Singleton<App>.Instance.Model.OnLanguageChange += LanguageChange;
		LanguageChange(Singleton<App>.Instance.Model.Language);
	}

	private void OnDisable()
	{
		Singleton<App>.Instance.Model.OnLanguageChange -= LanguageChange;
	}

	private void LanguageChange(LanguageType languageType)
	{
		_text.text = ((languageType == LanguageType.Chinese) ? ChineseText : EnglishText);
	}
}
