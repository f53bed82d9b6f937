// Stand-in for the host's indicator base (NinjaTrader.NinjaScript.Indicators.Indicator) and the factory
// code it generates for its built-in indicators: each call returns the indicator this script already
// hosts for the same input and settings, else builds one on this script's bars and starts it.
#region Using declarations
using System;
using System.Linq;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// The hosted T on this input whose settings match, else the one build makes, hosted on this
		/// script's bars with that input and started; one indicator for a call made on every bar.
		/// </summary>
		protected T CacheIndicator<T>(ISeries<double> input, Func<T, bool> sameSettings, Func<T> build) where T : Indicator
		{
			lock (NinjaScripts)
			{
				foreach (NinjaScriptBase script in NinjaScripts)
				{
					T cached = script as T;
					if (cached != null && cached.Input == input && sameSettings(cached))
						return cached;
				}
			}
			T indicator = build();
			Host(indicator, input);
			return indicator;
		}

		/// <summary>
		/// The last period values of the series, [0] first; fewer at the start.
		/// </summary>
		internal double[] Window(ISeries<double> series, int period)
		{
			return Enumerable.Range(0, Math.Min(period, CurrentBar + 1)).Select(barsAgo => series[barsAgo]).ToArray();
		}

		/// <summary>
		/// Wilder's average: the plain average of the first period values, then previous + (value -
		/// previous) / period.
		/// </summary>
		internal double WilderAverage(Series<double> average, double value, int count, int period)
		{
			return count == 1 ? value : average[1] + (value - average[1]) / Math.Min(count, period);
		}

		#region Built-in indicator factories
		public ADX ADX(int period) { return ADX(Input, period); }
		public ADX ADX(ISeries<double> input, int period)
		{
			return CacheIndicator<ADX>(input, cached => cached.Period == period, () => new ADX() { Period = period });
		}

		public ATR ATR(int period) { return ATR(Input, period); }
		public ATR ATR(ISeries<double> input, int period)
		{
			return CacheIndicator<ATR>(input, cached => cached.Period == period, () => new ATR() { Period = period });
		}

		public CMO CMO(int period) { return CMO(Input, period); }
		public CMO CMO(ISeries<double> input, int period)
		{
			return CacheIndicator<CMO>(input, cached => cached.Period == period, () => new CMO() { Period = period });
		}

		public DoubleStochastics DoubleStochastics(int period) { return DoubleStochastics(Input, period); }
		public DoubleStochastics DoubleStochastics(ISeries<double> input, int period)
		{
			return CacheIndicator<DoubleStochastics>(input, cached => cached.Period == period, () => new DoubleStochastics() { Period = period });
		}

		public EMA EMA(int period) { return EMA(Input, period); }
		public EMA EMA(ISeries<double> input, int period)
		{
			return CacheIndicator<EMA>(input, cached => cached.Period == period, () => new EMA() { Period = period });
		}

		public FOSC FOSC(int period) { return FOSC(Input, period); }
		public FOSC FOSC(ISeries<double> input, int period)
		{
			return CacheIndicator<FOSC>(input, cached => cached.Period == period, () => new FOSC() { Period = period });
		}

		/// <summary>
		/// Unlike NinjaTrader, whose generated code also offers an overload on the script's own
		/// input (such as MAX(int period)), this stub gives MAX, MIN, SMA, SUM, TSF, WoodiesCCI and
		/// WoodiesPivots only the overload that takes an input series.
		/// </summary>
		public MAX MAX(ISeries<double> input, int period)
		{
			return CacheIndicator<MAX>(input, cached => cached.Period == period, () => new MAX() { Period = period });
		}

		public MIN MIN(ISeries<double> input, int period)
		{
			return CacheIndicator<MIN>(input, cached => cached.Period == period, () => new MIN() { Period = period });
		}

		public PriceOscillator PriceOscillator(int fast, int slow, int smooth) { return PriceOscillator(Input, fast, slow, smooth); }
		public PriceOscillator PriceOscillator(ISeries<double> input, int fast, int slow, int smooth)
		{
			return CacheIndicator<PriceOscillator>(input, cached => cached.Fast == fast && cached.Slow == slow && cached.Smooth == smooth, () => new PriceOscillator() { Fast = fast, Slow = slow, Smooth = smooth });
		}

		public RSI RSI(int period, int smooth) { return RSI(Input, period, smooth); }
		public RSI RSI(ISeries<double> input, int period, int smooth)
		{
			return CacheIndicator<RSI>(input, cached => cached.Period == period && cached.Smooth == smooth, () => new RSI() { Period = period, Smooth = smooth });
		}

		public SMA SMA(ISeries<double> input, int period)
		{
			return CacheIndicator<SMA>(input, cached => cached.Period == period, () => new SMA() { Period = period });
		}

		public SUM SUM(ISeries<double> input, int period)
		{
			return CacheIndicator<SUM>(input, cached => cached.Period == period, () => new SUM() { Period = period });
		}

		public TSF TSF(ISeries<double> input, int forecast, int period)
		{
			return CacheIndicator<TSF>(input, cached => cached.Forecast == forecast && cached.Period == period, () => new TSF() { Forecast = forecast, Period = period });
		}

		public WilliamsR WilliamsR(int period) { return WilliamsR(Input, period); }
		public WilliamsR WilliamsR(ISeries<double> input, int period)
		{
			return CacheIndicator<WilliamsR>(input, cached => cached.Period == period, () => new WilliamsR() { Period = period });
		}

		public WoodiesCCI WoodiesCCI(ISeries<double> input, int chopIndicatorWidth, int neutralBars, int period, int periodEma, int periodLinReg, int periodTurbo, int sideWinderLimit0, int sideWinderLimit1, int sideWinderWidth)
		{
			return CacheIndicator<WoodiesCCI>(input,
				cached => cached.ChopIndicatorWidth == chopIndicatorWidth && cached.NeutralBars == neutralBars && cached.Period == period && cached.PeriodEma == periodEma && cached.PeriodLinReg == periodLinReg
					&& cached.PeriodTurbo == periodTurbo && cached.SideWinderLimit0 == sideWinderLimit0 && cached.SideWinderLimit1 == sideWinderLimit1 && cached.SideWinderWidth == sideWinderWidth,
				() => new WoodiesCCI() { ChopIndicatorWidth = chopIndicatorWidth, NeutralBars = neutralBars, Period = period, PeriodEma = periodEma, PeriodLinReg = periodLinReg,
					PeriodTurbo = periodTurbo, SideWinderLimit0 = sideWinderLimit0, SideWinderLimit1 = sideWinderLimit1, SideWinderWidth = sideWinderWidth });
		}

		public WoodiesPivots WoodiesPivots(ISeries<double> input, HLCCalculationModeWoodie priorDayHlc, int width)
		{
			return CacheIndicator<WoodiesPivots>(input, cached => cached.PriorDayHlc == priorDayHlc && cached.Width == width, () => new WoodiesPivots() { PriorDayHlc = priorDayHlc, Width = width });
		}
		#endregion
	}
}
