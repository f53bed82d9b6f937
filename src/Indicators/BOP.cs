/*
 * Computes Balance of Power for each bar: the close-minus-open move divided by the high-low range.
 * A bar that opens at its low and closes at its high scores 1, and the reverse scores -1. Raw
 * values go into a private series, and the plotted value is an SMA over that series, set up once
 * during Configure.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
#endregion

// This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Balance of Power indicator 
	/// </summary>
	public class BOP : Indicator
	{
		/// <summary>
		/// Holds the unsmoothed per-bar ratio that feeds the SMA. For example, open 10, close 12,
		/// high 13 and low 9 give (12-10)/(13-9) = 0.5.
		/// </summary>
		private Series<double> bop;
		private SMA sma;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description					= NinjaTrader.Custom.Resource.NinjaScriptIndicatorDescriptionBOP;
				Name						= NinjaTrader.Custom.Resource.NinjaScriptIndicatorNameBOP;
				IsSuspendedWhileInactive				 = true;
				Smooth						= 14;
				IsOverlay					= false;
				AddPlot(new Stroke(Brushes.Blue, 2), PlotStyle.Line, "BOP");
			}
			else if (State == State.Configure)
			{
				bop				= new Series<double>(this);
				sma				= SMA(bop, Smooth);
			}
		}

		/// <summary>
		/// Calculates the value(bar by bar) of BOP 
		/// </summary>
		protected override void OnBarUpdate()
		{
			double divisor = High[0] - Low[0];
			// A zero-range bar would divide by zero. ApproxCompare tolerates floating-point noise,
			// and the bar records 0 instead.
			if( divisor.ApproxCompare(0) == 0 )
				bop[0] = 0;
			else
				bop[0] = (Close[0] - Open[0]) / (High[0] - Low[0]);
			
			// The SMA reads bop, so bop[0] must be written before sma[0] is read on the same bar.
			Value[0] = sma[0];
		}

		#region Properties

		[Range(1, int.MaxValue), NinjaScriptProperty]
		[Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Smooth", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Smooth
		{ get; set; }
		#endregion
	}
}
