using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DynoScan;
using DynoScanCommon;
using PdbReader;
using PropertyGridX;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// Faults found walking the dyno and file jobs: the property panes, the dyno run, the
	/// exports and the alarm file.
	/// </summary>
	public class DynoWalkTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "DynoWalkTests" + Guid.NewGuid().ToString("N"));

		public DynoWalkTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// The panes keep their translated names when the grid refreshes (as it does whenever a
		/// dialog disables the main window) after it has shown the values.
		/// </summary>
		[Fact]
		public void PropertyPaneKeepsItsNamesAfterARefresh()
		{
			PowerTorqueStatistics statistics = new PowerTorqueStatistics();
			statistics.PeakHorsepower = "210.5";
			using (Form form = new Form())
			{
				PropertyGrid grid = new PropertyGrid();
				form.Controls.Add(grid);
				grid.SelectedObject = new PropDispNameWrapperIDS(statistics);
				form.Show();
				GridItem item = grid.SelectedGridItem;
				Assert.Equal("210.5", item.Value);
				grid.Refresh();

				Assert.IsType<PropDispNameWrapperIDS>(grid.SelectedObject);
				Assert.Equal(DynoScanStrings.Strings.GetString("IDS_PEAK_HORSEPOWER"), grid.SelectedGridItem.Label);
			}
		}
	}
}
