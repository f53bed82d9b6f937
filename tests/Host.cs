#region Using declarations
using System;
using System.IO;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using Xunit;
#endregion

// The scripts print to the standard output, which the tests capture: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NinjaTrader.Custom.Tests
{
	/// <summary>
	/// Bars for the tests, and the chart runs they make, with what the scripts printed.
	/// </summary>
	internal static class Host
	{
		/// <summary>
		/// Bars from 100, a close per step: each bar opens at the previous close, with half a point of
		/// wick above and below.
		/// </summary>
		public static Bars Steps(params double[] steps)
		{
			Bars bars = new Bars();
			double close = 100;
			for (int bar = 0; bar < steps.Length; bar++)
			{
				double open = close;
				close += steps[bar];
				bars.Add(new DateTime(2026, 1, 5, 9, 30, 0).AddMinutes(5 * bar), open, Math.Max(open, close) + 0.5, Math.Min(open, close) - 0.5, close);
			}
			return bars;
		}

		public static double[] Repeat(int count, double step)
		{
			double[] steps = new double[count];
			Array.Fill(steps, step);
			return steps;
		}

		/// <summary>
		/// Runs the script on a chart of the bars without asking its licence; what it printed.
		/// </summary>
		public static string RunBehindLicence(NinjaScriptBase script, Bars bars, out Chart chart)
		{
			Chart run = new Chart(bars);
			chart = run;
			return Capture(() => run.RunBehindLicence(script));
		}

		public static string Capture(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}
	}
}
