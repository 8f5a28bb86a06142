/*
 * On start, clears every scheduled local notification and books three new ones, with ids 1 to 3,
 * for one, three and seven days later (86400 seconds per day). Each gets a randomly chosen message
 * set. The three string arrays are indexed in parallel, so entry i of each belongs together.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class Notification : MonoBehaviour{
	string[] titles={"Your Team Needs You", "Come On", "Long Time No See", "Practice Makes Perfect"};
	string[] subTitles={"Come on, the game will start now!", "Your opponent will win the game!", "Show us your good skill, Goalie!", "To be the hard rock goalie in the World!"};
	string[] tickers={"Goalie, your team needs you!", "Save the team!", "Long time no see", "Practice makes perfect"};
	
void Start(){
		int count=titles.Length;
		// The three picks are independent and may repeat; the int form of Random.Range excludes
		// its upper bound, so each index stays between 0 and 3.
		int idx=Random.Range(0, count);
		int idx2=Random.Range(0, count);
		int idx3=Random.Range(0, count);
		
		// Cancelling first means each launch replaces the pending reminders instead of adding to
		// them.
		CancelAll();
		
		ScheduleCustom(1, System.TimeSpan.FromSeconds(24*3600), titles[idx], subTitles[idx], tickers[idx]);
		ScheduleCustom(2, System.TimeSpan.FromSeconds(24*3600*3), titles[idx2], subTitles[idx2], tickers[idx2]);
		ScheduleCustom(3, System.TimeSpan.FromSeconds(24*3600*7), titles[idx3], subTitles[idx3], tickers[idx3]);
}
	
	public void ScheduleCustom(int id, System.TimeSpan timespan, string title, string subtitle, string ticker)
	{
		NotificationParams notificationParams = new NotificationParams
		{
			Id = id,
			Delay = timespan,
			Title = title,
			Message = subtitle,
			Ticker = ticker,
			Sound = true,
			Vibrate = true,
			Light = true,
			SmallIcon = NotificationIcon.Bell,
			SmallIconColor = new Color(0, 0.5f, 0),
			LargeIcon = "app_icon",
		};
		
		NotificationManager.SendCustom(notificationParams);
	}
	
	public void CancelAll()
	{
		NotificationManager.CancelAll();
	}	
}
