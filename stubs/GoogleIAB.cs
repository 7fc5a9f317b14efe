// Plain stand-in for Google Play billing: there is no store here, so every purchase is answered
// unpaid. Only a test's own call may set answerPaid.
using System;

public class GoogleIAB {
	internal static GoogleIAB instance;
	internal bool answerPaid;

	/// <summary>Raised with the product id and whether it was paid.</summary>
	public event Action<string, bool> purchaseAnswered;

	public static GoogleIAB Instance() {
		if (instance == null) instance = new GoogleIAB();
		return instance;
	}

	public void Purchase(string sku) {
		Console.WriteLine("Google Play: purchase of " + sku + (answerPaid ? " paid" : " not paid"));
		if (purchaseAnswered != null) purchaseAnswered(sku, answerPaid);
	}
}
