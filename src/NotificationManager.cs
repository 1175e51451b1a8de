/*
 * Exposes static app-lifecycle hooks for local notifications. ResetLocalNotifications clears
 * notifications and then schedules the retention notice. OnAppStop schedules the recharge and
 * arena notices, and both notify callbacks clear notifications.
 */
using UnityEngine;

public class NotificationManager : ScriptableObject
{
	public NotificationManager(){}
	private static NotificationManager mInstance = null;
	/// <summary>
	/// Created on first access and reused afterwards.
	/// </summary>
	public static NotificationManager instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new NotificationManager();
			}
			return mInstance;
		}
	}

	public static void ClearNotifications()
	{
	}
	
	public static void ResetLocalNotifications()
	{
		ClearNotifications();
		ScheduleRetaintionNotify();
	}

	public static void OnAppStart()
	{

	}
	
	public static void OnAppStop()
	{
		ScheduleRechargeNotify();
		ScheduleArenaNotify();
	}

	public static void OnLocalNotify()
	{
		ClearNotifications();
	}

	public static void OnRemoteNotify()
	{
		ClearNotifications();
	}

	private static bool CancelLocalNotification(string alertBody)
	{
		bool retVal = false;

		return retVal;
	}

	private static bool isUserLogedin()
	{
		return true;
	}

	public static void ScheduleRetaintionNotify()
	{
	}

	public static void ScheduleRechargeNotify()
	{
		if (isUserLogedin ()) 
		{
			// The recharge case applies only while the player's Energy is below EnergyMax.
			if( PlayerInfomation.Instance.Energy < PlayerInfomation.Instance.EnergyMax )
			{
			}
		}
	}
	
	public static void ScheduleArenaNotify()
	{
		if (isUserLogedin ()) 
		{
		}
	}
}
