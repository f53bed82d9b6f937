// Stand-in for the host's chart (NinjaTrader.Gui.Chart): it gives a script its bars, takes it through
// its states, calls OnBarUpdate for each bar in order and keeps the drawings the script leaves. An
// unlicensed script is refused. Nothing is rendered.
#region Using declarations
using System;
using System.Collections.Generic;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification
	{
		Left,
		Right
	}

	public class Chart
	{
		private readonly List<DrawingTool> drawObjects = new List<DrawingTool>();

		public Chart(Bars bars)
		{
			Bars = bars;
		}

		public Bars Bars { get; private set; }

		/// <summary>
		/// The drawings on the chart, one per tag, in the order their tags were first drawn.
		/// </summary>
		public IReadOnlyList<DrawingTool> DrawObjects { get { return drawObjects; } }

		/// <summary>
		/// Runs the script on the chart's bars: Configure, Historical, each bar in order, Realtime and
		/// Terminated. An unlicensed script is refused with an InvalidOperationException and no bar runs.
		/// </summary>
		public void Run(NinjaScriptBase script)
		{
			Run(script, true);
		}

		/// <summary>
		/// Runs the script as Run does, without asking its licence: for the tests alone.
		/// </summary>
		internal void RunBehindLicence(NinjaScriptBase script)
		{
			Run(script, false);
		}

		private void Run(NinjaScriptBase script, bool askLicence)
		{
			// A refused script raises its refusal when it is brought up to a bar.
			if (!script.Start(Bars, this, askLicence))
				script.Update();
			for (int bar = 0; bar < Bars.Count; bar++)
				script.ProcessBar(bar);
			script.Advance(State.Realtime);
			script.Advance(State.Terminated);
		}

		/// <summary>
		/// Puts a drawing on the chart; one with the same tag is replaced.
		/// </summary>
		internal void Record(DrawingTool drawing)
		{
			int index = drawObjects.FindIndex(existing => existing.Tag == drawing.Tag);
			if (index < 0)
				drawObjects.Add(drawing);
			else
				drawObjects[index] = drawing;
		}
	}
}
