// Stand-in for the host's drawing tools (NinjaTrader.NinjaScript.DrawingTools): each Draw call records
// an object on the owner's chart by tag, with its absolute bars, price, brushes and series. Nothing is
// rendered.
#region Using declarations
using System;
using System.Windows.Media;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// A drawing on a chart, known by its tag.
	/// </summary>
	public abstract class DrawingTool
	{
		public string Tag { get; internal set; }
		public NinjaScriptBase Owner { get; internal set; }
	}

	/// <summary>
	/// An arrow at one bar and price.
	/// </summary>
	public abstract class Arrow : DrawingTool
	{
		public int Bar { get; internal set; }
		public double Y { get; internal set; }
		public Brush Brush { get; internal set; }
		public bool IsAutoScale { get; internal set; }

		public override string ToString()
		{
			return GetType().Name + " " + Tag + " bar " + Bar + " at " + Y + " " + Brush;
		}
	}

	public class ArrowUp : Arrow
	{
	}

	public class ArrowDown : Arrow
	{
	}

	/// <summary>
	/// The area between two series from StartBar to EndBar.
	/// </summary>
	public class Region : DrawingTool
	{
		public int StartBar { get; internal set; }
		public int EndBar { get; internal set; }
		public ISeries<double> Series1 { get; internal set; }
		public ISeries<double> Series2 { get; internal set; }
		public Brush OutlineBrush { get; internal set; }
		public Brush AreaBrush { get; internal set; }
		public int AreaOpacity { get; internal set; }
		public int Displacement { get; internal set; }

		public override string ToString()
		{
			return "Region " + Tag + " bars " + StartBar + " to " + EndBar + " between " + Series1 + " and " + Series2 + " " + OutlineBrush + "/" + AreaBrush;
		}
	}

	/// <summary>
	/// A highlighted span of bars.
	/// </summary>
	public class RegionHighlightX : DrawingTool
	{
		public int StartBar { get; internal set; }
		public int EndBar { get; internal set; }
		public Brush Brush { get; internal set; }

		public override string ToString()
		{
			return "RegionHighlightX " + Tag + " bars " + StartBar + " to " + EndBar + " " + Brush;
		}
	}

	public static class Draw
	{
		public static ArrowUp ArrowUp(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Record(owner, tag, new ArrowUp() { Bar = owner.CurrentBar - barsAgo, Y = y, Brush = brush, IsAutoScale = isAutoScale });
		}

		public static ArrowDown ArrowDown(NinjaScriptBase owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return Record(owner, tag, new ArrowDown() { Bar = owner.CurrentBar - barsAgo, Y = y, Brush = brush, IsAutoScale = isAutoScale });
		}

		public static Region Region(NinjaScriptBase owner, string tag, int startBarsAgo, int endBarsAgo, ISeries<double> series1, ISeries<double> series2, Brush outlineBrush, Brush areaBrush, int areaOpacity, int displacement)
		{
			return Record(owner, tag, new Region() { StartBar = owner.CurrentBar - startBarsAgo, EndBar = owner.CurrentBar - endBarsAgo, Series1 = series1, Series2 = series2, OutlineBrush = outlineBrush, AreaBrush = areaBrush, AreaOpacity = areaOpacity, Displacement = displacement });
		}

		public static RegionHighlightX RegionHighlightX(NinjaScriptBase owner, string tag, int startBarsAgo, int endBarsAgo, Brush brush)
		{
			return Record(owner, tag, new RegionHighlightX() { StartBar = owner.CurrentBar - startBarsAgo, EndBar = owner.CurrentBar - endBarsAgo, Brush = brush });
		}

		private static T Record<T>(NinjaScriptBase owner, string tag, T drawing) where T : DrawingTool
		{
			drawing.Tag = tag;
			drawing.Owner = owner;
			owner.Chart.Record(drawing);
			return drawing;
		}
	}
}
