/*
 * Runs BOP and two small strategies on charts built from bars and checks what they plot, reading
 * each series by bars ago as CurrentBar minus the bar's index. One test checks BOP against ratios
 * worked out by hand. The others compare a script hosted by a strategy with the same indicator run
 * alone on a chart of the same bars. They expect a strategy's indicator calls to be hosted under
 * one helper indicator. They also expect an indicator first asked for late to catch up to the
 * values it would have had from bar 0.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;
#endregion

namespace NinjaTrader.Custom.Tests
{
	public class BopAndStrategyTests
	{
		/// <summary>
		/// Close-to-close steps for Host.Steps: 30 bars, starting at 100.
		/// </summary>
		private static readonly double[] Wander = { 1, 2, -0.5, 0, -3, 1.5, 2.5, -1, -2, 0.5, 3, -1.5, 1, 1, -2.5, 0.5, -1, 2, 1.5, -3, 0, 1, -0.5, 2, -2, 1, 0.5, -1.5, 2, 1 };

		private class BopReader : Strategy
		{
			public readonly List<double> Read = new List<double>();

			protected override void OnBarUpdate()
			{
				// One value per bar, in bar order, so Read[bar] lines up with the chart BOP read
				// at CurrentBar - bar bars ago.
				Read.Add(BOP(14)[0]);
			}
		}

		private class LateEmaReader : Strategy
		{
			public Series<double> Closes;

			protected override void OnStateChange()
			{
				// The series needs its owner, and it is made once the host moves the script to
				// Configure, before any bar is processed.
				if (State == State.Configure)
					Closes = new Series<double>(this);
			}

			protected override void OnBarUpdate()
			{
				Closes[0] = Close[0];
				// Both EMAs are first asked for on bar 20, so each is built there and has to run
				// OnBarUpdate for bars 0 to 20 before it answers.
				if (CurrentBar >= 20)
				{
					EMA(14);
					EMA(Closes, 14);
				}
			}
		}

		[Fact]
		public void BopIsTheSmaOfCloseLessOpenOverTheRangeAndZeroOnAFlatBar()
		{
			Bars bars = new Bars();
			double[][] ohlc = { new[] { 100, 102, 99, 101.5 }, new[] { 101.5, 101.5, 101.5, 101.5 }, new[] { 101, 103, 100, 100.5 }, new[] { 100.5, 104, 100, 103.5 }, new[] { 103, 104, 101, 101.0 } };
			foreach (double[] bar in ohlc)
				bars.Add(new DateTime(2026, 1, 5), bar[0], bar[1], bar[2], bar[3]);
			BOP bop = new BOP() { Smooth = 3 };

			new Chart(bars).Run(bop);

			// (Close - Open) / (High - Low) per bar, for example (101.5 - 100) / (102 - 99) = 0.5
			// for bar 0; the flat bar has no range and is expected to give 0.
			double[] ratio = { 0.5, 0, -0.5 / 3, 0.75, -2.0 / 3 };
			for (int bar = 0; bar < ratio.Length; bar++)
			{
				// An average of up to the last three ratios: bar 0 gives 0.5, bar 1 gives 0.25,
				// and bar 4 gives (-1/6 + 0.75 - 2/3) / 3, about -0.0278.
				double expected = ratio.Skip(Math.Max(0, bar - 2)).Take(Math.Min(3, bar + 1)).Average();
				Assert.Equal(expected, bop.Value[bop.CurrentBar - bar], 12);
			}
		}

		[Fact]
		public void StrategyCallsGoThroughOneHelperOnTheStrategysInput()
		{
			Bars bars = Host.Steps(Wander);
			BOP chartBop = new BOP();
			new Chart(bars).Run(chartBop);
			BopReader strategy = new BopReader();

			new Chart(bars).Run(strategy);

			for (int bar = 0; bar < bars.Count; bar++)
				Assert.Equal(chartBop.Value[chartBop.CurrentBar - bar], strategy.Read[bar]);
			// The strategy is expected to host a single plain Indicator, and every indicator it
			// asks for hangs under that helper.
			Indicator helper = Assert.IsType<Indicator>(Assert.Single(strategy.NinjaScripts));
			TSF tsf = strategy.TSF(1, 10);
			Assert.Same(helper, tsf.Parent);
			// No input was given, so the TSF gets the strategy's Input, which is Close on a chart.
			Assert.Same(strategy.Input, tsf.Input);
			Assert.Equal(new[] { 1, 10 }, new[] { tsf.Forecast, tsf.Period });
			PriceOscillator oscillator = strategy.PriceOscillator(12, 26, 9);
			Assert.Same(strategy.Input, oscillator.Input);
			Assert.Equal(new[] { 12, 26, 9 }, new[] { oscillator.Fast, oscillator.Slow, oscillator.Smooth });
			TorveRelEMA ema = null;
			// Building TorveRelEMA prints its licence refusal, which Capture keeps off the
			// console. Because the helper starts it with the licence check, its start is refused
			// and any read of its plots throws.
			string output = Host.Capture(() => ema = strategy.TorveRelEMA(7, 14, 21, 3, 0, 1, 1));
			Assert.Contains("TorveRelEMA", output);
			Assert.Same(strategy.Input, ema.Input);
			Assert.Equal(new[] { 7, 14, 21, 3, 0, 1, 1 }, new[] { ema.EMA7, ema.EMA14, ema.EMA21, ema.EMATurbo, ema.Turnoffbars, ema.Turnoffarrows, ema.TurnoffAudio });
			InvalidOperationException refusal = Assert.Throws<InvalidOperationException>(() => ema.Plot0[0]);
			Assert.Contains("TorveRelEMA", refusal.Message);
		}

		[Fact]
		public void AnIndicatorCalledOnEveryBarIsBuiltOnceAndCatchesUpWhenFirstReadLate()
		{
			Bars bars = Host.Steps(Wander);
			EMA chartEma = new EMA() { Period = 14 };
			new Chart(bars).Run(chartEma);
			LateEmaReader strategy = new LateEmaReader();

			new Chart(bars).Run(strategy);

			// One EMA an input; the one on the strategy's own series reads it for the bar it catches up on.
			EMA[] emas = strategy.NinjaScripts[0].NinjaScripts.Cast<EMA>().ToArray();
			// The EMA(14) call comes first on each bar, so the EMA on the strategy's Input is
			// hosted before the one on Closes.
			Assert.Equal(new ISeries<double>[] { strategy.Input, strategy.Closes }, emas.Select(ema => ema.Input));
			// Closes holds the same values as Close, so both EMAs must match, on every bar, an EMA
			// that ran on a chart from bar 0.
			foreach (EMA ema in emas)
				for (int barsAgo = 0; barsAgo < bars.Count; barsAgo++)
					Assert.Equal(chartEma.Value[barsAgo], ema.Value[barsAgo]);
		}
	}
}
