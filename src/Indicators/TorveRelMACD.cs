/*
 * Computes a MACD by hand. Fast and slow EMAs are updated recursively with weight 2/(1+period) and
 * plotted as their difference. An EMA of that difference is plotted as Avg, and the histogram Diff
 * is their gap. Each bar reads only the previous bar's stored EMA values, so the first bar must
 * seed them. A crossover state kept in a field persists across bars and colours the histogram and
 * background. Arrows are drawn on the bar where a cross happens.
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
	public class TorveRelMACD : Indicator
	{
		/// <summary>
		/// Store each bar's EMA so the next bar's recursion can read the value at index [1].
		/// </summary>
		private Series<double> fastEma;
		private Series<double> slowEma;
		/// <summary>
		/// Never written, so each bar reads 0, the zero line's value.
		/// </summary>
		private Series<double> zeroline;
		/// <summary>
		/// Precomputed in Configure from Fast, Slow and Smooth. With Fast 12, the weight is 2/13 ≈
		/// 0.1538 and the complement is 11/13 ≈ 0.8462.
		/// </summary>
		private double        fastWeight;
		private double        fastComplement;
		private double        slowWeight;
		private double        slowComplement;
		private double        smoothWeight;
		private double        smoothComplement;
		private Series<bool>  bearIndication;
		private Series<bool>  bullIndication;
		/// <summary>
		/// Carried across bars. It becomes true when Value crosses above Avg, false when Value
		/// crosses below, and stays unchanged between crosses. It starts true, so bars before the
		/// first cross are painted as up.
		/// </summary>
		private bool            above = true;
		
		#region NinjaScriptIndicatorType
		public TorveRelMACD()
		{
			VendorLicense(@"TorveRel", @"TorveRelMACD", @"www.vendor.example/request-trial-extension/", @"support@vendor.example", null);
		}
		#endregion
		
		#region OnStateChange
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= @"Enter the description for your new custom Indicator here.";
				Name										= "TorveRelMACD";
				Fast										= 12;
				IsSuspendedWhileInactive								 = true;
				Slow										= 21;
				Smooth										= 5;
				
				AddPlot(Brushes.Green, "Macdd");
				AddPlot(Brushes.Red, "Avg");
				AddPlot(new Stroke(Brushes.Navy, 2), PlotStyle.Bar, "Diff");
				AddLine(Brushes.DarkGray, 0, "Zero line");
				BorderBrush									= Brushes.Blue;
				FillBrush									= Brushes.ForestGreen;
				BorderBrush2								= Brushes.Crimson;
				FillBrush2									= Brushes.IndianRed;
				
			}
			else if (State == State.Configure)
			{
				// Computed once here because the periods are fixed after configuration, which
				// saves a division on every bar.
				fastWeight						 = (double)2 / (1 + Fast);
				fastComplement					 = 1 - ((double)2 / (1 + Fast));
				slowWeight						 = (double)2 / (1 + Slow);
				slowComplement					 = 1 - ((double)2 / (1 + Slow));
				smoothWeight					 = (double)2 / (1 + Smooth);
				smoothComplement				 = 1 - ((double)2 / (1 + Smooth));
				
				fastEma						 = new Series<double>(this);
				slowEma						 = new Series<double>(this);
				zeroline					 = new Series<double>(this);
				
				bearIndication					= new Series<bool>(this);
				bullIndication					= new Series<bool>(this);
			}
		}

		#endregion

		#region OnBarUpdate

		protected override void OnBarUpdate()
		{
			
			// Clears both flags at the start of each bar when either one is set.
			if (bullIndication[0] || bearIndication[0])
			{
				bullIndication[0]	 = false;
				bearIndication[0]	 = false;
			}
			
			double    input 				= Input[0];

			// Bar 0 seeds both EMAs with the input and zeros the outputs, because the recursion
			// below reads [1] values that do not exist yet.
			if (CurrentBar == 0) 
			{
				fastEma[0] 			= input;
				slowEma[0] 			= input;
				Value[0] 			= 0;
				Avg[0] 				= 0;
				Diff[0] 			= 0;
				
				return;
			}

			// Blends the current input with the previous EMA. For example, Fast 12, a prior
			// fastEma of 100 and input 113 give 17.385 + 84.615 = 102.
			double    fast			= (fastWeight * input) + (fastComplement * fastEma[1]);
			double    slow			= (slowWeight * input) + (slowComplement * slowEma[1]);
			double    diff			= fast - slow;
			// Applies the same recursion to diff using Smooth, reading the previous smoothed value
			// straight from the Avg plot.
			double    avg			= (smoothWeight * diff) + (smoothComplement * Avg[1]);

			fastEma[0]			 = fast;
			slowEma[0]			 = slow;
			Value[0]			 = diff;
			Avg[0]				 = avg;
			Diff[0]			 = diff-avg;

			
			// With lookback 1, this tests only whether the cross happened on the current bar, so
			// `above` flips once per cross.
			if (CrossAbove(Value, Avg, 1))
			{
				above				 = true;
			}
			else if (CrossBelow(Value, Avg, 1))
			{
				above				 = false;
			}

			// Plot arrow if there is a crossover
			if (CrossAbove(Value, Avg, 1))
			{
				// Fixed tags make each new arrow replace the earlier one with the same tag, so
				// only the latest up arrow and the latest down arrow remain.
				Draw.ArrowUp(this, "MACU2", true, 0, Low[0] - TickSize, Brushes.GreenYellow);
			}
			else if (CrossBelow(Value, Avg, 1))
				Draw.ArrowDown(this, "MACD2", true, 0, Low[0] + (TickSize * 10), Brushes.Red);


			
			// Because `above` persists, the colouring stays the same on every bar until the
			// opposite cross.
			if (above)
				PlotBrushes[2][0] = Brushes.Green;
			else
				PlotBrushes[2][0] = Brushes.Red;
				
				if (above)
				{
					BackBrushes[0]		= Brushes.LightGreen;	
				}
				else
				{
					BackBrushes[0]		= Brushes.LightSalmon;	
				}
		}
		#endregion

		#region Properties
		[XmlIgnore()]
		[Display(Name="BorderBrush", GroupName="Up Color", Order=0)]
		public Brush BorderBrush { get; set; }

		/// <summary>
		/// The Brush itself is XmlIgnore. This string twin round-trips it through Serialize so the
		/// colour is saved and restored with the indicator settings.
		/// </summary>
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

		[Range(1, int.MaxValue)]
		[NinjaScriptProperty]
		[Display(Name="Fast", Order=1, GroupName="Parameters")]
		public int Fast { get; set; }
		
		[Display(Name="Slow", Order=2, GroupName="Parameters")]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int Slow { get; set; }


		[Range(1, int.MaxValue)]
		[NinjaScriptProperty]
		[Display(Name="Smooth", Order=3, GroupName="Parameters")]
		public int Smooth { get; set; }

		/// <summary>
		/// Aliases Values[0], which OnBarUpdate writes through Value.
		/// </summary>
		[XmlIgnore()]
		[Browsable(false)]
		public Series<double> Macdd
		{
			get { return Values[0]; }
		}

		[XmlIgnore()]
		[Browsable(false)]
		public Series<double> Avg
		{
			get { return Values[1]; }
		}

		[XmlIgnore()]
		[Browsable(false)]
		public Series<double> Diff
		{
			get { return Values[2]; }
		}

		[XmlIgnore()]
		[Browsable(false)]
		public Series<double> Zeroline
		{
			get { return zeroline; }
		}

		#endregion
	}
}
