#region Using declarations
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Windows;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
#endregion

namespace NinjaTrader.NinjaScript.Strategies
{
	/// <summary>
	/// Base for strategies that gives short calls to indicators. Each indicator has two overloads:
	/// one uses the strategy's Input, the other takes an explicit price series. Both go through the
	/// same helper instance.
	/// </summary>
	public class Strategy : NinjaTrader.Gui.NinjaScript.StrategyRenderBase
	{
		/// <summary>
		/// Single shared helper that all indicator wrappers go through. It is assigned only in the
		/// constructor, so every method below depends on that constructor having run and none of
		/// them checks it for null.
		/// </summary>
		private NinjaTrader.NinjaScript.Indicators.Indicator indicator;

		public Strategy()
		{
			// Every wrapper below forwards to this one helper, so it is created once per strategy
			// and registered with Parent set to this strategy; the lock is held because
			// NinjaScripts is a shared collection and another thread could be adding to it at the
			// same time.
			lock (NinjaScripts) { NinjaScripts.Add(indicator = new NinjaTrader.NinjaScript.Indicators.Indicator() { Parent = this }); }
		}
		
		/// <summary>
		/// WoodiesCCI
		/// 
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.WoodiesCCI WoodiesCCI(int chopIndicatorWidth, int neutralBars, int period, int periodEma, int periodLinReg, int periodTurbo, int sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			// The overload without a series always passes Input, so the result follows whatever
			// series the strategy is currently running on; pass a series to the other overload to
			// pin a different one.
			return indicator.WoodiesCCI(Input, chopIndicatorWidth, neutralBars, period, periodEma, periodLinReg, periodTurbo, sideWinderLimit0, sideWinderLimit1, sideWinderWidth);
		}

		/// <summary>
		/// WoodiesCCI
		/// 
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.WoodiesCCI WoodiesCCI(ISeries<double> input, int chopIndicatorWidth, int neutralBars, int period, int periodEma, int periodLinReg, int periodTurbo, int sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			// The caller's series is passed on unchanged and the nine settings keep the same
			// order, so reordering parameters here would silently swap the two side-winder limits
			// or the several periods.
			return indicator.WoodiesCCI(input, chopIndicatorWidth, neutralBars, period, periodEma, periodLinReg, periodTurbo, sideWinderLimit0, sideWinderLimit1, sideWinderWidth);
		}

		/// <summary>
		/// WoodiesPivots
		/// 
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.WoodiesPivots WoodiesPivots(NinjaTrader.NinjaScript.Indicators.HLCCalculationModeWoodie priorDayHlc, int width)
		{
			// Uses the strategy's own Input together with the chosen prior-day HLC mode and width.
			return indicator.WoodiesPivots(Input, priorDayHlc, width);
		}

		/// <summary>
		/// WoodiesPivots
		/// 
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.WoodiesPivots WoodiesPivots(ISeries<double> input, NinjaTrader.NinjaScript.Indicators.HLCCalculationModeWoodie priorDayHlc, int width)
		{
			// Same as the Input overload except that the caller chooses the series.
			return indicator.WoodiesPivots(input, priorDayHlc, width);
		}

		/// <summary>
		/// TorveRelDS
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelDS TorveRelDS(int dSTLen, int priceactionFilter, int fastTracker, int slowTracker, int turnoffaudio, int barsoff)
		{
			// The audio and offset settings are passed as plain integers in the same position as
			// the helper's parameters; keep both overloads in step if one changes.
			return indicator.TorveRelDS(Input, dSTLen, priceactionFilter, fastTracker, slowTracker, turnoffaudio, barsoff);
		}

		/// <summary>
		/// TorveRelDS
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelDS TorveRelDS(ISeries<double> input, int dSTLen, int priceactionFilter, int fastTracker, int slowTracker, int turnoffaudio, int barsoff)
		{
			// Explicit-series form; the arguments keep exactly the order of the helper's own call.
			return indicator.TorveRelDS(input, dSTLen, priceactionFilter, fastTracker, slowTracker, turnoffaudio, barsoff);
		}

		/// <summary>
		/// TorveRelEMA
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelEMA TorveRelEMA(int eMA7, int eMA14, int eMA21, int eMATurbo, int turnoffbars, int turnoffarrows, int turnoffAudio)
		{
			// The seven integer settings are positional, so eMA7, eMA14, eMA21 and eMATurbo must
			// stay in this order to reach the matching averages.
			return indicator.TorveRelEMA(Input, eMA7, eMA14, eMA21, eMATurbo, turnoffbars, turnoffarrows, turnoffAudio);
		}

