#region Using declarations
using System;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Factory calls for the project's own indicators. Each returns the indicator this script already
	/// hosts for the same input and settings, else builds one with each setting on the property of
	/// that name, hosted on this script's bars and started.
	/// </summary>
	public partial class Indicator
	{
		/// <summary>
		/// BOP
		/// The Balance of Power indicator measures the market strength of buyers against sellers by assessing the ability of each side to drive prices to an extreme level. The calculation is: Balance of Power = (Close price - Open price)/(High Price - Low Price)
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.BOP BOP(int smooth)
		{
			return BOP(Input, smooth);
		}

		/// <summary>
		/// BOP
		/// The Balance of Power indicator measures the market strength of buyers against sellers by assessing the ability of each side to drive prices to an extreme level. The calculation is: Balance of Power = (Close price - Open price)/(High Price - Low Price)
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.BOP BOP(ISeries<double> input, int smooth)
		{
			return CacheIndicator<NinjaTrader.NinjaScript.Indicators.BOP>(input,
				cached => cached.Smooth == smooth,
				() => new NinjaTrader.NinjaScript.Indicators.BOP() { Smooth = smooth });
		}

		/// <summary>
		/// TorveRelDS
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelDS TorveRelDS(ISeries<double> input, int dSTLen, int priceactionFilter, int fastTracker, int slowTracker, int turnoffaudio, int barsoff)
		{
			return CacheIndicator<NinjaTrader.NinjaScript.Indicators.TorveRelDS>(input,
				cached => cached.DSTLen == dSTLen && cached.PriceactionFilter == priceactionFilter && cached.FastTracker == fastTracker && cached.SlowTracker == slowTracker && cached.Turnoffaudio == turnoffaudio && cached.Barsoff == barsoff,
				() => new NinjaTrader.NinjaScript.Indicators.TorveRelDS() { DSTLen = dSTLen, PriceactionFilter = priceactionFilter, FastTracker = fastTracker, SlowTracker = slowTracker, Turnoffaudio = turnoffaudio, Barsoff = barsoff });
		}

		/// <summary>
		/// TorveRelEMA
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelEMA TorveRelEMA(ISeries<double> input, int eMA7, int eMA14, int eMA21, int eMATurbo, int turnoffbars, int turnoffarrows, int turnoffAudio)
		{
			return CacheIndicator<NinjaTrader.NinjaScript.Indicators.TorveRelEMA>(input,
				cached => cached.EMA7 == eMA7 && cached.EMA14 == eMA14 && cached.EMA21 == eMA21 && cached.EMATurbo == eMATurbo && cached.Turnoffbars == turnoffbars && cached.Turnoffarrows == turnoffarrows && cached.TurnoffAudio == turnoffAudio,
				() => new NinjaTrader.NinjaScript.Indicators.TorveRelEMA() { EMA7 = eMA7, EMA14 = eMA14, EMA21 = eMA21, EMATurbo = eMATurbo, Turnoffbars = turnoffbars, Turnoffarrows = turnoffarrows, TurnoffAudio = turnoffAudio });
		}

		/// <summary>
		/// TorveRelMACD
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelMACD TorveRelMACD(ISeries<double> input, int fast, int slow, int smooth)
		{
			return CacheIndicator<NinjaTrader.NinjaScript.Indicators.TorveRelMACD>(input,
				cached => cached.Fast == fast && cached.Slow == slow && cached.Smooth == smooth,
				() => new NinjaTrader.NinjaScript.Indicators.TorveRelMACD() { Fast = fast, Slow = slow, Smooth = smooth });
		}

		/// <summary>
		/// TorveRelPriceEnvy
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelPriceEnvy TorveRelPriceEnvy(ISeries<double> input, int turnoffChartShading, int riseamdFall, int eMAFast, int eMASlow)
		{
			return CacheIndicator<NinjaTrader.NinjaScript.Indicators.TorveRelPriceEnvy>(input,
				cached => cached.TurnoffChartShading == turnoffChartShading && cached.RiseamdFall == riseamdFall && cached.EMAFast == eMAFast && cached.EMASlow == eMASlow,
				() => new NinjaTrader.NinjaScript.Indicators.TorveRelPriceEnvy() { TurnoffChartShading = turnoffChartShading, RiseamdFall = riseamdFall, EMAFast = eMAFast, EMASlow = eMASlow });
		}
	}
}
