/*
 * A singleton string table. Init loads four bundled XML resources, reads the saved language and
 * calls changeLanguage, which parses the chosen file into localData and saves the choice.
 * getString then looks keys up in that dictionary. To switch language, set currentLanguage and
 * call changeLanguage again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LocalizationManager : MonoSingleton<LocalizationManager>
{
	private Dictionary <string,string> localData;
	
	private TextAsset enXml;
	private TextAsset deXml;
	private TextAsset frXml;
	private TextAsset ruXml;

	public string[] languageArray;
	public string currentLanguage;

	public override void Init()
	{
		languageArray = new string[]{"en", "de", "fr", "ru"};
		loadLocalXmls();
		
		currentLanguage = PlayerPrefs.GetString("CurrentLanguage");
		
		changeLanguage();
	}

	void loadLocalXmls()
	{
		enXml = (TextAsset) Resources.Load("TextAssets/en", typeof (TextAsset));
		deXml = (TextAsset) Resources.Load("TextAssets/de", typeof (TextAsset));
		frXml = (TextAsset) Resources.Load("TextAssets/fr", typeof (TextAsset));
		ruXml = (TextAsset) Resources.Load("TextAssets/ru", typeof (TextAsset));
	}

	public void changeLanguage()
	{
		// An empty or unknown code, including a first run with nothing saved, falls back to
		// English and saves "en".
		switch(currentLanguage)
		{
			case ("en"):
			{
				loadLocalXml(enXml);
				PlayerPrefs.SetString("CurrentLanguage", "en");
				break;
			}
				
			case ("de"):
			{
				loadLocalXml(deXml);
				PlayerPrefs.SetString("CurrentLanguage", "de");
				break;
			}

			case ("fr"):
			{
				loadLocalXml(frXml);
				PlayerPrefs.SetString("CurrentLanguage", "fr");
				break;
			}
				
			case ("ru"):
			{
				loadLocalXml(ruXml);
				PlayerPrefs.SetString("CurrentLanguage", "ru");
				break;
			}
				
			default:
			{
				loadLocalXml(enXml);
				PlayerPrefs.SetString("CurrentLanguage", "en");
				break;
			}
		}
	}

	public string getString(string name)
	{
		string returnString = null;
		
		// Reads the singleton's table rather than this instance's, so any instance gives the same
		// answer.
		MonoSingleton<LocalizationManager>.instance.localData.TryGetValue(name, out returnString);
		
		// A missing key logs an error and yields an empty string, never null.
		if (returnString == null)
		{
			Debug.LogError("STRING DOESN'T EXIST: ( " + name + " ) FOR LANG - " + Application.systemLanguage);
			return string.Empty;
		}
		
		// Turns literal backslash-n sequences from the XML text into real line breaks.
		returnString = returnString.Replace("\\n" , Environment.NewLine);
		return returnString;
	}

	private void loadLocalXml(TextAsset xmlData)
	{
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, external DTDs and entities are not fetched while loading.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlData.text);
		
		parseData(xmlDoc);
	}

	private void parseData(XmlDocument xmlDoc)
	{
		// Each load builds a fresh dictionary, which drops the previous language's strings; a
		// repeated key keeps its last value.
		localData = new Dictionary <string,string>();

		// Expects a root properties element with entry children; each entry is keyed by its key
		// attribute, and its value is its inner text.
		XmlNodeList nodes = xmlDoc.SelectNodes("properties/entry");

		foreach (XmlNode node in nodes)
		{
			localData[node.Attributes.GetNamedItem("key").Value] = node.InnerText.ToString();
		}
	}
}
