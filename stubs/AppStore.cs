// Stand-in for the app store's billing; it is not the store and takes no payment. Asked to buy a
// product, it answers unpaid, unless a test's own call has approved that one purchase.
using System.Collections.Generic;

public static class AppStore {
	static List<string> approved = new List<string> ();

	// Only tests call this: the next purchase of productId answers paid.
	public static void Approve (string productId) {
		approved.Add (productId);
	}

	public static bool Buy (string productId) {
		return approved.Remove (productId);
	}
}
