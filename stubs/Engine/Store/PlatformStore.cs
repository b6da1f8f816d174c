// Stand-in for the platform store (Google Play / App Store billing).
using System;
using System.Collections.Generic;

/// <summary>
/// The phone's in-app purchase service as the game's BillingMgr sees it. A purchase always answers
/// not paid (cancelled) unless a test has called ApproveNext() first, which lets exactly the next
/// purchase succeed. A paid purchase answers with the store's result string
/// "itemId:orderId:time:token:signature:payload:state" (state 0 = purchased) and stays owned, so it
/// cannot be bought again, until it is consumed.
/// </summary>
public static class PlatformStore
{
	static bool m_ApproveNext = false;
	static int m_OrderSeq = 0;
	static Dictionary<string, string> m_Owned = new Dictionary<string, string>();	// product id → result

	/// <summary>
	/// Test's own call: the next purchase, and only that one, is paid.
	/// </summary>
	public static void ApproveNext()
	{
		m_ApproveNext = true;
	}

	/// <summary>
	/// Asks the store to sell productId; the answer comes through callback(paid, result), with a null
	/// result when not paid.
	/// </summary>
	public static void Purchase(string productId, string payload, Action<bool, string> callback)
	{
		bool approve = m_ApproveNext;
		m_ApproveNext = false;

		if (approve == false || string.IsNullOrEmpty(productId) || m_Owned.ContainsKey(productId))
		{
			callback(false, null);
			return;
		}

		m_OrderSeq++;
		string result = string.Join(":",
			productId,
			"GPA.0000-" + m_OrderSeq.ToString("D4"),
			DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(),
			"token" + m_OrderSeq,
			"",
			payload ?? "",
			"0");
		m_Owned[productId] = result;
		callback(true, result);
	}

	/// <summary>
	/// Result strings of the purchases paid and not yet consumed.
	/// </summary>
	public static string[] GetOwned()
	{
		string[] owned = new string[m_Owned.Count];
		m_Owned.Values.CopyTo(owned, 0);
		return owned;
	}

	/// <summary>
	/// Uses up an owned purchase; false when productId is not owned.
	/// </summary>
	public static bool Consume(string productId)
	{
		return productId != null && m_Owned.Remove(productId);
	}
}
