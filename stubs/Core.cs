// Stand-in for the host's core services: the sound device (NinjaTrader.Core.Globals.PlaySound, which
// writes the sound it would play to the output), the floating-point comparison
// (NinjaTrader.Core.FloatingPoint) and the namespaces the files name in usings alone.
#region Using declarations
using System;
#endregion

namespace NinjaTrader.Core
{
	public static class Globals
	{
		/// <summary>
		/// Writes "PlaySound path" to the output in place of playing the sound file.
		/// </summary>
		public static void PlaySound(string path)
		{
			Console.WriteLine("PlaySound " + path);
		}
	}
}

namespace NinjaTrader.Core.FloatingPoint
{
	public static class Extensions
	{
		private const double Tolerance = 1e-10;

		/// <summary>
		/// 0 when the two values are within a small tolerance, else -1 or 1 as value is below or
		/// above other.
		/// </summary>
		public static int ApproxCompare(this double value, double other)
		{
			if (Math.Abs(value - other) < Tolerance)
				return 0;
			return value < other ? -1 : 1;
		}
	}
}

namespace NinjaTrader.Cbi
{
}

namespace NinjaTrader.Gui.Tools
{
}
