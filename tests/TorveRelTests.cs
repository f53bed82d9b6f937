/*
 * Runs each TorveRel indicator on bars made by Host.Steps, with the licence check skipped, and
 * checks its plots against EMAs and filters computed here. It also checks the flags, exposed tag,
 * arrows and regions on the chart, bar and back colours, and the sound lines in the printed
 * output. The last two tests start the indicators with the licence check, where the start is
 * refused. They also save and reload each colour setting as text.
 */
#region Using declarations
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;
#endregion

namespace NinjaTrader.Custom.Tests
{
	/// <summary>
	/// The TorveRel indicators, run behind the licence check; their start is refused.
	/// </summary>
	public class TorveRelTests
	{
		/// <summary>
		/// Steps where TorveRelEMA's blocks EMAU1 and EMAU2 fire on bar 27 and EMAD4 on bar 32, and no
		/// other block before.
		/// </summary>
		private static readonly double[] Swings = { 3, 1.5, 1.5, 1.5, 1.5, -1.5, -0.5, -0.5, -2, 3, 1, -1.5, 0, 1, 3, -1.5, -3, -2, 3, -2, -2.5, -1.5, 1, 0, 1, 3, 0, 2.5, -1, -2.5, 2.5, -2.5, -1 };

		/// <summary>
		/// Closes in bar order, so index 0 is the first bar.
		/// </summary>
		private static double[] Closes(Bars bars)
		{
			return Enumerable.Range(0, bars.Count).Select(bars.GetClose).ToArray();
		}

		/// <summary>
		/// A reference EMA seeded with the first value. For example, values {100, 101} with period
		/// 3 give k = 0.5 and ema[1] = 0.5 * 101 + 0.5 * 100 = 100.5.
		/// </summary>
		private static double[] Ema(double[] values, int period)
		{
			double k = 2.0 / (1 + period);
			double[] ema = (double[])values.Clone();
			for (int bar = 1; bar < values.Length; bar++)
				ema[bar] = k * values[bar] + (1 - k) * ema[bar - 1];
			return ema;
		}

		/// <summary>
		/// The one drawing with this tag, of type T. It fails when there is no such drawing, more
		/// than one, or one of another type.
		/// </summary>
		private static T Drawn<T>(Chart chart, string tag) where T : DrawingTool
		{
			return Assert.IsType<T>(Assert.Single(chart.DrawObjects, drawing => drawing.Tag == tag));
		}

		[Fact]
		public void TorveRelDsPlotsTheZeroLagFilterOfDoubleStochastics()
		{
			TorveRelDS ds = new TorveRelDS();
			Host.RunBehindLicence(ds, Host.Steps(Swings), out Chart chart);

			// CacheIndicator returns the hosted DoubleStochastics with this input and period if ds
			// built one, else a new one started on the same bars. Either way the values read are
			// the ones ds works from.
			DoubleStochastics stochastics = ds.DoubleStochastics(ds.Input, ds.DSTLen);
			double a1 = Math.Exp(-Math.Sqrt(2) * Math.PI / ds.PriceactionFilter);
			double c2 = 2 * a1 * Math.Cos(Math.Sqrt(2) * Math.PI / ds.PriceactionFilter);
			double c3 = -a1 * a1;
			// c1 + c2 + c3 = 1, so a constant input comes out of the filter unchanged.
			double c1 = 1 - c2 - c3;
			double previous = 0;
			// Starts at bar 3 so that barsAgo + 2 stays on a bar, and walks from the oldest bar to
			// the newest.
			for (int barsAgo = ds.CurrentBar - 3; barsAgo >= 0; barsAgo--)
			{
				double zerolag = c1 * stochastics[barsAgo] + c2 * stochastics[barsAgo + 1] + c3 * stochastics[barsAgo + 2];
				// A bar is checked only when its expected value differs from the previous bar's
				// expected value.
				if (zerolag != previous)
					Assert.Equal(zerolag, ds.AOBarPlot[barsAgo], 10);
				previous = zerolag;
			}
		}

