// Stands in for the analytics service: events are written to the log.
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent(string eventId)
	{
		Debug.Log("Analytics: design event " + eventId);
	}

	public void LogBusinessEvent(int amount, string currency, string itemId, string purchaseData, string signature)
	{
		Debug.Log("Analytics: business event " + itemId + " " + amount + " " + currency);
	}
}