		/// <summary>
		/// TorveRelEMA
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelEMA TorveRelEMA(ISeries<double> input, int eMA7, int eMA14, int eMA21, int eMATurbo, int turnoffbars, int turnoffarrows, int turnoffAudio)
		{
			// Explicit-series form of the call above, with the same argument order.
			return indicator.TorveRelEMA(input, eMA7, eMA14, eMA21, eMATurbo, turnoffbars, turnoffarrows, turnoffAudio);
		}

		/// <summary>
		/// TorveRelMACD
		///
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelMACD TorveRelMACD(int fast, int slow, int smooth)
		{
			// Fast, slow and smooth are handed over as given; nothing here checks that fast is
			// shorter than slow.
			return indicator.TorveRelMACD(Input, fast, slow, smooth);
		}

		/// <summary>
		/// TorveRelMACD
		///
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelMACD TorveRelMACD(ISeries<double> input, int fast, int slow, int smooth)
		{
			// Explicit-series form; all three periods are passed on untouched.
			return indicator.TorveRelMACD(input, fast, slow, smooth);
		}

		/// <summary>
		/// TorveRelPriceEnvy
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelPriceEnvy TorveRelPriceEnvy(int turnoffChartShading, int riseamdFall, int eMAFast, int eMASlow)
		{
			// The shading, rise/fall and two average settings are positional integers, so their
			// order has to match the helper exactly.
			return indicator.TorveRelPriceEnvy(Input, turnoffChartShading, riseamdFall, eMAFast, eMASlow);
		}

		/// <summary>
		/// TorveRelPriceEnvy
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TorveRelPriceEnvy TorveRelPriceEnvy(ISeries<double> input, int turnoffChartShading, int riseamdFall, int eMAFast, int eMASlow)
		{
			// Explicit-series form of the call above.
			return indicator.TorveRelPriceEnvy(input, turnoffChartShading, riseamdFall, eMAFast, eMASlow);
		}

		/// <summary>
		/// DoubleStochastics
		/// An oscillator whose developer thought the Stochastics Indicator understated trending moves.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.DoubleStochastics DoubleStochastics(int period)
		{
			// The period is passed on without any range check; the helper receives whatever value
			// the caller gives.
			return indicator.DoubleStochastics(Input, period);
		}

		/// <summary>
		/// DoubleStochastics
		/// An oscillator whose developer thought the Stochastics Indicator understated trending moves.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.DoubleStochastics DoubleStochastics(ISeries<double> input, int period)
		{
			return indicator.DoubleStochastics(input, period);
		}

		/// <summary>
		/// BOP
		/// The Balance of Power indicator measures the market strength of buyers against sellers by assessing the ability of each side to drive prices to an extreme level. The calculation is: Balance of Power = (Close price - Open price)/(High Price - Low Price)
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.BOP BOP(int smooth)
		{
			// Only smooth is configurable here; the BOP formula in the summary uses open, high,
			// low and close rather than the Input values alone.
			return indicator.BOP(Input, smooth);
		}

		/// <summary>
		/// BOP
		/// The Balance of Power indicator measures the market strength of buyers against sellers by assessing the ability of each side to drive prices to an extreme level. The calculation is: Balance of Power = (Close price - Open price)/(High Price - Low Price)
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.BOP BOP(ISeries<double> input, int smooth)
		{
			return indicator.BOP(input, smooth);
		}

		/// <summary>
		/// RSI
		/// The Relative Strength Index (RSI) is an elegant yet simple oscillator built to indicate overbought and oversold conditions in a market. When the RSI is high, the market is considered overbought. When the RSI is low, the market is considered oversold. The RSI nicely confines itself within a range from 0 to 100, so it is easy to gauge whether a market is overbought or oversold based purely on the RSI value. The calculation for the RSI is: RSI = 100 - (100 / 1 + [Total gains/Total losses])
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.RSI RSI(int period, int smooth)
		{
			// Period and smooth are forwarded in this order; swapping them would compile without
			// error because both are ints.
			return indicator.RSI(Input, period, smooth);
		}

		/// <summary>
		/// RSI
		/// The Relative Strength Index (RSI) is an elegant yet simple oscillator built to indicate overbought and oversold conditions in a market. When the RSI is high, the market is considered overbought. When the RSI is low, the market is considered oversold. The RSI nicely confines itself within a range from 0 to 100, so it is easy to gauge whether a market is overbought or oversold based purely on the RSI value. The calculation for the RSI is: RSI = 100 - (100 / 1 + [Total gains/Total losses])
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.RSI RSI(ISeries<double> input, int period, int smooth)
		{
			return indicator.RSI(input, period, smooth);
		}

