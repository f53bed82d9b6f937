// Stand-in for the host's built-in indicators that the scripts call, written from their textbook
// definitions and computed bar by bar from their input and bars. WoodiesCCI and WoodiesPivots are
// plain stand-ins: they keep their settings and compute only their plainest line.
#region Using declarations
using System;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	#region Windows: SMA, SUM, MIN, MAX
	/// <summary>
	/// One value of the last Period values of the input (fewer at the start), plotted under the
	/// indicator's name.
	/// </summary>
	public abstract class WindowIndicator : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = GetType().Name;
				Period = 14;
				IsOverlay = true;
				AddPlot(Brushes.Gold, Name);
			}
		}

		protected override void OnBarUpdate()
		{
			Value[0] = Of(Window(Input, Period));
		}

		protected abstract double Of(double[] window);

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// Average of the last Period values.
	/// </summary>
	public class SMA : WindowIndicator
	{
		protected override double Of(double[] window) { return window.Average(); }
	}

	/// <summary>
	/// Sum of the last Period values.
	/// </summary>
	public class SUM : WindowIndicator
	{
		protected override double Of(double[] window) { return window.Sum(); }
	}

	/// <summary>
	/// Lowest of the last Period values.
	/// </summary>
	public class MIN : WindowIndicator
	{
		protected override double Of(double[] window) { return window.Min(); }
	}

	/// <summary>
	/// Highest of the last Period values.
	/// </summary>
	public class MAX : WindowIndicator
	{
		protected override double Of(double[] window) { return window.Max(); }
	}
	#endregion

	#region Averages and oscillators of the input
	/// <summary>
	/// The input on the first bar, then k * input + (1 - k) * previous, k = 2 / (1 + Period).
	/// </summary>
	public class EMA : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "EMA";
				Period = 14;
				IsOverlay = true;
				AddPlot(Brushes.Gold, "EMA");
			}
		}

		protected override void OnBarUpdate()
		{
			double k = 2.0 / (1 + Period);
			Value[0] = CurrentBar == 0 ? Input[0] : k * Input[0] + (1 - k) * Value[1];
		}

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// Wilder's RSI of the input's changes, 0 to 100; Avg is its EMA over Smooth.
	/// </summary>
	public class RSI : Indicator
	{
		private Series<double> averageGain;
		private Series<double> averageLoss;
		private EMA average;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "RSI";
				Period = 14;
				Smooth = 3;
				AddPlot(Brushes.DodgerBlue, "RSI");
				AddPlot(Brushes.Orange, "Avg");
			}
			else if (State == State.Configure)
			{
				averageGain = new Series<double>(this);
				averageLoss = new Series<double>(this);
				average = EMA(Value, Smooth);
			}
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar == 0)
			{
				Value[0] = 50;
				Avg[0] = 50;
				return;
			}
			double change = Input[0] - Input[1];
			averageGain[0] = WilderAverage(averageGain, Math.Max(change, 0), CurrentBar, Period);
			averageLoss[0] = WilderAverage(averageLoss, Math.Max(-change, 0), CurrentBar, Period);
			double moves = averageGain[0] + averageLoss[0];
			// 100 - 100 / (1 + gain / loss), written so that a bar with no loss gives 100.
			Value[0] = moves == 0 ? 50 : 100 * averageGain[0] / moves;
			Avg[0] = average[0];
		}

		public Series<double> Avg { get { return Values[1]; } }

		[NinjaScriptProperty]
		public int Period { get; set; }

		[NinjaScriptProperty]
		public int Smooth { get; set; }
	}

	/// <summary>
	/// 100 * (gains - losses) / (gains + losses) of the input's changes over Period.
	/// </summary>
	public class CMO : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "CMO";
				Period = 14;
				AddPlot(Brushes.DodgerBlue, "CMO");
			}
		}

		protected override void OnBarUpdate()
		{
			double gains = 0;
			double losses = 0;
			for (int barsAgo = 0; barsAgo < Math.Min(Period, CurrentBar); barsAgo++)
			{
				double change = Input[barsAgo] - Input[barsAgo + 1];
				if (change > 0)
					gains += change;
				else
					losses -= change;
			}
			Value[0] = gains + losses == 0 ? 0 : 100 * (gains - losses) / (gains + losses);
		}

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// The least-squares line through the last Period values, extended Forecast bars ahead.
	/// </summary>
	public class TSF : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "TSF";
				Forecast = 3;
				Period = 14;
				IsOverlay = true;
				AddPlot(Brushes.Gold, "TSF");
			}
		}

		protected override void OnBarUpdate()
		{
			double[] values = Window(Input, Period);
			int n = values.Length;
			// x runs 0 (oldest) to n - 1 (this bar).
			double sumX = 0, sumY = 0, sumXY = 0, sumXX = 0;
			for (int x = 0; x < n; x++)
			{
				double y = values[n - 1 - x];
				sumX += x;
				sumY += y;
				sumXY += x * y;
				sumXX += x * x;
			}
			double slope = n > 1 ? (n * sumXY - sumX * sumY) / (n * sumXX - sumX * sumX) : 0;
			double intercept = (sumY - slope * sumX) / n;
			Value[0] = intercept + slope * (n - 1 + Forecast);
		}

		[NinjaScriptProperty]
		public int Forecast { get; set; }

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// 100 * (input - TSF(1, Period) of the bar before) / input.
	/// </summary>
	public class FOSC : Indicator
	{
		private TSF tsf;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "FOSC";
				Period = 14;
				AddPlot(Brushes.DodgerBlue, "FOSC");
			}
			else if (State == State.Configure)
			{
				tsf = TSF(Input, 1, Period);
			}
		}

		protected override void OnBarUpdate()
		{
			Value[0] = CurrentBar == 0 ? 0 : 100 * (Input[0] - tsf[1]) / Input[0];
		}

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// EMA(Fast) - EMA(Slow) of the input, smoothed by an EMA over Smooth.
	/// </summary>
	public class PriceOscillator : Indicator
	{
		private Series<double> difference;
		private EMA fast;
		private EMA slow;
		private EMA smooth;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "PriceOscillator";
				Fast = 12;
				Slow = 26;
				Smooth = 9;
				AddPlot(Brushes.DodgerBlue, "PriceOsc");
			}
			else if (State == State.Configure)
			{
				difference = new Series<double>(this);
				fast = EMA(Input, Fast);
				slow = EMA(Input, Slow);
				smooth = EMA(difference, Smooth);
			}
		}

		protected override void OnBarUpdate()
		{
			difference[0] = fast[0] - slow[0];
			Value[0] = smooth[0];
		}

		[NinjaScriptProperty]
		public int Fast { get; set; }

		[NinjaScriptProperty]
		public int Slow { get; set; }

		[NinjaScriptProperty]
		public int Smooth { get; set; }
	}
	#endregion

	#region Oscillators of the bars
	/// <summary>
	/// Wilder-smoothed true range of the bars.
	/// </summary>
	public class ATR : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "ATR";
				Period = 14;
				AddPlot(Brushes.DarkOliveGreen, "ATR");
			}
		}

		protected override void OnBarUpdate()
		{
			Value[0] = WilderAverage(Value, TrueRange(), CurrentBar + 1, Period);
		}

		/// <summary>
		/// High - Low, widened to the previous close.
		/// </summary>
		private double TrueRange()
		{
			if (CurrentBar == 0)
				return High[0] - Low[0];
			return Math.Max(High[0] - Low[0], Math.Max(Math.Abs(High[0] - Close[1]), Math.Abs(Low[0] - Close[1])));
		}

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// Wilder's ADX, 0 to 100, from High, Low and Close; its smoothed true range is ATR(Period).
	/// </summary>
	public class ADX : Indicator
	{
		private ATR averageTrueRange;
		private Series<double> plusMove;
		private Series<double> minusMove;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "ADX";
				Period = 14;
				AddPlot(Brushes.DarkOliveGreen, "ADX");
			}
			else if (State == State.Configure)
			{
				averageTrueRange = ATR(Input, Period);
				plusMove = new Series<double>(this);
				minusMove = new Series<double>(this);
			}
		}

		protected override void OnBarUpdate()
		{
			double up = CurrentBar == 0 ? 0 : High[0] - High[1];
			double down = CurrentBar == 0 ? 0 : Low[1] - Low[0];
			int count = CurrentBar + 1;
			plusMove[0] = WilderAverage(plusMove, up > down && up > 0 ? up : 0, count, Period);
			minusMove[0] = WilderAverage(minusMove, down > up && down > 0 ? down : 0, count, Period);
			double range = averageTrueRange[0];
			double plus = range == 0 ? 0 : 100 * plusMove[0] / range;
			double minus = range == 0 ? 0 : 100 * minusMove[0] / range;
			double directional = plus + minus == 0 ? 0 : 100 * Math.Abs(plus - minus) / (plus + minus);
			Value[0] = WilderAverage(Value, directional, count, Period);
		}

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// -100 * (highest High - input) / (highest High - lowest Low) over Period.
	/// </summary>
	public class WilliamsR : Indicator
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WilliamsR";
				Period = 14;
				AddPlot(Brushes.DodgerBlue, "WilliamsR");
			}
		}

		protected override void OnBarUpdate()
		{
			double highest = Window(High, Period).Max();
			double lowest = Window(Low, Period).Min();
			Value[0] = highest == lowest ? 0 : -100 * (highest - Input[0]) / (highest - lowest);
		}

		[NinjaScriptProperty]
		public int Period { get; set; }
	}

	/// <summary>
	/// The stochastic of the input within the bars' High-Low range over Period, smoothed by EMA(3);
	/// the stochastic of that over Period, smoothed by EMA(3) again. A flat range repeats the
	/// previous value, 50 on the first bar.
	/// </summary>
	public class DoubleStochastics : Indicator
	{
		private Series<double> stochastic;
		private EMA smoothed;
		private Series<double> doubleStochastic;
		private EMA smoothedDouble;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "DoubleStochastics";
				Period = 10;
				AddPlot(Brushes.Red, "K");
			}
			else if (State == State.Configure)
			{
				stochastic = new Series<double>(this);
				smoothed = EMA(stochastic, 3);
				doubleStochastic = new Series<double>(this);
				smoothedDouble = EMA(doubleStochastic, 3);
			}
		}

		protected override void OnBarUpdate()
		{
			stochastic[0] = Stochastic(stochastic, Input[0], Window(High, Period).Max(), Window(Low, Period).Min());
			double[] window = Window(smoothed, Period);
			doubleStochastic[0] = Stochastic(doubleStochastic, smoothed[0], window.Max(), window.Min());
			Value[0] = smoothedDouble[0];
		}

		private double Stochastic(Series<double> series, double value, double highest, double lowest)
		{
			if (highest > lowest)
				return 100 * (value - lowest) / (highest - lowest);
			return CurrentBar == 0 ? 50 : series[1];
		}

		[NinjaScriptProperty]
		public int Period { get; set; }
	}
	#endregion

	#region Woodies
	/// <summary>
	/// Plain stand-in: keeps its nine settings and computes only the CCI over Period of the typical
	/// price (High + Low + Close) / 3.
	/// </summary>
	public class WoodiesCCI : Indicator
	{
		private Series<double> typical;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WoodiesCCI";
				ChopIndicatorWidth = 3;
				NeutralBars = 6;
				Period = 14;
				PeriodEma = 34;
				PeriodLinReg = 25;
				PeriodTurbo = 6;
				SideWinderLimit0 = 60;
				SideWinderLimit1 = 15;
				SideWinderWidth = 3;
				AddPlot(Brushes.Navy, "CCI");
			}
			else if (State == State.Configure)
			{
				typical = new Series<double>(this);
			}
		}

		protected override void OnBarUpdate()
		{
			typical[0] = (High[0] + Low[0] + Close[0]) / 3;
			double[] window = Window(typical, Period);
			double mean = window.Average();
			double deviation = window.Average(value => Math.Abs(value - mean));
			Value[0] = deviation == 0 ? 0 : (typical[0] - mean) / (0.015 * deviation);
		}

		[NinjaScriptProperty] public int ChopIndicatorWidth { get; set; }
		[NinjaScriptProperty] public int NeutralBars { get; set; }
		[NinjaScriptProperty] public int Period { get; set; }
		[NinjaScriptProperty] public int PeriodEma { get; set; }
		[NinjaScriptProperty] public int PeriodLinReg { get; set; }
		[NinjaScriptProperty] public int PeriodTurbo { get; set; }
		[NinjaScriptProperty] public int SideWinderLimit0 { get; set; }
		[NinjaScriptProperty] public int SideWinderLimit1 { get; set; }
		[NinjaScriptProperty] public int SideWinderWidth { get; set; }
	}

	/// <summary>
	/// Where WoodiesPivots takes the prior day's high, low and close from.
	/// </summary>
	public enum HLCCalculationModeWoodie
	{
		CalcFromIntradayData
	}

	/// <summary>
	/// Plain stand-in: keeps its settings and computes only the Woodie pivot (H + L + 2C) / 4 of the
	/// previous day's bars; 0 before the first full day.
	/// </summary>
	public class WoodiesPivots : Indicator
	{
		private DateTime day;
		private double dayHigh;
		private double dayLow;
		private double dayClose;
		private double pivot;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "WoodiesPivots";
				PriorDayHlc = HLCCalculationModeWoodie.CalcFromIntradayData;
				Width = 20;
				IsOverlay = true;
				AddPlot(Brushes.Black, "PP");
			}
		}

		protected override void OnBarUpdate()
		{
			DateTime date = Bars.GetTime(CurrentBar).Date;
			if (CurrentBar == 0 || date != day)
			{
				if (CurrentBar > 0)
					pivot = (dayHigh + dayLow + 2 * dayClose) / 4;
				day = date;
				dayHigh = High[0];
				dayLow = Low[0];
			}
			dayHigh = Math.Max(dayHigh, High[0]);
			dayLow = Math.Min(dayLow, Low[0]);
			dayClose = Close[0];
			Value[0] = pivot;
		}

		[NinjaScriptProperty] public HLCCalculationModeWoodie PriorDayHlc { get; set; }
		[NinjaScriptProperty] public int Width { get; set; }
	}
	#endregion
}
