// Stand-in for the OpenIAB billing plug-in: no store. A purchase answers unpaid and raises
// nothing, unless a test's own call has set answerPaid, when UIEventTrigger(0) is raised.
using System;
using UnityEngine;

public static class OpenIABEventManager
{
	public static event Action<int> UIEventTrigger;
	internal static void Raise(int id) { if (UIEventTrigger != null) UIEventTrigger(id); }
	internal static void Clear() { UIEventTrigger = null; }
}

public class OpenIABPurchaseHandler : MonoBehaviour
{
	/// <summary>Set by a test's own call only.</summary>
	public static bool answerPaid;

	public void purchaseRemoveAdds()
	{
		Debug.Log("OpenIAB: remove ads " + (answerPaid ? "paid" : "not paid"));
		if (answerPaid) OpenIABEventManager.Raise(0);
	}
}
