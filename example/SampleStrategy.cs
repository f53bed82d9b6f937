#region Using declarations
using System;
using System.Windows.Media;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Strategies
{
	/// <summary>
	/// The example's own strategy: plots BOP(14), EMA(21) and RSI(14, 3), each read through the calls
	/// of the Strategy base class.
	/// </summary>
	public class SampleStrategy : Strategy
	{
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "SampleStrategy";
				AddPlot(Brushes.Blue, "BOP");
				AddPlot(Brushes.Gold, "EMA");
				AddPlot(Brushes.DodgerBlue, "RSI");
			}
		}

		protected override void OnBarUpdate()
		{
			Values[0][0] = BOP(14)[0];
			Values[1][0] = EMA(21)[0];
			Values[2][0] = RSI(14, 3)[0];
		}
	}
}
