// Stand-in for WPF's brushes (System.Windows.Media), which don't run here: a brush is its colour's
// name and ARGB value, and Brushes holds the named colours the files use. The other namespaces are
// empty; the files only name them in usings.
#region Using declarations
using System;
#endregion

namespace System.Windows.Media
{
	/// <summary>
	/// A solid colour: its name and its ARGB value.
	/// </summary>
	public class Brush
	{
		public Brush(string name, uint color)
		{
			Name = name;
			Color = color;
		}

		public string Name { get; private set; }
		public uint Color { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// The named colours used by the scripts, with their standard ARGB values.
	/// </summary>
	public static class Brushes
	{
		public static readonly Brush Aqua = new Brush("Aqua", 0xFF00FFFF);
		public static readonly Brush Black = new Brush("Black", 0xFF000000);
		public static readonly Brush Blue = new Brush("Blue", 0xFF0000FF);
		public static readonly Brush Coral = new Brush("Coral", 0xFFFF7F50);
		public static readonly Brush Crimson = new Brush("Crimson", 0xFFDC143C);
		public static readonly Brush DarkGray = new Brush("DarkGray", 0xFFA9A9A9);
		public static readonly Brush DarkOliveGreen = new Brush("DarkOliveGreen", 0xFF556B2F);
		public static readonly Brush DarkSeaGreen = new Brush("DarkSeaGreen", 0xFF8FBC8F);
		public static readonly Brush DodgerBlue = new Brush("DodgerBlue", 0xFF1E90FF);
		public static readonly Brush ForestGreen = new Brush("ForestGreen", 0xFF228B22);
		public static readonly Brush Gold = new Brush("Gold", 0xFFFFD700);
		public static readonly Brush Green = new Brush("Green", 0xFF008000);
		public static readonly Brush GreenYellow = new Brush("GreenYellow", 0xFFADFF2F);
		public static readonly Brush IndianRed = new Brush("IndianRed", 0xFFCD5C5C);
		public static readonly Brush LightGreen = new Brush("LightGreen", 0xFF90EE90);
		public static readonly Brush LightSalmon = new Brush("LightSalmon", 0xFFFFA07A);
		public static readonly Brush MediumAquamarine = new Brush("MediumAquamarine", 0xFF66CDAA);
		public static readonly Brush Navy = new Brush("Navy", 0xFF000080);
		public static readonly Brush Orange = new Brush("Orange", 0xFFFFA500);
		public static readonly Brush Peru = new Brush("Peru", 0xFFCD853F);
		public static readonly Brush Pink = new Brush("Pink", 0xFFFFC0CB);
		public static readonly Brush Red = new Brush("Red", 0xFFFF0000);
		public static readonly Brush RosyBrown = new Brush("RosyBrown", 0xFFBC8F8F);
		public static readonly Brush RoyalBlue = new Brush("RoyalBlue", 0xFF4169E1);
	}
}

namespace System.Windows.Media.Animation
{
}

namespace System.Media
{
}
