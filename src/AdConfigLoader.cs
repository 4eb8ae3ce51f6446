/*
 * Downloads an ad configuration in plist-style XML from a URL held by MyData. If the download
 * reports an error or the text does not parse, it uses the TextAsset assigned in the inspector
 * instead. ParseAdConfigXml then copies the ad switch, the click count and per-service percentages
 * into MyData, and also stores the switch in PlayerPrefs. The object survives scene loads, so the
 * download can finish after a scene change.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class AdConfigLoader : MonoBehaviour {
	
	public TextAsset adConfigXmlData;
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, which lets it wait on the download below.
	/// </summary>
	IEnumerator Start() {
		// load xml file
		
		string url = string.Empty;;
		
		url = MonoSingleton<MyData>.instance.AndroidAdConfigURL;
						
		WWW www = new WWW(url);
		
		// Suspends the coroutine until the request finishes; error and text are only meaningful
		// after this.
		yield return www;
		 
		if (www.error == null) {
			
			XmlDocument xmlDoc = new XmlDocument();
			// External DTDs and entities named in the downloaded text are not fetched while
			// parsing.
			xmlDoc.XmlResolver = null;
			
			try {
			xmlDoc.LoadXml(www.text);
			} catch {
				Debug.Log("Wrong xml");
				// Text that is not XML, such as an error page, falls back to the bundled asset
				// like a failed download.
				if (adConfigXmlData) {
					xmlDoc.LoadXml(adConfigXmlData.text);
				}
			}
			ParseAdConfigXml(xmlDoc);
			
		} else {
			Debug.Log("ERROR: " + www.error); 
			
			if (adConfigXmlData) {
				
				XmlDocument xmlDoc = new XmlDocument();
			
				try {
				xmlDoc.LoadXml(adConfigXmlData.text);
				} catch {
					Debug.Log("Wrong xml");
				}
				ParseAdConfigXml(xmlDoc);
			}
		}
		
	}
	
	void ParseAdConfigXml(XmlDocument xmlDoc) {
		// Expects a dict whose children alternate key and value elements; if the node is absent,
		// the scalar settings in MyData are left as they were.
		XmlNode root = xmlDoc.SelectSingleNode("plist/dict");
		
		 
		if (root != null) {
			int nodeCount = root.ChildNodes.Count;
					
			// Walks the children as key/value pairs, and the i + 1 bound drops a trailing key that
			// has no value. For example, key EnableAds, true, key NumberOfClicks, integer 5 gives
			// pairs at 0 and 2: ads are enabled, PlayerPrefs gets "true" and the click count
			// becomes 5.
			for(int i = 0; i + 1 < nodeCount; i+=2)
			{
				XmlNode node = root.ChildNodes.Item(i);
				XmlNode contentNode = root.ChildNodes.Item(i+1);
				
				if (node.InnerText.Equals("EnableAds")) {
					// The boolean is the value element's name, such as an empty true element, so
					// any other element leaves the flag and PlayerPrefs unchanged.
					if (contentNode.Name.Equals("true")) {
						MonoSingleton<MyData>.instance.IS_ADS_ENABLE = true;
						PlayerPrefs.SetString("EnableAds","true");
					} else if (contentNode.Name.Equals("false")) {
						MonoSingleton<MyData>.instance.IS_ADS_ENABLE = false;
						PlayerPrefs.SetString("EnableAds","false");
					}					
				}
				
				if (node.InnerText.Equals("NumberOfClicks")) {
					// XmlConvert.ToInt16 throws if the text is not a whole number in the Int16
					// range.
					MonoSingleton<MyData>.instance.adConfigNumberOfClick = XmlConvert.ToInt16(contentNode.InnerText);
				}
			}
			
			if (MonoSingleton<MyData>.instance.IS_ADS_ENABLE) {
				Debug.Log("Ads are ENABLED from AdConfig file");
			} else {
				Debug.Log("Ads are DISABLED from AdConfig file");
			}
		}
		
		// Each nested array gives a service name in its string child and a percent in its integer
		// child; any service other than the two checked is ignored.
		foreach(XmlNode xmlNode in xmlDoc.SelectNodes("plist/dict/array/array")) {
			string adService = xmlNode.SelectSingleNode("string").InnerText;
			if (adService.Equals("Chartboost")) {
				MonoSingleton<MyData>.instance.adConfigChartboostPercent = XmlConvert.ToInt16(xmlNode.SelectSingleNode("integer").InnerText);
			} else if (adService.Equals("TapForTap")) {
				MonoSingleton<MyData>.instance.adConfigTapForTapPercent = XmlConvert.ToInt16(xmlNode.SelectSingleNode("integer").InnerText); 
			}
		}
		
		Debug.Log("The Number of click are : " + MonoSingleton<MyData>.instance.adConfigNumberOfClick + "\n" +
			"Chartboost percent are : " + MonoSingleton<MyData>.instance.adConfigChartboostPercent + "\n" +
			"TapForTap percent are : " + MonoSingleton<MyData>.instance.adConfigTapForTapPercent);
	}
}
