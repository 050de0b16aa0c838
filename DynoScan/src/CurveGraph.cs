using System;
using System.Drawing;
using System.Windows.Forms;

namespace DynoScan
{
	/// <summary>
	/// Draws two curves of a run against one x axis, each on its own y scale: the first on the
	/// left axis, the second on the right. Used by the Power Torque and Acceleration screens.
	/// </summary>
	public class CurveGraph : Control
	{
		private static readonly Color[] SeriesColors = { Color.Red, Color.Blue };
		private double[] _x = new double[0];
		private double[][] _y = { new double[0], new double[0] };
		private string[] _names = { "", "" };
		private string _xName = "";

		public CurveGraph()
		{
			// Double buffering avoids flicker; ResizeRedraw is needed because the whole layout is
			// derived from the client size.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.White;
		}

		/// <summary>
		/// Replaces the curves; x, y1 and y2 hold one value per point, in x order.
		/// </summary>
		public void SetData(string xName, double[] x, string name1, double[] y1, string name2, double[] y2)
		{
			// Arrays are stored, not copied. y1 and y2 must hold at least as many values as x.
			_xName = xName;
			_x = x;
			_names = new string[] { name1, name2 };
			_y = new double[][] { y1, y2 };
			Invalidate();
		}

		public double[] X
		{
			get { return _x; }
		}

		public double[] Y(int series)
		{
			return _y[series];
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int h = Font.Height;
			// Margins in font heights: four each side for y labels, two above, three below. Height
			// 13 on 400x300 gives a 296x235 area at (52, 26).
			Rectangle area = new Rectangle(h * 4, h * 2, ClientSize.Width - h * 8, ClientSize.Height - h * 5);
			if (area.Width < 10 || area.Height < 10)
			{
				return;
			}
			g.DrawRectangle(Pens.Black, area);
			g.DrawString(_xName, Font, Brushes.Black, area.Left + area.Width / 2, area.Bottom + h * 1.5f, Centered());
			if (_x.Length == 0)
			{
				return;
			}

			// Relies on x being ascending: the first value is the minimum and the last the
			// maximum.
			double minX = _x[0], maxX = _x[_x.Length - 1];
			for (int i = 0; i <= 4; i++)
			{
				float px = area.Left + area.Width * i / 4f;
				g.DrawLine(Pens.LightGray, px, area.Top, px, area.Bottom);
				g.DrawString(Format(minX + (maxX - minX) * i / 4), Font, Brushes.Black, px, area.Bottom + h * 0.25f, Centered());
			}
			for (int s = 0; s < 2; s++)
			{
				double maxY = 0;
				foreach (double v in _y[s])
				{
					maxY = Math.Max(maxY, v);
				}
				// Scale runs from 0 to 10% above the peak, e.g. peak 250 gives ticks 0, 69, 138,
				// 206, 275. With no positive value it falls back to 1.
				maxY = (maxY > 0) ? maxY * 1.1 : 1;
				using (Brush brush = new SolidBrush(SeriesColors[s]))
				using (Pen pen = new Pen(SeriesColors[s], 2))
				{
					float axisX = (s == 0) ? area.Left - h * 2 : area.Right + h * 2;
					StringFormat nameFormat = new StringFormat();
					nameFormat.Alignment = (s == 0) ? StringAlignment.Near : StringAlignment.Far;
					g.DrawString(_names[s], Font, brush, (s == 0) ? area.Left : area.Right, area.Top - h * 1.5f, nameFormat);
					for (int i = 0; i <= 4; i++)
					{
						g.DrawString(Format(maxY * i / 4), Font, brush, axisX, area.Bottom - area.Height * i / 4f - h / 2f, Centered());
					}
					PointF[] points = new PointF[_x.Length];
					for (int i = 0; i < _x.Length; i++)
					{
						// Equal x values put every point on the left edge instead of dividing by
						// zero.
						float fraction = (maxX > minX) ? (float)((_x[i] - minX) / (maxX - minX)) : 0;
						points[i] = new PointF(area.Left + fraction * area.Width, area.Bottom - (float)(_y[s][i] / maxY) * area.Height);
					}
					if (points.Length > 1)
					{
						g.DrawLines(pen, points);
					}
				}
			}
		}

		/// <summary>
		/// A curve's name with its units, e.g. "Horsepower (hp)".
		/// </summary>
		public static string Name(string name, string units)
		{
			return name + " (" + units + ")";
		}

		private static StringFormat Centered()
		{
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			return format;
		}

		private static string Format(double value)
		{
			return value.ToString(Math.Abs(value) < 10 ? "0.##" : "0");
		}
	}
}