		[Fact]
		public void TorveRelDsSignalsTheTurnAfterAnExtreme()
		{
			// A close up after Zerolag[1] < 11.
			TorveRelDS up = new TorveRelDS();
			// 20 falling closes then one rising close: 21 bars, and the signal is looked for on
			// the last one.
			string output = Host.RunBehindLicence(up, Host.Steps(Host.Repeat(20, -1).Append(1).ToArray()), out Chart chart);
			Assert.True(up.BullIndication[0]);
			Assert.False(up.BearIndication[0]);
			Assert.Equal("DSUU4", up.ExposedVariable);
			ArrowUp arrowUp = Drawn<ArrowUp>(chart, "DSUU4");
			// The up arrow sits on the last bar, a quarter point under its low.
			Assert.Equal((up.CurrentBar, chart.Bars.GetLow(up.CurrentBar) - 0.25), (arrowUp.Bar, arrowUp.Y));
			Assert.Same(Brushes.Aqua, up.BarBrushes[0]);
			// PlaySound is expected to leave a line with the sound's path in the printed output,
			// which RunBehindLicence returns.
			Assert.Contains(@"PlaySound C:\TorveRel\tradeuppeak.wav", output);

			// The mirror: a close down after Zerolag[1] > 89.
			TorveRelDS down = new TorveRelDS();
			output = Host.RunBehindLicence(down, Host.Steps(Host.Repeat(20, 1).Append(-1).ToArray()), out chart);
			Assert.True(down.BearIndication[0]);
			Assert.False(down.BullIndication[0]);
			Assert.Equal("DSDD4", down.ExposedVariable);
			ArrowDown arrowDown = Drawn<ArrowDown>(chart, "DSDD4");
			// The down arrow is placed from the bar's low, a quarter point above it, not from its
			// high.
			Assert.Equal((down.CurrentBar, chart.Bars.GetLow(down.CurrentBar) + 0.25), (arrowDown.Bar, arrowDown.Y));
			Assert.Same(Brushes.Coral, down.BarBrushes[0]);
			Assert.Contains(@"PlaySound C:\TorveRel\tradedownpeak.wav", output);

			// Turnoffaudio and Barsoff 0: the signal stands, with no sound and no bar colour.
			TorveRelDS quiet = new TorveRelDS() { Turnoffaudio = 0, Barsoff = 0 };
			output = Host.RunBehindLicence(quiet, Host.Steps(Host.Repeat(20, -1).Append(1).ToArray()), out chart);
			Assert.True(quiet.BullIndication[0]);
			// No bar colour was set, and an unset Series slot reads as null.
			Assert.Null(quiet.BarBrushes[0]);
			// Neither trade sound appears in the output.
			Assert.DoesNotContain("trade", output);
		}

		[Fact]
		public void TorveRelEmaPlotsItsFourAverages()
		{
			TorveRelEMA ema = new TorveRelEMA();
			Host.RunBehindLicence(ema, Host.Steps(Swings), out Chart chart);

			double[] closes = Closes(chart.Bars);
			// Ordered to match plots: Plot0 is the EMA21 average, Plot1 the turbo one, then EMA7
			// and EMA14.
			int[] periods = { ema.EMA21, ema.EMATurbo, ema.EMA7, ema.EMA14 };
			Series<double>[] plots = { ema.Plot0, ema.Plot1, ema.Plot2, ema.Plot3 };
			for (int plot = 0; plot < plots.Length; plot++)
			{
				double[] expected = Ema(closes, periods[plot]);
				for (int bar = 0; bar < closes.Length; bar++)
					Assert.Equal(expected[bar], plots[plot][ema.CurrentBar - bar], 10);
			}
		}

		[Fact]
		public void TorveRelEmaSignalBlocksSetFlagsExposedTagArrowAndSound()
		{
			// Up to bar 27, where EMAU1 and then EMAU2 hold: the later block names the signal.
			TorveRelEMA up = new TorveRelEMA();
			// 28 steps make bars 0 to 27, so bar 27 is the last bar processed.
			string output = Host.RunBehindLicence(up, Host.Steps(Swings.Take(28).ToArray()), out Chart chart);
			Assert.True(up.BullIndication[0]);
			Assert.False(up.BearIndication[0]);
			Assert.Equal("EMAU2", up.ExposedVariable);
			foreach (string tag in new[] { "EMAU1", "EMAU2" })
			{
				ArrowUp arrow = Drawn<ArrowUp>(chart, tag);
				Assert.Equal((27, chart.Bars.GetLow(27) - 0.25), (arrow.Bar, arrow.Y));
			}
			// Split on '\n' and trimmed so that a '\r' left at the end of a line doesn't stop the
			// match; one sound is expected per block that fired.
			Assert.Equal(2, output.Split('\n').Count(line => line.Trim() == @"PlaySound C:\TorveRel\tradeup.wav"));

			// Up to bar 32, where EMAD4 holds.
			TorveRelEMA down = new TorveRelEMA();
			// All 33 steps, bars 0 to 32.
			output = Host.RunBehindLicence(down, Host.Steps(Swings), out chart);
			Assert.True(down.BearIndication[0]);
			Assert.False(down.BullIndication[0]);
			Assert.Equal("EMAD4", down.ExposedVariable);
			ArrowDown arrowDown = Drawn<ArrowDown>(chart, "EMAD4");
			// This arrow is placed 2.5 points above the bar's low.
			Assert.Equal((32, chart.Bars.GetLow(32) + 2.5), (arrowDown.Bar, arrowDown.Y));
			Assert.Contains(@"PlaySound C:\TorveRel\greattradedown.wav", output);

			// Turnoffarrows 0: the same signals, no arrow.
			TorveRelEMA unmarked = new TorveRelEMA() { Turnoffarrows = 0 };
			Host.RunBehindLicence(unmarked, Host.Steps(Swings), out chart);
			Assert.Equal("EMAD4", unmarked.ExposedVariable);
			// The signal still fires, but nothing is drawn on the chart.
			Assert.Empty(chart.DrawObjects);
		}

