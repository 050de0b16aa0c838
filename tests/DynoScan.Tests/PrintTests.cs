using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// Print... on the PDF printer that .ci/run sets up (the README's CUPS queue "PDF", writing into
	/// ~/PDF): the printed page carries the captured screen.
	/// </summary>
	public class PrintTests
	{
		[Fact]
		public void PrintedPageCarriesTheScreen()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
			Directory.CreateDirectory(folder);
			string[] before = Directory.GetFiles(folder, "*.pdf");

			using (Form form = new Form { Width = 900, Height = 700, StartPosition = FormStartPosition.CenterScreen })
			{
				form.Controls.Add(new Panel { Dock = DockStyle.Fill, BackColor = Color.Black });
				form.Show();
				// The user's OK in the Print dialog, once it is up.
				System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 500 };
				ok.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Modal);
					if (dialog != null)
					{
						ok.Stop();
						dialog.AcceptButton.PerformClick();
					}
				};
				ok.Start();
				new PrintControl().Print(form);
				ok.Dispose();
			}

			string pdf = null;
			for (int i = 0; i < 60 && pdf == null; i++)
			{
				Thread.Sleep(500);
				pdf = Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault();
			}
			Assert.NotNull(pdf);
			Thread.Sleep(1000);
			string png = Path.Combine(Path.GetTempPath(), "PrintTests" + Guid.NewGuid().ToString("N"));
			Process.Start(new ProcessStartInfo("pdftoppm", "-png -r 20 -singlefile \"" + pdf + "\" \"" + png + "\"") { UseShellExecute = false }).WaitForExit();
			using (Bitmap page = new Bitmap(png + ".png"))
			{
				// The black form fills the page within its margins: the middle half is all black,
				// with no piece of the Print dialog in it.
				int light = 0;
				for (int y = page.Height / 4; y < page.Height * 3 / 4; y++)
					for (int x = page.Width / 4; x < page.Width * 3 / 4; x++)
						if (page.GetPixel(x, y).GetBrightness() > 0.2f)
							light++;
				Assert.Equal(0, light);
			}
			File.Delete(png + ".png");
			File.Delete(pdf);
		}
	}
}
