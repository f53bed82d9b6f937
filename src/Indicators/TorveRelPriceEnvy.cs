/*
 * Draws an overlay on the price panel, but only while TurnoffChartShading equals 1. When an EMA
 * with period RiseamdFall is rising, it shades a region between EMA(EMAFast) and EMA(EMASlow);
 * when that EMA is falling, it shades the reverse. Both regions span from the first bar to the
 * current one. A separate check on a period-21 EMA adds a highlight over the last bar. Fixed tags
 * mean every bar replaces the earlier objects of the same tag rather than adding new ones.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	public class TorveRelPriceEnvy : Indicator
	{
		#region NinjaScriptIndicatorType
		/// <summary>
		/// Registers the vendor license check when the indicator is constructed.
		/// </summary>
		public TorveRelPriceEnvy()
		{
			VendorLicense(@"TorveRel", @"TorveRelPriceEnvy", @"www.vendor.example/request-trial-extension/", @"support@vendor.example", null);
		}
		#endregion
		
		#region OnStateChange
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "TorveRelPriceEnvy";
				// OnBarUpdate runs once per completed bar, so regions and highlights change only
				// at bar close.
				Calculate									= NinjaTrader.NinjaScript.Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				// The default of 1 enables the shading branch, and any other value skips all
				// drawing.
				TurnoffChartShading							= 1;
				RiseamdFall									= 3;
				EMAFast										= 3;
				EMASlow										= 21;
				BorderBrush									= Brushes.RoyalBlue;
				FillBrush									= Brushes.DodgerBlue;
				BorderBrush2								= Brushes.Red;
				FillBrush2									= Brushes.Crimson;
				BarUpColor									= Brushes.DodgerBlue;
				BarDownColor								= Brushes.Peru;
				

				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive								 = true;

			}
			else if (State == State.Configure)
			{
			}
		}

		#endregion

		#region OnBarUpdate

		protected override void OnBarUpdate()
		{
			// Only exactly 1 turns drawing on, so 0 and 2 both leave the chart unshaded.
			if (TurnoffChartShading == 1) 
			{
				
			// IsRising compares the EMA's current value with the previous bar's. On a flat bar
			// neither branch runs, and the earlier regions stay as they were.
			if (IsRising(EMA(RiseamdFall)))
			{
				// A start of CurrentBar bars ago stretches the region back to the first bar. 15 is
				// the fill opacity and -2 is the displacement argument.
				Draw.Region(this, "UPreg", CurrentBar, 0, EMA(EMAFast), EMA(EMASlow), BorderBrush, FillBrush, 15, -2);

					
				if (IsRising(EMA(21)))
				{
					Draw.RegionHighlightX(this, "tag1", 1, 0, BorderBrush);
				}
			}
			else if (IsFalling(EMA(RiseamdFall)))
			{
				// The series order is swapped relative to the up branch. Its tag differs from
				// UPreg, so both regions can exist at once.
				Draw.Region(this, "DNreg", CurrentBar, 0, EMA(EMASlow), EMA(EMAFast), BorderBrush2, FillBrush2, 15, -2);
			}				
			
			// Sits outside the rising/falling branch, so it is evaluated on every bar while
			// shading is on. The tag1 highlight, by contrast, needs the RiseamdFall EMA to be
			// rising too. The period is 21 regardless of EMASlow.
			if (IsFalling(EMA(21)))
				{
					Draw.RegionHighlightX(this, "tag2", 1, 0, BorderBrush2);
				}
			}
			
		}

		#endregion
		


		#region Properties
		[XmlIgnore()]
		[Display(Name="BarUpColor", GroupName="Bar Color", Order=0)]
		public Brush BarUpColor { get; set; }

		/// <summary>
		/// The Brush is XmlIgnore, so this string twin saves and restores it through Serialize.
		/// </summary>
		[Browsable(false)]
		public string BarUpColorSerialize
		{
			get { return Serialize.BrushToString(BarUpColor); }
			set { BarUpColor = Serialize.StringToBrush(value); }
		}

		[XmlIgnore()]
		[Display(Name="BarDownColor", GroupName="Bar Color", Order=1)]
		public Brush BarDownColor { get; set; }

		[Browsable(false)]
		public string BarDownColorSerialize
		{
			get { return Serialize.BrushToString(BarDownColor); }
			set { BarDownColor = Serialize.StringToBrush(value); }
		}

		[XmlIgnore()]
		[Display(Name="BorderBrush", GroupName="Up Color", Order=0)]
		public Brush BorderBrush { get; set; }

		[Browsable(false)]
		public string BorderBrushSerialize
		{
			get { return Serialize.BrushToString(BorderBrush); }
			set { BorderBrush = Serialize.StringToBrush(value); }
		}

		[XmlIgnore()]
		[Display(Name="FillBrush", GroupName="Up Color", Order=1)]
		public Brush FillBrush { get; set; }

		[Browsable(false)]
		public string FillBrushSerialize
		{
			get { return Serialize.BrushToString(FillBrush); }
			set { FillBrush = Serialize.StringToBrush(value); }
		}

		[XmlIgnore()]
		[Display(Name="BorderBrush2", GroupName="Down Color", Order=0)]
		public Brush BorderBrush2 { get; set; }

		[Browsable(false)]
		public string BorderBrush2Serialize
		{
			get { return Serialize.BrushToString(BorderBrush2); }
			set { BorderBrush2 = Serialize.StringToBrush(value); }
		}

		[XmlIgnore()]
		[Display(Name="FillBrush2", GroupName="Down Color", Order=1)]
		public Brush FillBrush2 { get; set; }

		[Browsable(false)]
		public string FillBrush2Serialize
		{
			get { return Serialize.BrushToString(FillBrush2); }
			set { FillBrush2 = Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// NinjaScriptProperty parameters become part of the indicator's generated call signature,
		/// and Range allows any value from 0 upward.
		/// </summary>
		[ NinjaScriptProperty]
		[Range(0, int.MaxValue)]
		[Display(Name="Turn off Chart Shading", Description="Turn shading on or off for shading", Order=1, GroupName="Parameters")]
		public int TurnoffChartShading { get; set; }
		
		[Range(0, int.MaxValue)]
		[NinjaScriptProperty]
		[Display(Name="The Current Period Rise and Fall", Description="The Current Period Rise and Fall", Order=2, GroupName="Parameters")]
		public int RiseamdFall { get; set; }

		[NinjaScriptProperty]
		[Range(0, int.MaxValue)]
		[Display(Name="Envelop Period Fast", Description="The Current Period Rise and Fall", Order=3, GroupName="Parameters")]
		public int EMAFast { get; set; }

		[Range(0, int.MaxValue)]
		[NinjaScriptProperty]
		[Display(Name="Envelop Period Slow", Description="The Current Period Rise and Fall", Order=4, GroupName="Parameters")]
		public int EMASlow { get; set; }

		#endregion
	}
}
