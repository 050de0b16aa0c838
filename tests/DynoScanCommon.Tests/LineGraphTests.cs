using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DynoScanCommon.Tests
{
	public class LineGraphTests
	{
		// Set up as DynoScan.LineGraph does: two plots of 0..100, running right to left.
		static LineGraph NewGraph(IntPtr hWnd, Size size, int maxPoints)
		{
			LineGraph.Init init = new LineGraph.Init(2, new Rectangle(Point.Empty, size));
			for (int i = 0; i < 2; i++)
				init.maxY[i] = 100;
			init.graphDirX = LineGraph.DirectionX.RIGHT_TO_LEFT;
			init.maxPoints = maxPoints;
			LineGraph graph = new LineGraph();
			graph.Create(init, hWnd);
			return graph;
		}

		[Fact]
		public void PointsOfTwoPlotsComeBackNewestFirstUpToMaxPoints()
		{
			LineGraph g = NewGraph(IntPtr.Zero, new Size(199, 199), 3);
			Assert.True(g.AddPoint(0, 10));
			g.AddPoint(0, 20);
			g.AddPoint(1, 70);
			Assert.Equal(2, g.GetPointCount(0));
			Assert.Equal(1, g.GetPointCount(1));
			Assert.Equal(20, g.GetPoint(0, 0));
			Assert.Equal(10, g.GetPoint(0, 1));
			Assert.Equal(70, g.GetPoint(1, 0));
			g.AddPoint(0, 30);
			g.AddPoint(0, 40);
			Assert.Equal(3, g.GetPointCount(0));
			Assert.Equal(20, g.GetPoint(0, 2));
			g.SetPlots(1);
			Assert.False(g.AddPoint(1, 5));
			g.DeleteData();
			Assert.Equal(0, g.GetPointCount(0));
		}

		[Fact]
		public void ZoomInIsUndoneByZoomOut()
		{
			LineGraph g = NewGraph(IntPtr.Zero, new Size(199, 199), 1599);
			int span = g.GetScrollMaxX();
			Assert.True(g.ZoomInX());
			Assert.Equal(2, g.GetZoomFactorX());
			Assert.Equal(span / 2, g.GetScrollMaxX());
			Assert.True(g.ZoomOutX());
			Assert.Equal(1, g.GetZoomFactorX());
			Assert.False(g.ZoomOutX());

			int min = 0, max = 0;
			g.SetMinMaxY(0, 0, 1000);
			Assert.True(g.ZoomInY(0, true));
			g.GetZoomMinMaxY(0, ref min, ref max);
			Assert.Equal(new[] { 500, 1000 }, new[] { min, max });
			Assert.True(g.ZoomOutY(0, true));
			g.GetZoomMinMaxY(0, ref min, ref max);
			Assert.Equal(new[] { 0, 1000 }, new[] { min, max });
			Assert.False(g.ZoomOutY(0, false));
		}

		[Fact]
		public void ScrollingStaysWithinScrollMinAndMax()
		{
			LineGraph g = NewGraph(IntPtr.Zero, new Size(199, 199), 1599);
			g.ZoomInX();
			g.ScrollX(5000);
			Assert.Equal(1599 - g.GetScrollMaxX(), g.GetScrollPosX());
			g.ScrollX(-5);
			Assert.Equal(g.GetScrollMinX(), g.GetScrollPosX());
			g.ScrollX(LineGraph.DirectionX.LEFT);
			Assert.Equal(g.GetScrollMaxX() / 4, g.GetScrollPosX());
			g.ScrollEndX(LineGraph.DirectionX.RIGHT);
			Assert.Equal(0, g.GetScrollPosX());

			g.SetMinMaxY(0, 0, 1000);
			g.ZoomInY(0, false);
			g.ScrollY(0, 900);
			Assert.Equal(g.GetScrollMaxY(0), g.GetScrollPosY(0));
			Assert.Equal(500, g.GetScrollPosY(0));
			g.ScrollY(0, LineGraph.DirectionY.DOWN);
			Assert.Equal(375, g.GetScrollPosY(0));
			g.ScrollY(0, -100);
			Assert.Equal(g.GetScrollMinY(0), g.GetScrollPosY(0));
		}

		[Fact]
		public void DrawPutsPlotsAndMarkerAtTheScaledPoints()
		{
			using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(300, 200) })
			{
				Control c = new Control { Bounds = new Rectangle(10, 10, 200, 101) };
				form.Controls.Add(c);
				form.Show();
				Application.DoEvents();
				// 200 points across 200 pixels; 0..100 over rows 100..0
				LineGraph g = NewGraph(c.Handle, c.Size, 200);
				for (int i = 0; i < 200; i++)
				{
					g.AddPoint(0, 25);
					g.AddPoint(1, 75);
				}
				g.EnableMarker();
				g.SetMarker(50, 0);
				Assert.Equal(149, g.GetMarker());
				Func<int, int, Color> pixel = (x, y) =>
				{
					Application.DoEvents();
					using (Bitmap bmp = new Bitmap(c.Width, c.Height))
					{
						using (Graphics gr = Graphics.FromImage(bmp))
							gr.CopyFromScreen(c.PointToScreen(Point.Empty), Point.Empty, bmp.Size);
						return bmp.GetPixel(x, y);
					}
				};
				Assert.Equal(Color.Red.ToArgb(), pixel(100, 75).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), pixel(100, 25).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), pixel(50, 10).ToArgb());
				Assert.Equal(Color.White.ToArgb(), pixel(105, 45).ToArgb());
				g.HidePlot(1);
				Assert.Equal(Color.White.ToArgb(), pixel(105, 25).ToArgb());
				LineGraph.DisableScreenDraw();
				g.Erase();
				LineGraph.EnableScreenDraw();
				Assert.Equal(Color.Red.ToArgb(), pixel(100, 75).ToArgb());
			}
		}
	}
}
