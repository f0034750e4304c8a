// Stand-in for the app store's billing service: no store is here, so a purchase answers unpaid.
public static class Billing
{
	static bool paysNext;

	/// <summary>Asks the store to buy a product; true when it is paid.</summary>
	public static bool purchase(string productId)
	{
		bool paid = paysNext;
		paysNext = false;
		return paid;
	}

	/// <summary>For a test's own call only: the next purchase answers paid.</summary>
	public static void payNextForTest()
	{
		paysNext = true;
	}
}
