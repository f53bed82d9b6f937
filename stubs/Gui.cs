// Stand-in for the host's chart-display parts (NinjaTrader.Gui, NinjaTrader.Gui.NinjaScript): strokes,
// plot styles, plots and lines as plain records, the render bases of indicators and strategies, and
// the brush-to-text conversion used for saved workspaces. Nothing is rendered.
#region Using declarations
using System;
using System.Globalization;
using System.Windows.Media;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.Gui
{
	public enum PlotStyle
	{
		Line,
		Dot,
		Bar
	}

	/// <summary>
	/// A brush and a width.
	/// </summary>
	public class Stroke
	{
		public Stroke(Brush brush, float width)
		{
			Brush = brush;
			Width = width;
		}

		public Brush Brush { get; set; }
		public float Width { get; set; }
	}

	/// <summary>
	/// One plot of a script; its values are in the script's Values at the same index.
	/// </summary>
	public class Plot
	{
		public Plot(string name, Brush brush, float width, PlotStyle plotStyle)
		{
			Name = name;
			Brush = brush;
			Width = width;
			PlotStyle = plotStyle;
		}

		public string Name { get; set; }
		public Brush Brush { get; set; }
		public float Width { get; set; }
		public PlotStyle PlotStyle { get; set; }
	}

	/// <summary>
	/// A horizontal line at a fixed value.
	/// </summary>
	public class Line
	{
		public Line(string name, double value, Brush brush, float width)
		{
			Name = name;
			Value = value;
			Brush = brush;
			Width = width;
		}

		public string Name { get; set; }
		public double Value { get; set; }
		public Brush Brush { get; set; }
		public float Width { get; set; }
	}

	/// <summary>
	/// Brushes as text: #AARRGGBB.
	/// </summary>
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			return "#" + brush.Color.ToString("X8", CultureInfo.InvariantCulture);
		}

		public static Brush StringToBrush(string text)
		{
			return new Brush(text, uint.Parse(text.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}
	}
}

namespace NinjaTrader.Gui.NinjaScript
{
	/// <summary>
	/// Base of indicators.
	/// </summary>
	public abstract class IndicatorRenderBase : NinjaScriptBase
	{
	}

	/// <summary>
	/// Base of strategies.
	/// </summary>
	public abstract class StrategyRenderBase : NinjaScriptBase
	{
	}
}
