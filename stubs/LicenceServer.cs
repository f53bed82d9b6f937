// Stand-in for the vendor's licence server that VendorLicense asks. It can't be had here, so it always
// refuses: no vendor, product, key or date makes it grant.
namespace NinjaTrader.NinjaScript
{
	internal static class LicenceServer
	{
		/// <summary>
		/// Always false: the licence is refused.
		/// </summary>
		public static bool Verify(string vendor, string product, object custom)
		{
			return false;
		}
	}
}
