/*
 * Holds game-balance numbers as string pairs read from a bundled XML TextAsset, using the kids
 * file in kids mode and the standard file otherwise. Init and changeBalanceXML reload the table
 * for the current mode. getRemoteXML downloads a file for the current mode and reloads the
 * standard bundled file on error. Lookups add a level range taken from MyData's current level to a
 * key prefix and return the value as a float.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

public class BalanceManager : MonoSingleton<BalanceManager> {

	Dictionary<string, string> localData;
	
	TextAsset balanceXml;	
	
	public override void Init() {
		
		if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kKids) {
			balanceXml = Resources.Load("TextAssets/kidsBalanceXml", typeof(TextAsset)) as TextAsset;
		} else {
			//always load N+S
			balanceXml = Resources.Load("TextAssets/balanceXml", typeof(TextAsset)) as TextAsset;
		}
		
		loadLocalXml(balanceXml);		
	}
	
	IEnumerator getRemoteXML() {
		// load xml file
		string url = "http://public.burgerstudio.example/mobile/high_burger/balanceXml.xml";
		
		if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kKids) {
			url = "http://public.burgerstudio.example/mobile/high_burger/kidsBalanceXml.xml";
		} else {
			url = "http://public.burgerstudio.example/mobile/high_burger/balanceXml.xml";
		}
		
		WWW www = new WWW(url);
		
		yield return www;
		
		if (www.error == null) {
			
			XmlDocument xmlDoc = new XmlDocument(); 
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			parseData(xmlDoc);
		} else {
			
			// On a download error this loads the standard file, even in kids mode.
			balanceXml = Resources.Load("TextAssets/balanceXml", typeof(TextAsset)) as TextAsset;
			loadLocalXml(balanceXml);
		}
	}
	
	public void changeBalanceXML() {
		
		if (MonoSingleton<MyData>.instance.sCurrentGameMode == MyData.GameMode.kKids) {
			balanceXml = Resources.Load("TextAssets/kidsBalanceXml", typeof(TextAsset)) as TextAsset;
		} else {
			//always load N+S
			balanceXml = Resources.Load("TextAssets/balanceXml", typeof(TextAsset)) as TextAsset;
		}
		
		loadLocalXml(balanceXml);
	}
	
	public float getValue(string name) {
		
		string value = null;
		
		// Reads the table held by the singleton instance.
		MonoSingleton<BalanceManager>.instance.localData.TryGetValue(name, out value);
						
		// A key that was never loaded logs an error and returns 0, and callers get that 0 as an
		// ordinary value.
		if (value == null) {
			Debug.LogError("KEY DOESN'T EXIST: ( " + name + " ) ");
			return 0;
		}
		
		// The XML decimals use a dot whatever the device's culture.
		return float.Parse(value, CultureInfo.InvariantCulture);
	}
	
	public int getCurrentRecipeProducts () {
		string keyName = "ItmesPerLevels:" + getLevelinterval();
		// The cast truncates toward zero, so 7.9 in the XML gives 7.
		return (int)getValue(keyName);
	}
	
	public float getSpawningRateForSpawnType(string itemType) {
		// The key is the prefix followed directly by the range, such as "X1-5". It is built the
		// same way as in getDropSpeedForSpawnType, so the two differ only through the prefix each
		// caller passes.
		string keyName = itemType + getLevelinterval();
		float value = getValue(keyName);
		return value;
	}
	
	public float getDropSpeedForSpawnType(string itemType) {
		string keyName = itemType + getLevelinterval();
		float value = getValue(keyName);
		return value;
	}
	
	string getLevelinterval() {
		// A boundary level belongs to the higher range: level 4 gives "1-5", level 5 gives "5-10",
		// and 30 or above gives "30+".
		if (MonoSingleton<MyData>.instance.sCurrentLevel < 5) {
			return "1-5";
		} else if (MonoSingleton<MyData>.instance.sCurrentLevel < 10) {
			return "5-10";
		} else if (MonoSingleton<MyData>.instance.sCurrentLevel < 15) {
			return "10-15";
		} else if (MonoSingleton<MyData>.instance.sCurrentLevel < 20) {
			return "15-20";
		} else if (MonoSingleton<MyData>.instance.sCurrentLevel < 25) {
			return "20-25";
		} else if (MonoSingleton<MyData>.instance.sCurrentLevel < 30) {
			return "25-30";
		}
		return "30+";
	}
	
	private void loadLocalXml(TextAsset xmlData) {
		XmlDocument xmlDoc = new XmlDocument(); 
		xmlDoc.LoadXml(xmlData.text);
		parseData(xmlDoc);
	}
	
	private void parseData(XmlDocument xmlDoc) {
		// Each load starts a new dictionary, so keys from an earlier file do not carry over; a
		// repeated key keeps its last value.
		localData = new Dictionary<string, string>();
		XmlNodeList nodeList = xmlDoc.SelectNodes("properties/entry");
		foreach(XmlNode xmlNode in nodeList) {
			// Each entry element under a properties root maps its key attribute to its text.
			localData[xmlNode.Attributes.GetNamedItem("key").Value] = xmlNode.InnerText.ToString();
		}
	}
}
