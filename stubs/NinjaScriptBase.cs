// Stand-in for the trading platform host's script runtime (NinjaTrader.NinjaScript): the base of every
// indicator and strategy, its states, its per-bar series and the bar-by-bar processing the host does.
// It is not the host, only what the project's files call, doing that work on the bars it is given.
#region Using declarations
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
#endregion

namespace NinjaTrader.NinjaScript
{
	/// <summary>
	/// The states the host takes a script through, in this order.
	/// </summary>
	public enum State
	{
		SetDefaults,
		Configure,
		Historical,
		Realtime,
		Terminated
	}

	/// <summary>
	/// When OnBarUpdate is called: here always once per closed bar.
	/// </summary>
	public enum Calculate
	{
		OnBarClose
	}

	/// <summary>
	/// Marks a property as one of a script's settings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute
	{
	}

	/// <summary>
	/// A series read by bars ago: [0] is the bar being processed, [1] the one before.
	/// </summary>
	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }
	}

	/// <summary>
	/// A value per bar of its script. [barsAgo] reads and writes slot barsAgo before the bar being
	/// processed, after bringing the script up to it, so an indicator that catches up reads the bar
	/// it is on; an unset slot reads default(T).
	/// </summary>
	public class Series<T> : ISeries<T>
	{
		private readonly NinjaScriptBase owner;
		private readonly List<T> slots = new List<T>();

		public Series(NinjaScriptBase owner)
		{
			this.owner = owner;
		}

		public T this[int barsAgo]
		{
			get
			{
				int slot = Slot(barsAgo);
				return slot < slots.Count ? slots[slot] : default(T);
			}
			set
			{
				int slot = Slot(barsAgo);
				while (slots.Count <= slot)
					slots.Add(default(T));
				slots[slot] = value;
			}
		}

		private int Slot(int barsAgo)
		{
			owner.Update();
			int bar = NinjaScriptBase.BarBeingProcessed(owner);
			int slot = bar - barsAgo;
			if (slot < 0)
				throw new ArgumentOutOfRangeException(nameof(barsAgo), barsAgo, owner.Name + ": " + barsAgo + " bars ago is before the first bar (bar " + bar + ")");
			return slot;
		}
	}

	/// <summary>
	/// Open, High, Low or Close of a script's bars, read for the bar being processed, so an indicator
	/// that catches up reads the bar it is on.
	/// </summary>
	internal class PriceSeries : ISeries<double>
	{
		private readonly NinjaScriptBase owner;
		private readonly Func<Bars, int, double> price;

		public PriceSeries(NinjaScriptBase owner, Func<Bars, int, double> price)
		{
			this.owner = owner;
			this.price = price;
		}

		public double this[int barsAgo]
		{
			get
			{
				int bar = NinjaScriptBase.BarBeingProcessed(owner) - barsAgo;
				if (bar < 0)
					throw new ArgumentOutOfRangeException(nameof(barsAgo), barsAgo, owner.Name + ": " + barsAgo + " bars ago is before the first bar");
				return price(owner.Bars, bar);
			}
		}
	}

	/// <summary>
	/// Base of indicators and strategies. SetDefaults runs while the object is constructed; the host
	/// (a chart, or the script hosting this one) takes it through the other states and calls
	/// OnBarUpdate once per bar in bar order.
	/// </summary>
	public abstract class NinjaScriptBase : ISeries<double>
	{
		/// <summary>
		/// The scripts in OnBarUpdate on this thread, innermost last: the top one's bar is the bar
		/// being processed.
		/// </summary>
		[ThreadStatic]
		private static Stack<NinjaScriptBase> running;

		private ISeries<double> input;
		private string licenceRefusal;
		private bool behindLicence;
		private string startRefusal;

		protected NinjaScriptBase()
		{
			NinjaScripts = new List<NinjaScriptBase>();
			Values = new List<Series<double>>();
			Plots = new List<Plot>();
			PlotBrushes = new List<Series<Brush>>();
			Lines = new List<Line>();
			BackBrushes = new Series<Brush>(this);
			BarBrushes = new Series<Brush>(this);
			Open = new PriceSeries(this, (bars, bar) => bars.GetOpen(bar));
			High = new PriceSeries(this, (bars, bar) => bars.GetHigh(bar));
			Low = new PriceSeries(this, (bars, bar) => bars.GetLow(bar));
			Close = new PriceSeries(this, (bars, bar) => bars.GetClose(bar));
			CurrentBar = -1;
			State = State.SetDefaults;
			OnStateChange();
		}

		#region Properties
		public string Name { get; set; }
		public string Description { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool IsAutoScale { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool DrawHorizontalGridLines { get; set; }
		public bool DrawVerticalGridLines { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public ScaleJustification ScaleJustification { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }

		public State State { get; private set; }
		public int CurrentBar { get; private set; }
		public Bars Bars { get; private set; }
		public double TickSize { get { return Bars.TickSize; } }

		/// <summary>
		/// What hosts this script, and what it hosts; the host hands its bars and states on to them.
		/// </summary>
		public NinjaScriptBase Parent { get; set; }
		public List<NinjaScriptBase> NinjaScripts { get; private set; }

		/// <summary>
		/// The chart this script's drawings go to.
		/// </summary>
		internal NinjaTrader.Gui.Chart.Chart Chart { get; private set; }

		public ISeries<double> Open { get; private set; }
		public ISeries<double> High { get; private set; }
		public ISeries<double> Low { get; private set; }
		public ISeries<double> Close { get; private set; }

		/// <summary>
		/// The series this script was given; Close on a chart.
		/// </summary>
		public ISeries<double> Input { get { return input ?? Close; } }

		public List<Series<double>> Values { get; private set; }
		public Series<double> Value { get { return Values[0]; } }
		public List<Plot> Plots { get; private set; }
		public List<Series<Brush>> PlotBrushes { get; private set; }
		public List<Line> Lines { get; private set; }
		public Series<Brush> BackBrushes { get; private set; }
		public Series<Brush> BarBrushes { get; private set; }

		/// <summary>
		/// The script as a series of its first plot.
		/// </summary>
		public double this[int barsAgo] { get { return Value[barsAgo]; } }
		#endregion

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		#region Plots and lines
		protected void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Plots.Add(new Plot(name, stroke.Brush, stroke.Width, plotStyle));
			Values.Add(new Series<double>(this));
			PlotBrushes.Add(new Series<Brush>(this));
		}

		protected void AddPlot(Brush brush, string name)
		{
			AddPlot(new Stroke(brush, 1), PlotStyle.Line, name);
		}

		protected void AddLine(Brush brush, double value, string name)
		{
			Lines.Add(new Line(name, value, brush, 1));
		}
		#endregion

		#region Series helpers
		/// <summary>
		/// True when the series went up from the previous bar to this one.
		/// </summary>
		public bool IsRising(ISeries<double> series)
		{
			return CurrentBar > 0 && series[0] > series[1];
		}

		/// <summary>
		/// True when the series went down from the previous bar to this one.
		/// </summary>
		public bool IsFalling(ISeries<double> series)
		{
			return CurrentBar > 0 && series[0] < series[1];
		}

		/// <summary>
		/// True when series1 went from at or below series2 to above it between some bar and the next
		/// within the last lookBackPeriod bars.
		/// </summary>
		public bool CrossAbove(ISeries<double> series1, ISeries<double> series2, int lookBackPeriod)
		{
			for (int barsAgo = 0; barsAgo < lookBackPeriod && barsAgo < CurrentBar; barsAgo++)
				if (series1[barsAgo + 1] <= series2[barsAgo + 1] && series1[barsAgo] > series2[barsAgo])
					return true;
			return false;
		}

		/// <summary>
		/// True when series1 went from at or above series2 to below it between some bar and the next
		/// within the last lookBackPeriod bars.
		/// </summary>
		public bool CrossBelow(ISeries<double> series1, ISeries<double> series2, int lookBackPeriod)
		{
			for (int barsAgo = 0; barsAgo < lookBackPeriod && barsAgo < CurrentBar; barsAgo++)
				if (series1[barsAgo + 1] >= series2[barsAgo + 1] && series1[barsAgo] < series2[barsAgo])
					return true;
			return false;
		}
		#endregion

		#region Output, sound and licence
		public void Print(string text)
		{
			Console.WriteLine(text);
		}

		public void PlaySound(string path)
		{
			NinjaTrader.Core.Globals.PlaySound(path);
		}

		/// <summary>
		/// Asks the vendor's licence server for this product. A refusal marks the script unlicensed,
		/// which the start then refuses, and prints where to ask for a trial.
		/// </summary>
		protected void VendorLicense(string vendor, string product, string url, string email, object custom = null)
		{
			if (LicenceServer.Verify(vendor, product, custom))
				return;
			licenceRefusal = "no licence from " + vendor + "'s licence server";
			Print(product + ": " + licenceRefusal + "; ask for a trial at " + url + " or " + email);
		}
		#endregion

		#region Processing
		private static Stack<NinjaScriptBase> Running
		{
			get { return running ?? (running = new Stack<NinjaScriptBase>()); }
		}

		/// <summary>
		/// The bar of the innermost script in OnBarUpdate, else the bar its top host is on.
		/// </summary>
		internal static int BarBeingProcessed(NinjaScriptBase script)
		{
			if (Running.Count > 0)
				return Running.Peek().CurrentBar;
			while (script.Parent != null)
				script = script.Parent;
			return script.CurrentBar;
		}

		/// <summary>
		/// Brings the script up to the bar being processed, running OnBarUpdate for each bar it has
		/// not seen yet. A script whose start was refused raises the refusal.
		/// </summary>
		public void Update()
		{
			if (startRefusal != null)
				throw new InvalidOperationException(startRefusal);
			if (Bars == null || Running.Contains(this))
				return;
			int target = Math.Min(BarBeingProcessed(this), Bars.Count - 1);
			while (CurrentBar < target)
				ProcessBar(CurrentBar + 1);
		}

		internal void ProcessBar(int bar)
		{
			CurrentBar = bar;
			Running.Push(this);
			try
			{
				OnBarUpdate();
			}
			finally
			{
				Running.Pop();
			}
		}

		/// <summary>
		/// Gives the script its bars and chart, then takes it through Configure to Historical. An
		/// unlicensed script is refused, unless the tests start it behind the licence check: it
		/// stays in SetDefaults.
		/// </summary>
		internal bool Start(Bars bars, NinjaTrader.Gui.Chart.Chart chart, bool askLicence)
		{
			Attach(bars, chart);
			behindLicence = !askLicence;
			Advance(State.Historical);
			return startRefusal == null;
		}

		/// <summary>
		/// Hosts script on this script's bars with that input and starts it.
		/// </summary>
		internal void Host(NinjaScriptBase script, ISeries<double> input)
		{
			script.Parent = this;
			script.input = input;
			lock (NinjaScripts) { NinjaScripts.Add(script); }
			script.Start(Bars, Chart, true);
		}

		private void Attach(Bars bars, NinjaTrader.Gui.Chart.Chart chart)
		{
			Bars = bars;
			Chart = chart;
			foreach (NinjaScriptBase script in NinjaScripts.ToArray())
				script.Attach(bars, chart);
		}

		/// <summary>
		/// Takes the script, and then what it hosts, through each state up to the given one.
		/// </summary>
		internal void Advance(State state)
		{
			if (licenceRefusal != null && !behindLicence)
				startRefusal = Name + " was not started: " + licenceRefusal;
			while (startRefusal == null && State < state)
			{
				State++;
				OnStateChange();
				foreach (NinjaScriptBase script in NinjaScripts.ToArray())
					script.Advance(State);
			}
		}
		#endregion

		/// <summary>
		/// The name and settings, as in EMA(14).
		/// </summary>
		public override string ToString()
		{
			IEnumerable<object> settings = GetType().GetProperties()
				.Where(property => property.GetCustomAttribute<NinjaScriptPropertyAttribute>() != null)
				.Select(property => property.GetValue(this));
			return Name + "(" + string.Join(", ", settings) + ")";
		}
	}
}
