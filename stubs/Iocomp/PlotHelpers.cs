// Stand-in for parts of the Iocomp plot library: scale ticks (Iocomp.Instrumentation.WF.Plot) and picture export and printing (Iocomp.Instrumentation.WF.Common).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using Iocomp.Types;

namespace Iocomp.Instrumentation.WF.Plot
{
	internal static class PlotScale
	{
		/// <summary>
		/// Round tick values (1, 2 or 5 times a power of ten apart) from min to min + span, about
		/// one per spacing pixels.
		/// </summary>
		internal static List<double> Ticks(double min, double span, int pixels, int spacing)
		{
			List<double> ticks = new List<double>();
			if (pixels <= 0 || span <= 0 || double.IsNaN(min) || double.IsInfinity(min) || double.IsInfinity(span))
			{
				return ticks;
			}
			double rough = span / Math.Max(1, pixels / spacing);
			double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
			double step = magnitude;
			foreach (double factor in new[] { 1.0, 2.0, 5.0, 10.0 })
			{
				step = factor * magnitude;
				if (step >= rough)
				{
					break;
				}
			}
			for (double tick = Math.Ceiling(min / step) * step; tick <= min + span + step * 1e-9 && ticks.Count < 200; tick += step)
			{
				// Rounding keeps "0" from showing as a tiny negative number.
				ticks.Add(Math.Abs(tick) < step * 1e-9 ? 0.0 : tick);
			}
			return ticks;
		}
	}
}

namespace Iocomp.Instrumentation.WF.Common
{
	internal static class PlotExport
	{
		private static readonly PageSettings pageSettings = new PageSettings();

		internal static void Save(Bitmap bitmap, IWin32Window owner)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "PNG (*.png)|*.png|Bitmap (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg";
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return;
				}
				ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Jpeg };
				bitmap.Save(dialog.FileName, formats[Math.Max(0, Math.Min(2, dialog.FilterIndex - 1))]);
			}
		}

		/// <summary>Prints, previews or sets up the page for a picture of the plot, scaled to the margins.</summary>
		internal static void Print(PlotToolBarCommandStyle command, Func<Bitmap> picture, IWin32Window owner)
		{
			using (PrintDocument document = new PrintDocument())
			{
				document.DefaultPageSettings = pageSettings;
				document.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					using (Bitmap bitmap = picture())
					{
						Rectangle margins = e.MarginBounds;
						double scale = Math.Min(margins.Width / (double)bitmap.Width, margins.Height / (double)bitmap.Height);
						e.Graphics.DrawImage(bitmap, margins.Left, margins.Top, (float)(bitmap.Width * scale), (float)(bitmap.Height * scale));
					}
				};
				if (command == PlotToolBarCommandStyle.PrintSetup)
				{
					using (PageSetupDialog dialog = new PageSetupDialog { PageSettings = pageSettings })
					{
						dialog.ShowDialog(owner);
					}
				}
				else if (command == PlotToolBarCommandStyle.PrintPreview)
				{
					using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
					{
						dialog.ShowDialog(owner);
					}
				}
				else
				{
					document.Print();
				}
			}
		}
	}
}
