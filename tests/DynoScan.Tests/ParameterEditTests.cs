using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DynoScanCommon;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>Live Data: parameters picked from the connected vehicle in the Edit Parameters dialog.</summary>
	public class ParameterEditTests
	{
		static Control Find(Control c, string name)
		{
			if (c.Name == name)
				return c;
			foreach (Control child in c.Controls)
			{
				Control found = Find(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Connected to the demo vehicle, its communication held, as the dialog opens live.</summary>
		static void ConnectedToDemo()
		{
			ScanToolTests.ConnectDemo();
			MessageHandler.CommunicationEnable = false;
			MainApp.Connected = true;
		}

		[Fact]
		public void InLiveModeTheVehiclesParametersAreListedToPick()
		{
			ConnectedToDemo();
			Assert.Equal(LiveDataRecorder.Mode.LIVE, MainApp.LiveDataRecorder.GetMode());

			using (ParameterEdit edit = new ParameterEdit(new Parameter[0], 2))
			{
				edit.Show();
				typeof(ParameterEdit).GetMethod("addParameterButton_Click", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(edit, new object[] { null, EventArgs.Empty });
				ListView list = (ListView)Find(edit, "listViewParameter");
				Assert.True(list.Columns.Count > 0);
				Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "Engine RPM");
			}
		}

		/// <summary>A list pane's Edit Parameters, a parameter switched to Metric, another selected,
		/// Cancel: the pane's parameters are as they were.</summary>
		[Fact]
		public void CancelLeavesThePanesParametersAsTheyWere()
		{
			ConnectedToDemo();
			Parameter coolant = RecordersTests.Obd(5);
			Parameter[] pane = { coolant, RecordersTests.Obd(12) };

			using (ParameterEdit edit = new ParameterEdit(pane, 512))
			{
				edit.Show();
				ListView items = (ListView)Find(edit, "listView1");
				items.Items[0].Selected = true;
				((Infragistics.Win.UltraWinEditors.UltraComboEditor)Find(edit, "unitsOfMeasure")).SelectedIndex = 1;
				items.Items[1].Selected = true;
				edit.Close();
			}
			Assert.False(coolant.Metric);
			Assert.True(coolant.Valid);
		}
	}
}
