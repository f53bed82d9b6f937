/*
 * Computes four exponential moving averages of the input series (periods EMA21, EMATurbo, EMA7 and
 * EMA14) and plots them. On each closed bar it tests a fixed sequence of crossover conditions,
 * filtered by EMA slopes and DoubleStochastics, RSI, ATR and BOP values. A matching condition can
 * draw an arrow, play a wav file, set the bar's bull/bear flags and store a signal tag in
 * exposedVariable. Conditions run in order, so the last match on a bar decides the flags and the
 * tag. After the signals, plot lines, price bars and background are coloured by EMA slopes, and
 * some colour branches hold extra reversal checks. Other scripts read the results through
 * BullIndication, BearIndication and ExposedVariable.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Windows.Media;
#endregion

// This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Trade the change
	/// </summary>
	public class TorveRelEMA : Indicator
	{
		#region Variables
		
		public TorveRelEMA()
			{
	            // This is NinjaTrader's vendor licensing call, made in the constructor so the
	            // check runs when the indicator instance is created.
	            VendorLicense("TorveRel", "TorveRelEMA", "www.signals-vendor.example/request-trial-extension/", "support@signals-vendor.example");
			}
		/// <summary>
		/// These are per-bar flags, one slot per bar of the primary series, and they are set only
		/// by the signal blocks in OnBarUpdate.
		/// </summary>
		private NinjaTrader.NinjaScript.Series<bool> bearIndication;
		private NinjaTrader.NinjaScript.Series<bool> bullIndication;
		/// <summary>
		/// Holds the tag of the last signal that fired. It is not cleared each bar, so it keeps the
		/// most recent tag from any earlier bar until a new signal replaces it.
		/// </summary>
		private string exposedVariable;
		

		#endregion

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
						{
				Description	= @"Enter the description for your new custom Indicator here.";
				Name		= "TorveRelEMA";
				// OnBarUpdate runs once per completed bar, so index [0] is the bar that just
				// closed and every cross test below sees final values.
				Calculate	= Calculate.OnBarClose;
				IsOverlay	= false;
				IsAutoScale	= false;
				DisplayInDataBox	= true;
				DrawHorizontalGridLines	= true;
				DrawVerticalGridLines	= true;
				PaintPriceMarkers	= true;
				DrawOnPricePanel	= true;
				ScaleJustification	= ScaleJustification.Left;	
				IsSuspendedWhileInactive	= false;
				// Default periods. The Turnoff* switches default to 1, which enables bars, arrows
				// and audio, because the code acts only when a switch equals 1.
				EMA7	= 7;
				EMA14	= 14;
				EMA21	= 21;
				EMATurbo    = 3;
				Turnoffbars = 1;
				Turnoffarrows = 1;
				TurnoffAudio = 1;

				BorderBrush       = Brushes.Blue; //Up Color
				FillBrush         = Brushes.ForestGreen;
				
				BorderBrush2       = Brushes.Crimson; //Down Color
				FillBrush2         = Brushes.IndianRed;

				// The order of AddPlot calls fixes the Values index behind Plot0 to Plot3 and the
				// PlotBrushes index used in OnBarUpdate.
				AddPlot(new Stroke(System.Windows.Media.Brushes.Pink, 1f), PlotStyle.Line, "Plot0");
				AddPlot(new Stroke(System.Windows.Media.Brushes.Gold, 1f), PlotStyle.Line, "Plot1");
				AddPlot(new Stroke(System.Windows.Media.Brushes.Orange, 1f), PlotStyle.Line, "Plot2");
				AddPlot(new Stroke(System.Windows.Media.Brushes.Blue, 1f), PlotStyle.Line, "Plot3");
				Plots[0].Width = 6;
				Plots[1].Width = 3;
				Plots[2].Width = 2;
				Plots[3].Width = 2;
				}
			else if(State == State.Configure)
			{
				// The series are created with this indicator as owner, so they stay aligned with
				// its bars.
				bearIndication = new NinjaTrader.NinjaScript.Series<bool>(this);
				bullIndication = new NinjaTrader.NinjaScript.Series<bool>(this);
			}
			
			if(State == State.Historical)
			{
				// Plays once when the script enters historical processing. The Realtime branch
				// below plays once when it switches to live data.
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\welcome.wav");
			}
			
			if(State == State.Realtime)
			{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\realtimetrading.wav");
			}
		}

		protected override void OnBarUpdate()
		{
			// Clears any flags already on the current bar, so only the checks below decide them.
			if (bullIndication[0] || bearIndication[0])
			{
			    bullIndication[0] = false;
			    bearIndication[0] = false;
			}
			
			// Plot0 holds the EMA21 average and Plot1 the turbo average, so plot numbers do not
			// follow period order.
			Plot0[0] = EMA(EMA21)[0];
			Plot1[0] = EMA(EMATurbo)[0];
			Plot2[0] = EMA(EMA7)[0];
			Plot3[0] = EMA(EMA14)[0];
			
			// Bull signal 1. EMA7 must have crossed above EMA21 on this bar (lookback 1), with
			// EMA14, EMA21 and DoubleStochastics(10) all higher than on the prior bar. The
			// previous bar's stochastic must be below 88.5. The gap is in price units: EMA7 100.40
			// and EMA21 100.10 give 0.30, which passes the 0.25 test.
			if (CrossAbove(EMA(EMA7), EMA(EMA21), 1) && IsRising(EMA(EMA14)) && IsRising(EMA(EMA21)) && IsRising(DoubleStochastics(10)) && DoubleStochastics(10)[1] < 88.5 && EMA(EMA7)[0] - EMA(EMA21)[0] > 0.25)
			{
				if (Turnoffarrows == 1)
				{
				// The arrow sits one tick below the low. Because the tag is fixed, each new EMAU1
				// arrow replaces the earlier one rather than adding another.
				Draw.ArrowUp(this, "EMAU1", true, 0, Low[0] - TickSize, Brushes.GreenYellow);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\tradeup.wav");
				}
				
				// Both flags are written together so a bar never carries both. A later matching
				// block overwrites them.
				bullIndication[0] = true;
			    bearIndication[0] = false;
				
				exposedVariable = ("EMAU1");
			}

			
			// Bull signal 2 needs the EMA14/EMA21 cross together with rising volatility (ATR), RSI
			// and DoubleStochastics(12).
			if(CrossAbove(EMA(EMA14),EMA(EMA21), 1) && IsRising(ATR(10)) && IsRising(RSI(10, 1)) && IsRising(DoubleStochastics(12)))
			{
				if (Turnoffarrows == 1)
				{
				Draw.ArrowUp(this, "EMAU2", true, 0, Low[0] - TickSize, Brushes.GreenYellow);
				}
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\tradeup.wav");
				}
				
				bullIndication[0] = true;
			    bearIndication[0] = false;
				exposedVariable = ("EMAU2");
			
			}
			
			
			// Bull signal 3 needs the turbo average to cross EMA21 while the averages are stacked
			// turbo > EMA7 > EMA14 and EMA7 leads EMA14 by more than 0.25.
			if((CrossAbove(EMA(EMATurbo), EMA(EMA21), 1)) && IsRising(DoubleStochastics(14)) && IsRising(EMA(EMA7)) && IsRising(EMA(EMA14)) && IsRising(EMA(EMA21)) && EMA(EMATurbo)[0] > EMA(EMA7)[0] &&  EMA(EMA7)[0] > EMA(EMA14)[0] && EMA(EMA7)[0] - EMA(EMA14)[0] > 0.25)
			{
				
				if(Turnoffarrows == 1)
				{
				Draw.ArrowUp(this, "U3", true, 0, Low[0] - TickSize, Brushes.Green);
				}
				
				if(TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\greattradeup.wav");
				}
				bullIndication[0] = true;
			    bearIndication[0] = false;
				
				exposedVariable = ("EMAU3");
			}
			
			
			if((CrossAbove(EMA(EMATurbo), EMA(EMA14), 1)) && IsRising(DoubleStochastics(14)) && IsRising(EMA(EMA7)) && IsRising(EMA(EMA14)) && IsRising(EMA(EMA21)) && EMA(EMATurbo)[0] > EMA(EMA7)[0] &&  EMA(EMA7)[0] > EMA(EMA14)[0]  && EMA(EMA7)[0] - EMA(EMA14)[0] > 0.25)
			{
				
				if(Turnoffarrows == 1)
				{
				Draw.ArrowUp(this, "EMAU4", true, 0, Low[0] - TickSize, Brushes.Green);
				}
				if(TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\greattradeup.wav");
				}
				bullIndication[0] = true;
			    bearIndication[0] = false;
				
				exposedVariable = ("EMAU4");
			}
			
			
			// Bull signal 5 needs full stacking: turbo > EMA7 > EMA14 > EMA21. Both adjacent gaps
			// must exceed 0.25, and the previous bar's DoubleStochastics(10) must be above 35.5.
			if((CrossAbove(EMA(EMATurbo), EMA(EMA7), 1)) && IsRising(DoubleStochastics(14)) && IsRising(EMA(EMA14)) && IsRising(EMA(EMA21)) && EMA(EMATurbo)[0] > EMA(EMA7)[0] &&  EMA(EMA7)[0] > EMA(EMA14)[0] && EMA(EMA14)[0] > EMA(EMA21)[0] && EMA(EMA7)[0] - EMA(EMA14)[0] > 0.25  && EMA(EMATurbo)[0] - EMA(EMA7)[0] > 0.25 && DoubleStochastics(10)[1] > 35.5)
			{
				if(Turnoffarrows == 1)
				{
				Draw.ArrowUp(this, "EMAU5", true, 0, Low[0] - TickSize, Brushes.Green);
				}
				
				if(TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\greattradeup.wav");
				}
				bullIndication[0] = true;
			    bearIndication[0] = false;
				
				exposedVariable = ("EMAU5");
			}
			
			// Bear signal 1 compares the previous bar's EMA14 with the current EMA21. The gap test
			// needs EMA14 to lead EMA7 by more than 0.5, for example 100.80 against 100.20.
			if (CrossBelow(EMA(EMA7), EMA(EMA21), 1) && IsFalling(EMA(EMA7)) && IsFalling(DoubleStochastics(14)) && IsFalling(EMA(EMA14)) && IsFalling(EMA(EMA21)) && RSI(10, 3)[1] < 47.5 && EMA(EMA14)[0] - EMA(EMA7)[0] > 0.5  && EMA(EMA7)[0] < EMA(EMA14)[0]  && EMA(EMA14)[1] < EMA(EMA21)[0])
			{
				if (Turnoffarrows == 1)
				{
				// Down arrows are placed ten ticks above the bar's low, not relative to its high.
				Draw.ArrowDown(this, "EMAD1", true, 0, Low[0] + TickSize*10, Brushes.Red);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\greattradedown.wav");
				}
				
				bullIndication[0] = false;
			    bearIndication[0] = true;
				
				exposedVariable = ("EMAD1");
			}

			if (CrossBelow(EMA(EMA14), EMA(EMA21), 1) && IsFalling(EMA(EMA7)) && IsFalling(EMA(EMA21)) && DoubleStochastics(10)[1] > 35.5 && EMA(EMA7)[0] < EMA(EMA14)[0] && EMA(EMA14)[1] < EMA(EMA21)[0])
			{
				if (Turnoffarrows == 1)
				{
				Draw.ArrowDown(this, "EMAD2", true, 0, Low[0] + TickSize*10, Brushes.Red);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\greattradedown.wav");
				}
				
				bullIndication[0] = false;
			    bearIndication[0] = true;
				
				exposedVariable = ("EMAD2");
			}
			
			// BOP(14)[0] <= BOP(14)[1] requires that balance of power did not rise from the prior
			// bar.
			if (CrossBelow(EMA(EMATurbo), EMA(EMA21), 1) && IsFalling(EMA(EMA14)) && DoubleStochastics(10)[1] > 35.5  && EMA(EMA7)[0] < EMA(EMA14)[0] && EMA(EMA14)[1] < EMA(EMA21)[0] && BOP(14)[0] <= BOP(14)[1])
			{
				if (Turnoffarrows == 1)
				{
				Draw.ArrowDown(this, "EMAD3", true, 0, Low[0] + TickSize*10, Brushes.Red);
				}
				
				if (TurnoffAudio == 1)
				{
				
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\tradedown.wav");
				}
				
				bullIndication[0] = false;
			    bearIndication[0] = true;
				
				exposedVariable = ("EMAD3");
			}
			
			// Unlike most checks, this one reads DoubleStochastics on the current bar [0], not the
			// prior bar [1].
			if (CrossBelow(EMA(EMATurbo), EMA(EMA14), 1) && IsFalling(EMA(EMA21)) && DoubleStochastics(10)[0] > 37.5 && EMA(EMA7)[0] - EMA(EMATurbo)[0] > 0.4 && IsFalling(RSI(21, 3)) && BOP(14)[0] <= BOP(14)[1])
			{
				if (Turnoffarrows == 1)
				{
				Draw.ArrowDown(this, "EMAD4", true, 0, Low[0] + TickSize*10, Brushes.Red);
				}
				
				if (TurnoffAudio == 1)
				{
				
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\greattradedown.wav");
				}
				
				bullIndication[0] = false;
			    bearIndication[0] = true;
				
				exposedVariable = ("EMAD4");
			}
			
			// Bear signal 5 needs turbo to sit more than 0.9 below EMA14. With EMA14 at 101.00,
			// turbo must be under 100.10.
			if (CrossBelow(EMA(EMATurbo), EMA(EMA7), 1) && IsFalling(EMA(EMA21)) && DoubleStochastics(10)[0] > 30.5 && EMA(EMA14)[0] - EMA(EMA7)[0] > 0.25 && EMA(EMA14)[0] - EMA(EMATurbo)[0] > 0.9 && EMA(EMA7)[0] < EMA(EMA14)[0]  && EMA(EMA14)[1] < EMA(EMA21)[0] && IsFalling(RSI(14, 3)) && BOP(14)[0] < 0.5 && BOP(14)[0] <= BOP(14)[1])
			{
				if (Turnoffarrows == 1)
				{
				Draw.ArrowDown(this, "EMAD5", true, 0, Low[0] + TickSize*10, Brushes.Red);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\greattradedown.wav");
				}
				
				bullIndication[0] = false;
			    bearIndication[0] = true;
				
				exposedVariable = ("EMAD5");
			}
			
			//Change Bar and Line Colours
			
			//Change bar color based on indicator
        	if(IsRising(EMA(EMA21)))
	    	{
			// The EMA21 slope colours the plot and the bar's background. A flat EMA21 leaves the
			// background untouched at this step.
			PlotBrushes[0][0] = BorderBrush;
			Plots[0].Width = 3;
			BackBrushes[0] = FillBrush;
			}
			
			else
			if(IsFalling(EMA(EMA21)))
	    	{
			PlotBrushes[0][0] = BorderBrush2;
			Plots[0].Width = 3;
			BackBrushes[0] = FillBrush2;
			}
			
			else
			{
			PlotBrushes[0][0] =  Brushes.Blue;
			}
			
			// Plot width applies to the whole plot, not one bar. This line runs after the
			// branches, so the plot ends each bar at width 5.
			Plots[0].Width = 5;
			
			// The turbo slope colours plot 1 and, when Turnoffbars is 1, the price bar itself.
			if(IsRising(EMA(EMATurbo)))
	    	{
			PlotBrushes[1][0] = BorderBrush;
			Plots[1].Width = 2;
				if (Turnoffbars == 1)
				{
				BarBrushes[0] = Brushes.DarkSeaGreen;
				}
			}
			else
			if(IsFalling(EMA(EMATurbo)))
	    	{
			PlotBrushes[1][0] = FillBrush2;
			Plots[1].Width = 2;
				if (Turnoffbars == 1)
				{
				BarBrushes[0] = Brushes.Crimson;
				}
			}
			
			else
			PlotBrushes[1][0] =  Brushes.Blue;
			
			Plots[1].Width = 3;
			
			
			if(IsRising(EMA(EMA7)))
	    	{
			PlotBrushes[2][0] = BorderBrush;
			Plots[2].Width = 1;
			}
			else
			if(IsFalling(EMA(EMA7)))
	    	{
			PlotBrushes[2][0] = BorderBrush2;
			Plots[2].Width = 1;
			}
			
			else
			PlotBrushes[2][0] =  Brushes.Blue;
			
			Plots[2].Width = 2;
			
			
			// When all three slower averages fall while turbo rises, this background replaces the
			// one set from the EMA21 slope and a warning sound plays.
			if(IsFalling(EMA(EMA21)) && IsFalling(EMA(EMA14)) && IsFalling(EMA(EMA7)) && IsRising(EMA(EMATurbo)))
			{
			BackBrushes[0] = Brushes.MediumAquamarine;
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\warning_reversal.wav");
				}
			}
			
			
			// The else branch below runs only when EMA14 is not rising and EMA7 is not falling. In
			// that case it marks the background and looks for two upward reversal setups.
			if(IsRising(EMA(EMA14)))
	    	{
			PlotBrushes[3][0] = BorderBrush;
			Plots[3].Width = 1;
			}
			else
			if(IsFalling(EMA(EMA7)))
	    	{
			PlotBrushes[3][0] = BorderBrush2;
			Plots[3].Width = 1;
			}
			
			else
			{
			BackBrushes[0] = Brushes.MediumAquamarine;
			Plots[3].Width = 2;
				
				if(TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\warning_reversal.wav");
				}
				
				// A deeply low stochastic (under 10.5) together with strong positive balance of
				// power (above 0.8) counts as a reversal up.
				if (DoubleStochastics(14)[0] < 10.5 && BOP(10)[0] > 0.8)
				{
				if (Turnoffarrows == 1)
				{
				Draw.ArrowUp(this, "EMAMarketUp1", true, 0, Low[0] - TickSize, Brushes.GreenYellow);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\marketreversalup.wav");
				}
				
				bullIndication[0] = true;
			    bearIndication[0] = false;
				
				exposedVariable = ("EMAMarketUp1");
				}
				
				if (IsRising(EMA(EMA7)) && IsRising(EMA(EMATurbo)) && DoubleStochastics(10)[0] < 25.5)
				{
				if (Turnoffarrows == 1)
				{
				Draw.ArrowUp(this, "EMAMarketUp2", true, 0, Low[0] - TickSize, Brushes.GreenYellow);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\marketreversalup.wav");
				}
				
				bullIndication[0] = true;
			    bearIndication[0] = false;
				
				exposedVariable = ("EMAMarketUp2");
				}
			
			
			}
			
			
			
			// This block runs after the earlier plot 1 colouring, so its choice replaces that one
			// when turbo rises or EMA21 falls.
			if(IsRising(EMA(EMATurbo)))
	    	{
			PlotBrushes[1][0] = BorderBrush;
			Plots[1].Width = 1;
			}
			
			else
			if(IsFalling(EMA(EMA21)))
	    	{
			PlotBrushes[1][0] = Brushes.Crimson;
			Plots[1].Width = 1;
			}
			
			else
			{
			// Reached when turbo is not rising and EMA21 is not falling. The orange background
			// overrides every earlier background set on this bar.
			BackBrushes[0] = Brushes.Orange;
			Plots[1].Width = 2;
			
			// Downward reversal: the previous bar's stochastic above 88.5 with EMA7 and RSI
			// falling.
			if (IsFalling(EMA(EMA7)) && DoubleStochastics(10)[1] > 88.5 && IsFalling(RSI(14, 3)) && BOP(10)[0] < 0.8)
				{
				
				if(Turnoffarrows == 1)
				{
				Draw.ArrowDown(this, "EMAMarketDown1", true, 0, Low[0] + TickSize*10, Brushes.RosyBrown);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\marketreversaldown.wav");
				}
				
				bullIndication[0] = false;
			    bearIndication[0] = true;
				
				exposedVariable = ("EMAMarketDown1");
				}
			
			
			// Several tests mix bars. EMA14[1] is compared with EMA21[0], and EMA7[1] with
			// EMA14[0]. The previous bar's RSI must lie strictly between 37.5 and 57.5.
			if (IsFalling(EMA(EMA7)) && DoubleStochastics(10)[1] > 35.5 && RSI(10, 3)[1] > 37.5 && RSI(10, 3)[1] < 57.5  && EMA(EMATurbo)[0] > EMA(EMA7)[0] && EMA(EMA14)[1] > EMA(EMA21)[0]  && EMA(EMATurbo)[0] > EMA(EMA14)[0]  && EMA(EMA7)[1] > EMA(EMA14)[0] && IsFalling(RSI(14, 3)))
			{
			if (Turnoffarrows == 1)
				{
				Draw.ArrowDown(this, "EMADownTradePeak2", true, 0, Low[0] + TickSize*10, Brushes.Red);
				}
				
				if (TurnoffAudio == 1)
				{
				NinjaTrader.Core.Globals.PlaySound(@"C:\TorveRel\tradedownpeak.wav");
				}
				
				bullIndication[0] = false;
			    bearIndication[0] = true;
				
				exposedVariable = ("EMADownTradePeak2");
			}
			}
			
		}
		#region Indicator filters
        #region Color

        /// <summary>
        /// Brushes are not XML-serialisable, so this property is ignored when saving, and the
        /// string property below carries the stored value.
        /// </summary>
        [Display(Name = "BorderBrush", GroupName = "Up Color", Order = 0)]
        [XmlIgnore()]public Brush BorderBrush { get; set; }
		
		[Browsable(false)]
		public string BorderBrushSerialize
		{
			// Converts the brush to and from the string form NinjaTrader stores in workspaces and
			// templates.
			get { return Serialize.BrushToString(BorderBrush); }
			set { BorderBrush = Serialize.StringToBrush(value); }
		}
		
        [Display(Name = "FillBrush", GroupName = "Up Color", Order = 1)]
        [XmlIgnore()]public Brush FillBrush { get; set; }
		
		[Browsable(false)]
		public string FillBrushSerialize
		{
			get { return Serialize.BrushToString(FillBrush); }
			set { FillBrush = Serialize.StringToBrush(value); }
		}
		
        [Display(Name = "BorderBrush2", GroupName = "Down Color", Order = 0)]
        [XmlIgnore()]public Brush BorderBrush2 { get; set; }
		
		[Browsable(false)]
		public string BorderBrush2Serialize
		{
			get { return Serialize.BrushToString(BorderBrush2); }
			set { BorderBrush2 = Serialize.StringToBrush(value); }
		}
		
        [Display(Name = "FillBrush2", GroupName = "Down Color", Order = 1)]
        [XmlIgnore()]public Brush FillBrush2 { get; set; }
		
		[Browsable(false)]
		public string FillBrush2Serialize
		{
			get { return Serialize.BrushToString(FillBrush2); }
			set { FillBrush2 = Serialize.StringToBrush(value); }
		}


        #endregion
		#region Parameters
		
        /// <summary>
        /// NinjaScriptProperty makes the value part of the indicator's call signature. The Range
        /// attribute sets only a lower bound; nothing makes EMA7 &lt; EMA14 &lt; EMA21.
        /// </summary>
        [NinjaScriptPropertyAttribute]
        [Range(1, int.MaxValue)]
        [Display(Name="EMA7", Description="Current Week", Order=1, GroupName="Parameters")]
        public int EMA7
        { get; set; }
		
        [NinjaScriptPropertyAttribute]
        [Range(8, int.MaxValue)]
        [Display(Name="EMA14", Description="The Second Week", Order=2, GroupName="Parameters")]
        public int EMA14
        { get; set; }
		
        [NinjaScriptPropertyAttribute]
        [Range(15, int.MaxValue)]
        [Display(Name="EMA21", Description="The Third Week", Order=3, GroupName="Parameters")]
        public int EMA21
        { get; set; }
		
		[Display(Name = "EMATurbo", Description = "The Days Price - Three Days AVG", Order = 4, GroupName = "Parameters")]
        [NinjaScriptPropertyAttribute]
        [Range(1, int.MaxValue)]
        public int EMATurbo
        { get; set; }
		
        [NinjaScriptPropertyAttribute]
        [Display(Name="TradeUp", Description="Signal For Up Trade", Order=5, GroupName="TradeBot")]
        [Range(0, int.MaxValue)]
        private int TradeUp
        { get; set; }
		
        [NinjaScriptPropertyAttribute]
        [Display(Name="TradeDown", Description="Signal For Up Trade", Order=5, GroupName="TradeBot")]
        [Range(0, int.MaxValue)]
        private int TradeDown
        { get; set; }
		
		/// <summary>
		/// Bar colouring happens only when this equals 1. Zero or any other value leaves bars
		/// uncoloured.
		/// </summary>
		[Display(Name = "Turn off bars", Description = "Turn the Bars On or Off", Order = 5, GroupName = "Parameters")]
        [NinjaScriptPropertyAttribute]
        [Range(0, int.MaxValue)]
        public int Turnoffbars
        { get; set; }
		
		 [NinjaScriptPropertyAttribute]
		 [Display(Name = "Turn off arrows", Description = "Turn the Arrows off", Order = 6, GroupName = "Parameters")]
		 [Range(0, int.MaxValue)]
        public int Turnoffarrows
        { get; set; }
		
		 [NinjaScriptPropertyAttribute]
		 [Display(Name = "Turn off Audio", Description = "Turn off Audio Alerts", Order = 9, GroupName = "Parameters")]
		 [Range(0, int.MaxValue)]
        public int TurnoffAudio
        { get; set; }

        #endregion
        #endregion
		
		#region Plots

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Plot0
		{
			// Index 0 is the first AddPlot call, the EMA21 line.
			get { return Values[0]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Plot1
		{
			get { return Values[1]; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Plot2
		{
			get { return Values[2]; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Plot3
		{
			get { return Values[3]; }
		}

		#endregion
		
		#region Series
		[Browsable(false)]
		[XmlIgnore()]
		public NinjaTrader.NinjaScript.Series<bool> BearIndication
		{	
			get
			{
				// Returns the live series, so callers see each bar's flags as OnBarUpdate sets
				// them.
				return bearIndication;
			}
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public NinjaTrader.NinjaScript.Series<bool> BullIndication
		{	
			get
			{
				return bullIndication;
			}
		}
		
        public string ExposedVariable
        {
			get
			{
				// Update() makes the indicator process bars up to the current one first, so a
				// caller reading this from another script gets a tag that is not stale.
				Update();
				return exposedVariable;
			}
		}
		

        #endregion

	}
}
