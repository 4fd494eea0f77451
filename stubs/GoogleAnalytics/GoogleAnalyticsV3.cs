// Stand-in for the Google Analytics plug-in: hits are logged, nothing is sent.
using UnityEngine;

/// <summary>
/// LogEvent only writes the hit's fields to the console, while the plug-in sends the hit.
/// </summary>
public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Debug.Log("Analytics: session started"); }
	public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
	public void LogEvent(EventHitBuilder builder)
	{
		Debug.Log("Analytics: event " + builder.category + " / " + builder.action + " / " + builder.label + " / " + builder.value);
	}
}

public class EventHitBuilder
{
	internal string category, action, label;
	internal long value;
	public EventHitBuilder SetEventCategory(string text) { category = text; return this; }
	public EventHitBuilder SetEventAction(string text) { action = text; return this; }
	public EventHitBuilder SetEventLabel(string text) { label = text; return this; }
	public EventHitBuilder SetEventValue(long number) { value = number; return this; }
}
