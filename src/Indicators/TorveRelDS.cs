/*
 * Computes an overbought/oversold oscillator as a weighted sum of the last three DoubleStochastics
 * values and plots it against fixed lines at 10, 50 and 90. On each closed bar, OnBarUpdate
 * compares the oscillator with its previous value. A rise or a fall recolors the background, the
 * plot and the bars, redraws an arrow and can play a sound. Readings below 11 or above 89 on the
 * previous bar, together with the close direction, raise stronger signals. These run last, so they
 * override the trend colors. Other scripts read the signals through the BullIndication and
 * BearIndication series and the ExposedVariable tag.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Media;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Core;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Gui.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
    public class TorveRelDS : Indicator
    {

        /// <summary>
        /// Holds the smoothed oscillator, one value per bar, and drives every rising, falling and
        /// threshold test in OnBarUpdate.
        /// </summary>
        private Series<double> Zerolag;
        /// <summary>
        /// Bar-aligned signal flags; a true value on a bar means that bar produced the matching
        /// signal.
        /// </summary>
        private Series<bool> bearIndication;
        private Series<bool> bullIndication;
        /// <summary>
        /// Tag of the most recent signal ("DSUU1", "DSUU4" or "DSDD4"); it stays null until the
        /// first signal and is never cleared afterwards.
        /// </summary>
        private string exposedVariable;

        public TorveRelDS()
        {
            VendorLicense("TorveRel", "TorveRelDS", "www.vendor.example/request-trial-extension/", "support@vendor.example");
        }

        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"Overbought Oversold";
                Name = "TorveRelDS";
                Calculate = Calculate.OnBarClose;
                IsOverlay = false;
                IsAutoScale = false;
                DisplayInDataBox = false;
                DrawOnPricePanel = true;
                DrawHorizontalGridLines = true;
                DrawVerticalGridLines = true;
                PaintPriceMarkers = true;
                ScaleJustification = ScaleJustification.Right;
                IsSuspendedWhileInactive = false;
                DSTLen = 7;
                PriceactionFilter = 7;
                Turnoffaudio = 1;
                Barsoff = 1;
                FastTracker = 3;
                SlowTracker = 14;
                BStochRising = false;
                PriceTypeSupported = false;
                BorderBrush = Brushes.ForestGreen;
                FillBrush = Brushes.Blue;
                BorderBrush2 = Brushes.Crimson;
                FillBrush2 = Brushes.IndianRed;
                AddPlot(new Stroke(Brushes.Green, 1), PlotStyle.Dot, "TFStoch_OverBot");
                AddPlot(new Stroke(Brushes.Red, 1), PlotStyle.Dot, "TFStoch_OverSold");
                AddLine(Brushes.Black, 90, "Upper");
                AddLine(Brushes.Blue, 50, "MidPoint");
                AddLine(Brushes.Black, 10, "Lower");
            }
            else if (State == State.Configure)
            {
                // Series created with this indicator as owner stay aligned with its bars, so index
                // 0 is always the bar being processed.
                Zerolag = new Series<double>(this);
                bearIndication = new Series<bool>(this);
                bullIndication = new Series<bool>(this);

                Plots[0].Width = 3;
                Plots[1].Width = 3;
                Lines[0].Width = 3;
                Lines[1].Width = 3;
            }
            // Historical is entered once when loading starts; the transition to Realtime happens
            // once, after historical bars are processed, so its sound marks the switch to live data.
            if (State == State.Historical) Globals.PlaySound(@"C:\TorveRel\welcome.wav");
            if (State == State.Realtime) Globals.PlaySound(@"C:\TorveRel\realtimetrading.wav");
        }

        protected override void OnBarUpdate()
        {

            // Clears both flags before any condition is tested, so a bar's flags reflect only what
            // the code below decides for that bar.
            if (bullIndication[0] || bearIndication[0])
            {
                bullIndication[0] = false;
                bearIndication[0] = false;
            }

            // Needs at least three bars, because the sum below reads DoubleStochastics two bars
            // back.
            if (CurrentBar > 2)
            {
                // The weights depend only on PriceactionFilter, whose Range of at least 1 avoids a
                // division by zero. For 7: the angle is about 0.635, a1 ≈ 0.530, b1 ≈ 0.854, c3 ≈
                // −0.281 and c1 ≈ 0.427. The three weights always sum to 1, so a flat
                // DoubleStochastics reading passes through unchanged.
                double a1 = Math.Exp(-Math.Sqrt(2) * Math.PI / PriceactionFilter);
                double b1 = 2 * a1 * Math.Cos(Math.Sqrt(2) * Math.PI / PriceactionFilter);
                double c2 = b1;
                double c3 = -a1 * a1;
                double c1 = 1 - c2 - c3;

                Zerolag[0] = c1 * DoubleStochastics(Input, DSTLen)[0] + c2 * DoubleStochastics(Input, DSTLen)[1] + c3 * DoubleStochastics(Input, DSTLen)[2];
            }

            // BStochRising follows the latest direction of Zerolag; on a bar that neither rises
            // nor falls it keeps its previous value.
            if (IsRising(Zerolag))
            {
                BStochRising = true;
            }

            if (IsFalling(Zerolag))
            {
                BStochRising = false;
            }

            // Rising branch: plot 0 takes the oscillator value, BorderBrush fills the background
            // and FillBrush colors the plot point.
            if (IsRising(Zerolag))
            {
                TFStoch_OverBot[0] = Zerolag[0];

                BackBrushes[0] = BorderBrush;
                PlotBrushes[0][0] = FillBrush;
                // Bars are recolored only when Barsoff equals 1 and the close is higher than the
                // previous close.
                if (Barsoff == 1) { if (Close[0] > Close[1]) BarBrushes[0] = Brushes.DarkSeaGreen; }

                // A fixed tag makes each new arrow replace the previous "DSUU1" arrow, so only the
                // latest one stays on the chart.
                Draw.ArrowUp(this, "DSUU1", true, 0, Low[0] - TickSize, Brushes.GreenYellow);
                // Sounds play only when Turnoffaudio equals 1, which is the default; any other
                // value silences them.
                if (Turnoffaudio == 1) { PlaySound(@"C:\TorveRel\tradeup.wav"); }

                // The bull flag needs confirmation: all seven other indicators must also rise on
                // this bar. An oscillator rise by itself only changes colors and draws the arrow.
                if (IsRising(Zerolag)

                    && BOP(14)[0] > BOP(14)[1]
                    && IsRising(RSI(10, 3))
                    && IsRising(ADX(10))
                    && IsRising(CMO(14))
                    && IsRising(FOSC(14))
                    && IsRising(PriceOscillator(12, 26, 9))
                    && IsRising(WilliamsR(12))
                      )
                {
                    bullIndication[0] = true;
                    bearIndication[0] = false;
                    exposedVariable= @"DSUU1"; 
                }
                
            }

            // Falling branch: it writes the same plot 0 but swaps the brush roles, with FillBrush2
            // as the background and BorderBrush2 as the plot color.
            if (IsFalling(Zerolag))
            {
                TFStoch_OverBot[0] = Zerolag[0];

                BackBrushes[0] = FillBrush2;
                PlotBrushes[0][0] = BorderBrush2;
                if (Barsoff == 1) { if (Close[0] < Close[1]) BarBrushes[0] = Brushes.Crimson; }

                Draw.ArrowDown(this, "DSDD2", true, 0, Low[0] - TickSize, Brushes.RosyBrown);
                if (Turnoffaudio == 1) { PlaySound(@"C:\TorveRel\tradedown.wav"); }
            }

            // Uses Close[1] and Zerolag[1]. Because it runs after the trend blocks, its colors and
            // flags replace theirs on the same bar.
            if (CurrentBar > 3)
            {
                // Example: Zerolag[1] = 8 and a higher close set the bull flag and the tag
                // "DSUU4", even if the oscillator fell on this bar.
                if (Close[0] > Close[1]
                    && Zerolag[1] < 11)
                {
                    BackBrushes[0] = Brushes.MediumAquamarine;
                    if (Barsoff == 1) { BarBrushes[0] = Brushes.Aqua; }
                    Draw.ArrowUp(this, "DSUU4", true, 0, Low[0] - TickSize, Brushes.DarkOliveGreen);
                    if (Turnoffaudio == 1) { PlaySound(@"C:\TorveRel\tradeuppeak.wav"); }
                    bullIndication[0] = true;
                    bearIndication[0] = false;
                    exposedVariable = @"DSUU4"; 

                }

                // An unchanged close also counts as down here. With Zerolag[1] above 89, this sets
                // the bear flag and the tag "DSDD4".
                if (Close[0] <= Close[1]
                    && Zerolag[1] > 89)
                {
                    if (Barsoff == 1) { BarBrushes[0] = Brushes.Coral; }
                    BackBrushes[0] = Brushes.Orange;
                    Draw.ArrowDown(this, "DSDD4", true, 0, Low[0] + TickSize, Brushes.Crimson);
                    if (Turnoffaudio == 1) { PlaySound(@"C:\TorveRel\tradedownpeak.wav"); }
                    bullIndication[0] = false;
                    bearIndication[0] = true;
                    exposedVariable = @"DSDD4";
                }
            }
        }

        /// <summary>
        /// Another view of plot 0, the same series that TFStoch_OverBot returns.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public Series<double> AOBarPlot { get { return Values[0]; } }

        #region Properties
        [Display(Name = "BorderBrush", GroupName = "Up Color", Order = 0)]
        [XmlIgnore()]
        public Brush BorderBrush { get; set; }

        /// <summary>
        /// Brushes cannot be stored in XML directly, so this string form saves and restores
        /// BorderBrush; the three *Serialize properties below do the same for the other brushes.
        /// </summary>
        [Browsable(false)]
        public string BorderBrushSerialize
        {
            get { return Serialize.BrushToString(BorderBrush); }
            set { BorderBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "FillBrush", GroupName = "Up Color", Order = 1)]
        [XmlIgnore()]
        public Brush FillBrush { get; set; }

        [Browsable(false)]
        public string FillBrushSerialize
        {
            get { return Serialize.BrushToString(FillBrush); }
            set { FillBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "BorderBrush2", GroupName = "Down Color", Order = 0)]
        [XmlIgnore()]
        public Brush BorderBrush2 { get; set; }

        [Browsable(false)]
        public string BorderBrush2Serialize
        {
            get { return Serialize.BrushToString(BorderBrush2); }
            set { BorderBrush2 = Serialize.StringToBrush(value); }
        }

        [Display(Name = "FillBrush2", GroupName = "Down Color", Order = 1)]
        [XmlIgnore()]
        public Brush FillBrush2 { get; set; }

        [Browsable(false)]
        public string FillBrush2Serialize
        {
            get { return Serialize.BrushToString(FillBrush2); }
            set { FillBrush2 = Serialize.StringToBrush(value); }
        }


        [NinjaScriptProperty]
        [Range(1, int.MaxValue)]
        [Display(Name = "DSTLen", Description = "Period for the DS", Order = 1, GroupName = "Trade Parameters")]
        public int DSTLen
        { get; set; }
        
        [NinjaScriptProperty]
        [Range(1, int.MaxValue)]
        [Display(Name = "PriceactionFilter",  Order = 2, GroupName = "Trade Parameters")]
        public int PriceactionFilter
        { get; set; }

        [NinjaScriptProperty]
        [Range(1, int.MaxValue)]
        [Display(Name = "Fast Track Period", Description = "Period for the Linear chart", Order = 3, GroupName = "Trade Parameters")]
        public int FastTracker
        { get; set; }

        [NinjaScriptProperty]
        [Range(1, int.MaxValue)]
        [Display(Name = "Slow Track Period", Description = "Period for the Linear chart", Order = 4, GroupName = "Trade Parameters")]
        public int SlowTracker
        { get; set; }
        
        
        [NinjaScriptProperty]
        [Range(0, int.MaxValue)]
        [Display(Name = "Turn off audio", Order = 1, GroupName = "Parameters")]
        public int Turnoffaudio
        { get; set; }
        
        /// <summary>
        /// Bar coloring in OnBarUpdate happens only when this equals 1; 0 or any larger value
        /// leaves bars unchanged.
        /// </summary>
        [NinjaScriptProperty]
        [Range(0, int.MaxValue)]
        [Display(Name = "Turn off Bar Colors", Order = 1, GroupName = "Parameters")]
        public int Barsoff
        { get; set; }
        
        
        
        /// <summary>
        /// Set inside OnBarUpdate from the direction of Zerolag rather than by the user.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "BStochRising", Order = 4, GroupName = "Parameters")]
        private bool BStochRising
        { get; set; }

        [NinjaScriptProperty]
        [Display(Name = "PriceTypeSupported", Order = 5, GroupName = "Parameters")]
        private bool PriceTypeSupported
        { get; set; }

        

        #region Properties

        [Browsable(false)]
        [XmlIgnore()]
        private Series<double> TFStoch_OverBot
        {
            get { return Values[0]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        private Series<double> TFStoch_OverSold
        {
            get { return Values[1]; }
        }
        #endregion

        #region Updatable Properties

        /// <summary>
        /// Calling Update first makes OnBarUpdate process any pending bars, so a caller from
        /// another script gets the tag as of the current bar.
        /// </summary>
        public string ExposedVariable
        {
            get { Update(); return exposedVariable; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Series<bool> BearIndication
        {
            get { return bearIndication; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Series<bool> BullIndication
        {
            get { return bullIndication; }
        }

        #endregion
        #endregion


    }
}