		/// <summary>
		/// ADX
		/// The Average Directional Index (ADX) is part of the Directional Movement Index (DMI) indicator system, and is used to measure market strength. The ADX helps identify whether a market is trending or range bound, as well as strength behind a market move.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.ADX ADX(int period)
		{
			// Runs on the strategy's default Input; the period is not validated here.
			return indicator.ADX(Input, period);
		}

		/// <summary>
		/// ADX
		/// The Average Directional Index (ADX) is part of the Directional Movement Index (DMI) indicator system, and is used to measure market strength. The ADX helps identify whether a market is trending or range bound, as well as strength behind a market move.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.ADX ADX(ISeries<double> input, int period)
		{
			return indicator.ADX(input, period);
		}

		/// <summary>
		/// CMO
		/// The Chande Momentum Oscillator (CMO) is similar to other momentum indicators such as the Relative Strength Index (RSI) and the Stochastic Oscillator in that it is range bound to +-100 allowing for easy identification of overbought and oversold levels. It differs from the RSI in that the CMO uses data for both positive and negative days in the numerator.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.CMO CMO(int period)
		{
			// Forwarded unchanged; per the summary, values fall in the range of plus or minus 100.
			return indicator.CMO(Input, period);
		}

		/// <summary>
		/// CMO
		/// The Chande Momentum Oscillator (CMO) is similar to other momentum indicators such as the Relative Strength Index (RSI) and the Stochastic Oscillator in that it is range bound to +-100 allowing for easy identification of overbought and oversold levels. It differs from the RSI in that the CMO uses data for both positive and negative days in the numerator.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.CMO CMO(ISeries<double> input, int period)
		{
			return indicator.CMO(input, period);
		}

		/// <summary>
		/// FOSC
		/// The Forecast Oscillator (FOSC) takes the difference between the price of an instrument and its Time Series Forecast indicator, and divides by price to form a percentage. This allows users to see where the price is relative to where the TSF predicted it would be.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.FOSC FOSC(int period)
		{
			// Period is forwarded as given; the oscillator is expressed as a percentage of price.
			return indicator.FOSC(Input, period);
		}

		/// <summary>
		/// FOSC
		/// The Forecast Oscillator (FOSC) takes the difference between the price of an instrument and its Time Series Forecast indicator, and divides by price to form a percentage. This allows users to see where the price is relative to where the TSF predicted it would be.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.FOSC FOSC(ISeries<double> input, int period)
		{
			return indicator.FOSC(input, period);
		}

		/// <summary>
		/// Price Oscillator
		/// The Price Oscillator is an expression of the difference of two moving averages. The Price Oscillator is similar to the MACD (Moving Average Convergence/Divergence) indicator in that this indicator draws the delta of two moving averages. The main difference is that the MACD indicator has a signal line while this indicator does not. Another difference between the Price Oscillator and the MACD is that the Price Oscillator can be configured to use different moving average types.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.PriceOscillator PriceOscillator(int fast, int slow, int smooth)
		{
			// Unlike the MACD-style helper, this takes fast, slow and smooth in the same order,
			// and the values go through unchanged.
			return indicator.PriceOscillator(Input, fast, slow, smooth);
		}

		/// <summary>
		/// Price Oscillator
		/// The Price Oscillator is an expression of the difference of two moving averages. The Price Oscillator is similar to the MACD (Moving Average Convergence/Divergence) indicator in that this indicator draws the delta of two moving averages. The main difference is that the MACD indicator has a signal line while this indicator does not. Another difference between the Price Oscillator and the MACD is that the Price Oscillator can be configured to use different moving average types.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.PriceOscillator PriceOscillator(ISeries<double> input, int fast, int slow, int smooth)
		{
			return indicator.PriceOscillator(input, fast, slow, smooth);
		}

		/// <summary>
		/// Williams %R
		/// The Williams %R oscillator is a momentum indicator that shows the current close in relation to the trailing high/low range. The values of the indicator move between 0 and -100. A reading above -20 is considered overbought. A reading below -80 is considered oversold.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.WilliamsR WilliamsR(int period)
		{
			// Per the summary, the result moves between 0 and -100, so thresholds must be
			// negative, for example -20 and -80.
			return indicator.WilliamsR(Input, period);
		}

