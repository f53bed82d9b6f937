// Stand-in for the host's resource strings (NinjaTrader.Custom.Resource): the name and description of
// BOP, taken from the BOP summary in Strategy.cs.
namespace NinjaTrader.Custom
{
	public static class Resource
	{
		public static string NinjaScriptIndicatorNameBOP
		{
			get { return "BOP"; }
		}

		public static string NinjaScriptIndicatorDescriptionBOP
		{
			get { return "The Balance of Power indicator measures the market strength of buyers against sellers by assessing the ability of each side to drive prices to an extreme level. The calculation is: Balance of Power = (Close price - Open price)/(High Price - Low Price)"; }
		}
	}
}
