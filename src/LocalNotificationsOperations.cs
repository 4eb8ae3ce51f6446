/*
 * At scene load, replaces the app's three reminder notifications. It cancels the ids saved in
 * PlayerPrefs and schedules new ones about 3, 5 and 7 days ahead through the Android plugin,
 * saving their ids so the next load can cancel them.
 */
using System;
using UnityEngine;
using Prime31;


public class LocalNotificationsOperations : MonoBehaviour
{
	public static LocalNotificationsOperations instance;

	void Awake()
	{
		// A second instance logs and returns before scheduling, so only the first copy touches the
		// notifications.
		if( instance )
		{
			print( "Only one instance of the PushNotificationOperations script in a scene is allowed" );
			return;
		}
		
		localisationLoaded();

		instance = this;
	}

	void localisationLoaded()
	{
		DateTime endsTime_1 = DateTime.Now;
		endsTime_1 = endsTime_1.AddDays(3);

		DateTime endsTime_2 = DateTime.Now;
		endsTime_2 = endsTime_2.AddDays(5);

		DateTime endsTime_3 = DateTime.Now;
		endsTime_3 = endsTime_3.AddDays(7);

		// Each delay is in seconds, a bit under 259200 for three days because Now is read again,
		// and it is truncated to an int.
		var timeSpan_1 = endsTime_1.Subtract(DateTime.Now);
		var timeSpan_2 = endsTime_2.Subtract(DateTime.Now);
		var timeSpan_3 = endsTime_3.Subtract(DateTime.Now);
		
		// A missing key reads as 0, so the first run cancels id 0.
		EtceteraAndroid.cancelNotification(PlayerPrefs.GetInt("Notif_1_id"));
		EtceteraAndroid.cancelNotification(PlayerPrefs.GetInt("Notif_2_id"));
		EtceteraAndroid.cancelNotification(PlayerPrefs.GetInt("Notif_3_id"));
		
		//////////// FIRST NOTIFICATIONS
		int not_1_identifier = EtceteraAndroid.scheduleNotification((long)(int)timeSpan_1.TotalSeconds, "High Burger", "High Burger", "A proven cure for boredom!", string.Empty, -1);
		PlayerPrefs.SetInt("Notif_1_id", not_1_identifier);
		
		int not_2_identifier = EtceteraAndroid.scheduleNotification((long)(int)timeSpan_2.TotalSeconds, "High Burger", "High Burger", "How about a game or two?", string.Empty, -1);
		PlayerPrefs.SetInt("Notif_2_id", not_2_identifier);
		
		int not_3_identifier = EtceteraAndroid.scheduleNotification((long)(int)timeSpan_3.TotalSeconds, "High Burger", "High Burger", "You haven't played in a while - come and get your groove on!", String.Empty, -1);
		PlayerPrefs.SetInt("Notif_3_id", not_3_identifier);
	}
}
