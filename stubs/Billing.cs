// Stand-in for the app store's billing service that PurchaseHandler asks. It answers every purchase
// unpaid; only a test's own call to AnswerPaid makes it answer paid.
using UnityEngine;

public static class Billing
{
	static bool paid;

	public static void AnswerPaid (bool answer)
	{
		paid = answer;
	}

	public static bool Buy (string item)
	{
		Debug.Log ("Billing " + item + (paid ? ": paid" : ": unpaid"));
		return paid;
	}
}
