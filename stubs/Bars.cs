// Stand-in for the host's bar data (NinjaTrader.Data.Bars): price bars built in code or read from the
// host's text export, one bar a line "yyyyMMdd HHmmss;open;high;low;close;volume".
#region Using declarations
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
#endregion

namespace NinjaTrader.Data
{
	public class Bars
	{
		private readonly List<DateTime> times = new List<DateTime>();
		private readonly List<double[]> prices = new List<double[]>();

		public Bars(double tickSize = 0.25)
		{
			TickSize = tickSize;
		}

		public double TickSize { get; private set; }
		public int Count { get { return times.Count; } }

		public void Add(DateTime time, double open, double high, double low, double close)
		{
			times.Add(time);
			prices.Add(new[] { open, high, low, close });
		}

		public DateTime GetTime(int index) { return times[index]; }
		public double GetOpen(int index) { return prices[index][0]; }
		public double GetHigh(int index) { return prices[index][1]; }
		public double GetLow(int index) { return prices[index][2]; }
		public double GetClose(int index) { return prices[index][3]; }

		/// <summary>
		/// Reads the host's text export. A line that isn't a bar raises a FormatException naming the
		/// file and the line.
		/// </summary>
		public static Bars Load(string path, double tickSize = 0.25)
		{
			Bars bars = new Bars(tickSize);
			string[] lines = File.ReadAllLines(path);
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Trim().Length == 0)
					continue;
				string[] fields = lines[i].Split(';');
				DateTime time = default(DateTime);
				double[] values = new double[5];
				bool ok = fields.Length == 6
					&& DateTime.TryParseExact(fields[0], "yyyyMMdd HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
				for (int f = 1; ok && f < 6; f++)
					ok = double.TryParse(fields[f], NumberStyles.Float, CultureInfo.InvariantCulture, out values[f - 1]);
				if (!ok)
					throw new FormatException(path + ", line " + (i + 1) + ": not a bar \"yyyyMMdd HHmmss;open;high;low;close;volume\": " + lines[i]);
				bars.Add(time, values[0], values[1], values[2], values[3]);
			}
			return bars;
		}
	}
}