		[Fact]
		public void TorveRelMacdFollowsItsEmasAndMarksTheCrossovers()
		{
			TorveRelMACD macd = new TorveRelMACD();
			// Three legs of 15 bars each, down, up and down, 45 bars in all, so the MACD crosses
			// its average both ways.
			Host.RunBehindLicence(macd, Host.Steps(Host.Repeat(15, -1).Concat(Host.Repeat(15, 1)).Concat(Host.Repeat(15, -1)).ToArray()), out Chart chart);

			double[] closes = Closes(chart.Bars);
			double[] fast = Ema(closes, macd.Fast);
			double[] slow = Ema(closes, macd.Slow);
			double[] macdd = closes.Select((close, bar) => fast[bar] - slow[bar]).ToArray();
			// avg starts at 0 rather than at macdd[0]. At bar 0 both EMAs equal the first close,
			// so macdd[0] is 0 and the two starts agree.
			double[] avg = new double[closes.Length];
			for (int bar = 1; bar < closes.Length; bar++)
				avg[bar] = 2.0 / (1 + macd.Smooth) * macdd[bar] + (1 - 2.0 / (1 + macd.Smooth)) * avg[bar - 1];
			for (int bar = 0; bar < closes.Length; bar++)
			{
				int barsAgo = macd.CurrentBar - bar;
				Assert.Equal(macdd[bar], macd.Macdd[barsAgo], 10);
				Assert.Equal(avg[bar], macd.Avg[barsAgo], 10);
				Assert.Equal(macdd[bar] - avg[bar], macd.Diff[barsAgo], 10);
				Assert.Equal(0, macd.Zeroline[barsAgo]);
			}

			// Bars 2 to the last bar. The last bar where macdd went from at or below avg to above
			// it.
			int crossUp = Enumerable.Range(2, closes.Length - 2).Last(bar => macdd[bar - 1] <= avg[bar - 1] && macdd[bar] > avg[bar]);
			int crossDown = Enumerable.Range(2, closes.Length - 2).Last(bar => macdd[bar - 1] >= avg[bar - 1] && macdd[bar] < avg[bar]);
			// Drawn needs exactly one drawing with this tag. So the MACU2 arrow is expected at the
			// last upward cross, not one arrow per cross.
			ArrowUp up = Drawn<ArrowUp>(chart, "MACU2");
			Assert.Equal((crossUp, chart.Bars.GetLow(crossUp) - 0.25), (up.Bar, up.Y));
			// Plot 2 and the back colour are green on the up cross and red on the down cross.
			Assert.Same(Brushes.Green, macd.PlotBrushes[2][macd.CurrentBar - crossUp]);
			Assert.Same(Brushes.LightGreen, macd.BackBrushes[macd.CurrentBar - crossUp]);
			ArrowDown down = Drawn<ArrowDown>(chart, "MACD2");
			Assert.Equal((crossDown, chart.Bars.GetLow(crossDown) + 2.5), (down.Bar, down.Y));
			Assert.Same(Brushes.Red, macd.PlotBrushes[2][macd.CurrentBar - crossDown]);
			Assert.Same(Brushes.LightSalmon, macd.BackBrushes[macd.CurrentBar - crossDown]);
		}

