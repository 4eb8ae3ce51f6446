// Stand-in for the Prime31 Android plug-ins: Etcetera (native alerts, web views, mail, review
// prompt, local notifications), Google in-app billing and Flurry analytics. Alerts stay open until
// the driver answers them; billing answers on a later frame and is unpaid unless a test approved
// the product itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		internal static string[] openAlert;

		// Scheduled reminders and the last id outlive a launch, as on a device: they are kept in
		// Notifications.json beside PlayerPrefs.json.
		class Scheduled
		{
			public int lastId { get; set; }
			public HashSet<int> ids { get; set; } = new HashSet<int>();
		}

		static Scheduled scheduled = new Scheduled();
		internal static HashSet<int> notifications { get { return scheduled.ids; } }

		public static void showAlert(string title, string message, string positiveButton, string negativeButton)
		{
			openAlert = new[] { title, message, positiveButton, negativeButton };
			Debug.Log("[alert] " + title + " | " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		}

		/// <summary>Stand-in entry: presses the open alert's button with this text.</summary>
		public static bool answerAlert(string buttonText)
		{
			if (openAlert == null || !openAlert.Skip(2).Contains(buttonText)) return false;
			openAlert = null;
			EtceteraAndroidManager.Raise(buttonText);
			return true;
		}

		public static void showWebView(string url) { Debug.Log("[web view] " + url); }

		public static void showEmailComposer(string toAddress, string subject, string body, bool isHTML)
		{
			Debug.Log("[mail] to " + toAddress + " subject " + subject + " body " + body);
		}

		public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
		{
			Debug.Log("[review prompt] " + title + " | " + message);
		}

		public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
		{
			notifications.Add(++scheduled.lastId);
			Application.WriteData("Notifications.json", scheduled);
			Debug.Log("[notification] #" + scheduled.lastId + " in " + secondsFromNow + " s: " + tickerText);
			return scheduled.lastId;
		}

		public static void cancelNotification(int notificationId)
		{
			if (!notifications.Remove(notificationId)) return;
			Application.WriteData("Notifications.json", scheduled);
			Debug.Log("[notification] cancelled #" + notificationId);
		}

		internal static void Reset()
		{
			openAlert = null;
			scheduled = Application.ReadData<Scheduled>("Notifications.json");
		}
	}

	public static class EtceteraAndroidManager
	{
		public static event Action<string> alertButtonClickedEvent;

		internal static void Raise(string text) { alertButtonClickedEvent?.Invoke(text); }

		internal static void Reset() { alertButtonClickedEvent = null; }
	}

	public class GooglePurchase
	{
		public string productId;
	}

	public static class GoogleIAB
	{
		static bool started;
		static readonly List<string> pending = new List<string>();
		static readonly HashSet<string> approved = new HashSet<string>();

		public static void init(string publicKey)
		{
			started = true;
			Debug.Log("[billing] started");
		}

		public static bool areSubscriptionsSupported() { return started; }

		public static void purchaseProduct(string productId)
		{
			pending.Add(productId);
			Debug.Log("[billing] purchase " + productId);
		}

		/// <summary>For a test's own call only: the next purchase of this product is paid.</summary>
		public static void approveForTest(string productId) { approved.Add(productId); }

		internal static void Answer()
		{
			foreach (string productId in pending.ToList())
			{
				pending.Remove(productId);
				if (approved.Remove(productId))
				{
					Debug.Log("[billing] paid " + productId);
					GoogleIABManager.Succeed(new GooglePurchase { productId = productId });
				}
				else
				{
					Debug.Log("[billing] not paid " + productId);
					GoogleIABManager.Fail("purchase of " + productId + " was not paid");
				}
			}
		}

		internal static void Reset() { started = false; pending.Clear(); approved.Clear(); }
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;

		internal static void Succeed(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
		internal static void Fail(string error) { purchaseFailedEvent?.Invoke(error); }

		internal static void Reset() { purchaseSucceededEvent = null; purchaseFailedEvent = null; }
	}

	public static class FlurryAnalytics
	{
		public static void logEvent(string eventName) { Debug.Log("[flurry] " + eventName); }

		public static void logEvent(string eventName, bool isTimed) { Debug.Log("[flurry] " + eventName); }

		public static void logEvent(string eventName, Dictionary<string, string> parameters)
		{
			Debug.Log("[flurry] " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
