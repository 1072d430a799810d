// Stands in for store billing behind the game's purchase proxy. It keeps the products asked for and,
// only when a test sets `paying`, the ones paid; otherwise nothing is paid.
using System.Collections.Generic;

public static class PurchaseProxy
{
	public static bool paying;
	public static readonly List<string> requested = new List<string>();
	public static readonly List<string> paid = new List<string>();

	public static void Purchase(string productId)
	{
		requested.Add(productId);
		if (paying) paid.Add(productId);
	}
}
