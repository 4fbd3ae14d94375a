// Stand-in for the phone store's billing service. It connects to nothing and answers every
// purchase unpaid; only a test's own call to AnswerPaid makes it answer paid.
using UnityEngine;

public static class StoreBilling
{
	static bool paid;

	public static void AnswerPaid (bool value)
	{
		paid = value;
	}

	public static void Connect ()
	{
		Debug.Log ("Store billing connected");
	}

	public static bool Purchase (string productId)
	{
		Debug.Log ("Store: " + productId + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
