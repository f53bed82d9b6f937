#region Using declarations
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

namespace NinjaTrader.Example
{
	/// <summary>
	/// Does the host's part: loads the bars, makes the named script, applies the settings after checking
	/// each against its [Range], runs the script on the chart, then prints a line a bar (time, close and
	/// each plot) and the drawings left on the chart.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Exit codes: 0 after printing, 2 for a usage, script name or setting error, 1 when the
		/// bars can't be read or the run is refused.
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- <bars file> <script> [Property=value ...]");
				return 2;
			}

			Bars bars;
			try
			{
				bars = Bars.Load(args[0]);
			}
			catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
			{
				Console.Error.WriteLine("error: " + e.Message);
				return 1;
			}

			// The assembly of NinjaScriptBase is searched before the example's own, by
			// case-sensitive simple name, so a name found in both resolves to the former.
			Type type = typeof(NinjaScriptBase).Assembly.GetTypes().Concat(typeof(Program).Assembly.GetTypes())
				.FirstOrDefault(candidate => candidate.Name == args[1] && !candidate.IsAbstract && typeof(NinjaScriptBase).IsAssignableFrom(candidate));
			if (type == null)
			{
				Console.Error.WriteLine("error: no indicator or strategy named " + args[1]);
				return 2;
			}
			NinjaScriptBase script = (NinjaScriptBase)Activator.CreateInstance(type);

			foreach (string setting in args.Skip(2))
			{
				string error = Apply(script, setting);
				if (error != null)
				{
					Console.Error.WriteLine("error: " + error);
					return 2;
				}
			}

			Chart chart = new Chart(bars);
			try
			{
				chart.Run(script);
			}
			catch (InvalidOperationException e)
			{
				Console.Error.WriteLine("error: " + e.Message);
				return 1;
			}

			for (int bar = 0; bar < bars.Count; bar++)
			{
				string line = bars.GetTime(bar).ToString("yyyyMMdd HHmmss", CultureInfo.InvariantCulture) + " close=" + Format(bars.GetClose(bar));
				for (int plot = 0; plot < script.Plots.Count; plot++)
					line += " " + script.Plots[plot].Name + "=" + Format(script.Values[plot][script.CurrentBar - bar]);
				Console.WriteLine(line);
			}
			Console.WriteLine("drawings: " + chart.DrawObjects.Count);
			foreach (DrawingTool drawing in chart.DrawObjects)
				Console.WriteLine(drawing);
			return 0;
		}

		/// <summary>
		/// Sets Property=value on the script; the error, or null when it was set.
		/// </summary>
		private static string Apply(NinjaScriptBase script, string setting)
		{
			// Splitting at the first '=' only keeps any later '=' in the value; a setting with no
			// '=' is reported as unknown.
			string[] parts = setting.Split('=', 2);
			PropertyInfo property = parts.Length == 2 ? script.GetType().GetProperty(parts[0]) : null;
			if (property == null || !property.CanWrite)
				return script.Name + " has no setting " + setting;
			object value;
			try
			{
				value = Convert.ChangeType(parts[1], property.PropertyType, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
			{
				return property.Name + ": " + parts[1] + " is not a " + property.PropertyType.Name;
			}
			RangeAttribute range = property.GetCustomAttribute<RangeAttribute>();
			if (range != null && !range.IsValid(value))
				return property.Name + ": " + parts[1] + " is outside its range " + range.Minimum + " to " + range.Maximum;
			property.SetValue(script, value);
			return null;
		}

		private static string Format(double value)
		{
			// Up to four decimals, trailing zeros dropped, '.' as the point: 1.23456 prints 1.2346
			// and 2.5 prints 2.5.
			return value.ToString("0.####", CultureInfo.InvariantCulture);
		}
	}
}