		/// <summary>
		/// Williams %R
		/// The Williams %R oscillator is a momentum indicator that shows the current close in relation to the trailing high/low range. The values of the indicator move between 0 and -100. A reading above -20 is considered overbought. A reading below -80 is considered oversold.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.WilliamsR WilliamsR(ISeries<double> input, int period)
		{
			return indicator.WilliamsR(input, period);
		}

		/// <summary>
		/// EMA
		/// EMA stands for Exponential Moving Average. Due to the smoothing effect a moving average has on a data series, they are regularly used in technical analysis. A moving average (MA) assigns equal significance to each data point the indicator uses in its calculations. An Exponential Moving Average (EMA) improves on the MA by applying a greater weight to the most recent data points. An EMA is also referred to as the exponentially weighted moving average. The EMA calculation requires a smoothing factor to be applied.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.EMA EMA(int period)
		{
			// Period feeds the EMA smoothing factor inside the helper; nothing here validates it.
			return indicator.EMA(Input, period);
		}

		/// <summary>
		/// EMA
		/// EMA stands for Exponential Moving Average. Due to the smoothing effect a moving average has on a data series, they are regularly used in technical analysis. A moving average (MA) assigns equal significance to each data point the indicator uses in its calculations. An Exponential Moving Average (EMA) improves on the MA by applying a greater weight to the most recent data points. An EMA is also referred to as the exponentially weighted moving average. The EMA calculation requires a smoothing factor to be applied.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.EMA EMA(ISeries<double> input, int period)
		{
			return indicator.EMA(input, period);
		}

		/// <summary>
		/// ATR -  AverageTrueRange
		/// The average true range is defined as a smoothed moving average over a specified period of the true range values for each bar. Values may be higher if the auto scale option is enabled
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.ATR ATR(int period)
		{
			// Period is passed on unchanged; the ATR is computed inside the helper.
			return indicator.ATR(Input, period);
		}

		/// <summary>
		/// ATR -  AverageTrueRange
		/// The average true range is defined as a smoothed moving average over a specified period of the true range values for each bar. Values may be higher if the auto scale option is enabled
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.ATR ATR(ISeries<double> input, int period)
		{
			return indicator.ATR(input, period);
		}

		/// <summary>
		/// Returns value of the lowest bar over a given period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.MIN MIN(int period)
		{
			// Lowest value of Input over the last period bars; for example, with a period of 3 on
			// 5, 2, 7 the result is 2.
			return indicator.MIN(Input, period);
		}

		/// <summary>
		/// Returns value of the lowest bar over a given period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.MIN MIN(ISeries<double> input, int period)
		{
			return indicator.MIN(input, period);
		}

		/// <summary>
		/// Returns value of the highest bar over a given period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.MAX MAX(int period)
		{
			// Highest value of Input over the last period bars; for example, with a period of 3 on
			// 5, 2, 7 the result is 7.
			return indicator.MAX(Input, period);
		}

		/// <summary>
		/// Returns value of the highest bar over a given period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.MAX MAX(ISeries<double> input, int period)
		{
			return indicator.MAX(input, period);
		}

		/// <summary>
		/// Time Series Forecast
		/// Time Series Forecast indicator displays the statistical trend of a security’s price over a specified time period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TSF TSF(int forecast, int period)
		{
			// Note the argument order: forecast comes before period, and both are ints, so a swap
			// would not be caught at compile time.
			return indicator.TSF(Input, forecast, period);
		}

		/// <summary>
		/// Time Series Forecast
		/// Time Series Forecast indicator displays the statistical trend of a security’s price over a specified time period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.TSF TSF(ISeries<double> input, int forecast, int period)
		{
			return indicator.TSF(input, forecast, period);
		}

		/// <summary>
		/// Simple Moving Average (SMA).
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.SMA SMA(int period)
		{
			// Plain average over period bars; for example, a period of 4 on 1, 2, 3, 6 gives 3.
			return indicator.SMA(Input, period);
		}

		/// <summary>
		/// Simple Moving Average (SMA).
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.SMA SMA(ISeries<double> input, int period)
		{
			return indicator.SMA(input, period);
		}

		/// <summary>
		/// Sum value of all price points for the past stated period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.SUM SUM(int period)
		{
			// Running total over period bars; for example, a period of 3 on 4, 5, 6 gives 15.
			return indicator.SUM(Input, period);
		}

		/// <summary>
		/// Sum value of all price points for the past stated period.
		/// </summary>
		/// <returns></returns>
		public NinjaTrader.NinjaScript.Indicators.SUM SUM(ISeries<double> input, int period)
		{
			return indicator.SUM(input, period);
		}
	}
}
