// Stand-in for the Android native plug-in's Google Analytics: views and events are printed.
using UnityEngine;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	public void SendView(string appScreen)
	{
		Debug.Log("Analytics view: " + appScreen);
	}

	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics event: " + category + " / " + action + " / " + label);
	}
}
