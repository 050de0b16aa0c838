// Stand-in for the chart core's scene graph and primitives (Infragistics.UltraChart.Core: SceneGraph;
// Core.Primitives: Primitive, Box, Text, PCaps) and its text utilities (Core.Util: Platform, LabelFormatter).
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>What a primitive takes part in besides being drawn.</summary>
	[Flags]
	public enum PCaps { None = 0, HitTest = 1, Tooltip = 2, Skin = 4 }

	/// <summary>Something a layer adds to the scene; Row and Column name the data item it shows (-1: none).</summary>
	public abstract class Primitive
	{
		public string Path;
		public int Row = -1;
		public int Column = -1;
		public PCaps Caps;
	}

	/// <summary>A filled and outlined rectangle.</summary>
	public class Box : Primitive
	{
		public Rectangle rect;
		public Color drawColor = Color.Black;
		public Color fillColor = Color.Transparent;

		public Box(Rectangle rect) { this.rect = rect; }
		public Box(Point location, int width, int height) : this(new Rectangle(location, new Size(width, height))) { }
	}

	/// <summary>A text in a rectangle (or at a point) drawn with a label style.</summary>
	public class Text : Primitive
	{
		public Rectangle bounds;
		public string text;
		public LabelStyle labelStyle;

		public Text(Rectangle bounds, string text, LabelStyle labelStyle)
		{
			this.bounds = bounds;
			this.text = text;
			this.labelStyle = labelStyle;
		}

		public Text(Point location, string text) : this(new Rectangle(location, Size.Empty), text, null) { }

		public LabelStyle GetLabelStyle()
		{
			if (labelStyle == null)
				labelStyle = new LabelStyle();
			return labelStyle;
		}
	}
}

namespace Infragistics.UltraChart.Core
{
	/// <summary>The primitives of a chart, in drawing order.</summary>
	public class SceneGraph : IEnumerable
	{
		private readonly ArrayList primitives = new ArrayList();

		public void Add(Primitive p) { primitives.Add(p); }
		public int Count { get { return primitives.Count; } }
		public Primitive this[int index] { get { return (Primitive)primitives[index]; } }
		public IEnumerator GetEnumerator() { return primitives.GetEnumerator(); }
	}
}

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>Text measurement.</summary>
	public static class Platform
	{
		public static SizeF GetStringSizePixels(string s, Font font)
		{
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
				return g.MeasureString(s ?? string.Empty, font);
		}

		/// <summary>The width that percent of the strings fit in (100: the widest).</summary>
		public static int GetStringArrayAverageSizePixels(string[] strings, Font font, int percent)
		{
			if (strings == null || strings.Length == 0)
				return 0;
			float[] widths = new float[strings.Length];
			for (int i = 0; i < strings.Length; i++)
				widths[i] = GetStringSizePixels(strings[i], font).Width;
			Array.Sort(widths);
			int index = (int)Math.Ceiling(widths.Length * Math.Max(1, Math.Min(100, percent)) / 100.0) - 1;
			return (int)Math.Ceiling(widths[Math.Max(0, index)]);
		}
	}

	/// <summary>Puts label values into a format: "&lt;KEY&gt;" or "&lt;KEY:format&gt;" becomes the environment's KEY value.</summary>
	public static class LabelFormatter
	{
		private static readonly Regex keyword = new Regex("<([A-Z_0-9]+)(?::([^>]*))?>");

		public static string replaceKeywords(Hashtable environment, string format)
		{
			if (format == null)
				return string.Empty;
			return keyword.Replace(format, delegate(Match m)
			{
				if (environment == null || !environment.ContainsKey(m.Groups[1].Value))
					return m.Value;
				object value = environment[m.Groups[1].Value];
				IFormattable f = value as IFormattable;
				if (f != null && m.Groups[2].Success)
					return f.ToString(m.Groups[2].Value, CultureInfo.CurrentCulture);
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			});
		}
	}
}