		[Fact]
		public void TorveRelPriceEnvyShadesBetweenItsAveragesBySlope()
		{
			// Ten steps up by 1, then ten down by 2: 20 bars that turn once.
			Bars bars = Host.Steps(Host.Repeat(10, 1).Concat(Host.Repeat(10, -2)).ToArray());
			TorveRelPriceEnvy envy = new TorveRelPriceEnvy() { EMASlow = 8 };
			Host.RunBehindLicence(envy, bars, out Chart chart);

			// Finds the EMA envy hosts with the RiseamdFall period on its input, or builds one
			// with the same values. lastRise is the last bar where that EMA went up.
			EMA riseAndFall = envy.EMA(envy.RiseamdFall);
			int lastRise = Enumerable.Range(1, envy.CurrentBar).Last(bar => riseAndFall[envy.CurrentBar - bar] > riseAndFall[envy.CurrentBar - bar + 1]);
			Region up = Drawn<Region>(chart, "UPreg");
			// The up region runs from bar 0 to the last rise, and the down region from bar 0 to
			// the last bar.
			Assert.Equal((0, lastRise), (up.StartBar, up.EndBar));
			// The fast EMA is Series1 for the up region; the down region swaps the two series.
			Assert.Same(envy.EMA(envy.EMAFast), up.Series1);
			Assert.Same(envy.EMA(envy.EMASlow), up.Series2);
			Region down = Drawn<Region>(chart, "DNreg");
			Assert.Equal((0, envy.CurrentBar), (down.StartBar, down.EndBar));
			Assert.Same(envy.EMA(envy.EMASlow), down.Series1);
			Assert.Same(envy.EMA(envy.EMAFast), down.Series2);

			TorveRelPriceEnvy unshaded = new TorveRelPriceEnvy() { TurnoffChartShading = 0 };
			Host.RunBehindLicence(unshaded, bars, out chart);
			// With TurnoffChartShading at 0, neither region is drawn.
			Assert.Empty(chart.DrawObjects);
		}

		[Fact]
		public void TheChartRefusesEachTorveRelIndicatorAndRunsNoBar()
		{
			foreach (Type type in new[] { typeof(TorveRelDS), typeof(TorveRelEMA), typeof(TorveRelMACD), typeof(TorveRelPriceEnvy) })
			{
				Chart chart = new Chart(Host.Steps(1, -1, 1));
				NinjaScriptBase script = null;
				InvalidOperationException refusal = null;
				string output = Host.Capture(() =>
				{
					// Built inside Capture so the refusal printed while it is built and run is
					// collected.
					script = (NinjaScriptBase)Activator.CreateInstance(type);
					// Chart.Run asks the licence, unlike RunBehindLicence. The refused start is
					// expected to throw, naming the indicator.
					refusal = Assert.Throws<InvalidOperationException>(() => chart.Run(script));
				});
				Assert.Contains(type.Name + ": no licence", output);
				Assert.Contains(type.Name, refusal.Message);
				// Refused before Configure, it keeps SetDefaults and CurrentBar -1, so no bar ran
				// and no sound played.
				Assert.Equal((State.SetDefaults, -1), (script.State, script.CurrentBar));
				Assert.DoesNotContain("PlaySound", output);
			}

			// Hosted by hand on a strategy, it is handed the strategy's states and refused the same way.
			Strategy strategy = new Strategy();
			TorveRelMACD macd = null;
			// Added by hand, not through Host, so Start is never called on it. It only gets the
			// states the strategy's Advance hands on, and its own Advance refuses it.
			Host.Capture(() => strategy.NinjaScripts.Add(macd = new TorveRelMACD() { Parent = strategy }));
			new Chart(Host.Steps(1, -1, 1)).Run(strategy);
			Assert.Equal(State.SetDefaults, macd.State);
			// Reading a plot runs Update, which throws the stored refusal.
			Assert.Throws<InvalidOperationException>(() => macd.Macdd[0]);
		}

		[Fact]
		public void EachColourSettingRoundTripsAsText()
		{
			foreach (Type type in new[] { typeof(TorveRelDS), typeof(TorveRelEMA), typeof(TorveRelMACD), typeof(TorveRelPriceEnvy) })
			{
				// Each instance built prints its licence refusal; Capture keeps that off the
				// console.
				Host.Capture(() =>
				{
					// Each property ending in Serialize is paired with the brush property of the
					// same name without the suffix.
					foreach (PropertyInfo text in type.GetProperties().Where(property => property.Name.EndsWith("Serialize")))
					{
						PropertyInfo brush = type.GetProperty(text.Name.Substring(0, text.Name.Length - "Serialize".Length));
						object saved = Activator.CreateInstance(type);
						object loaded = Activator.CreateInstance(type);
						// The alpha is 0x80 rather than 0xFF, so the round trip is checked to keep
						// all four channels; the saved text is #80123456.
						brush.SetValue(saved, new Brush("Saved", 0x80123456));
						text.SetValue(loaded, text.GetValue(saved));
						Assert.Equal(0x80123456u, ((Brush)brush.GetValue(loaded)).Color);
					}
				});
			}
		}
	}
}
