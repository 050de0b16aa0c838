using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DynoScanCommon;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>Connect as a make: step 1 and step 2 shown as MainForm's Connect shows them, the user's
	/// clicks and message-box answers made by a timer.</summary>
	public class ConnectTests
	{
		/// <summary>Shows the dialog; once it is up, act is called with it (once), and each message box
		/// is answered OK, its caption kept in boxes.</summary>
		static DialogResult Show(Form dialog, Action act, List<string> boxes)
		{
			bool acted = false;
			using (Timer user = new Timer { Interval = 100 })
			{
				user.Tick += delegate
				{
					AnswerBoxes(boxes);
					if (!acted && dialog.Visible)
					{
						acted = true;
						act();
					}
				};
				user.Start();
				return dialog.ShowDialog();
			}
		}

		/// <summary>Answers each open message box OK, its caption kept in boxes.</summary>
		internal static void AnswerBoxes(List<string> boxes)
		{
			foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
			{
				boxes.Add(box.Text);
				box.AcceptButton.PerformClick();
			}
		}

		/// <summary>Step 1 of Connect as GM with the demo vehicle; its results.</summary>
		static ConnectResultCollection ConnectAsGm()
		{
			CommonThread.Instance();
			MessageHandler.CommunicationEnable = false;
			// As the start's General Information screen leaves it.
			MessageHandler.SamplingEnable = true;
			List<string> boxes = new List<string>();
			using (ConnectStep1 step1 = new ConnectStep1())
			{
				Assert.Equal(DialogResult.OK, Show(step1, delegate
				{
					((UltraComboEditor)MainFormTests.Field(step1, "connectType")).SelectedIndex = 1;
					((UltraCheckEditor)MainFormTests.Field(step1, "connectToVehicleDemo")).Checked = true;
					((Button)MainFormTests.Field(step1, "connectToVehicle")).PerformClick();
				}, boxes));
				Assert.Empty(boxes);
				Assert.Equal(Vehicle.Make.GM, Vehicle.VehicleMake);
				return step1.GetConnectResultCollection();
			}
		}

		[Fact]
		public void ConnectAsGmListsTheDemoEngineAndRefusesTheMissingMakeKey()
		{
			List<string> boxes = new List<string>();
			using (ConnectStep2 step2 = new ConnectStep2(ConnectAsGm()))
			{
				UltraComboEditor targets = (UltraComboEditor)MainFormTests.Field(step2, "targetEcu");
				Button connect = (Button)MainFormTests.Field(step2, "connectToVehicle");
				bool connectEnabled = true;
				Assert.Equal(DialogResult.Cancel, Show(step2, delegate
				{
					connectEnabled = connect.Enabled;
					((Button)MainFormTests.Field(step2, "cancel")).PerformClick();
				}, boxes));
				Assert.Equal(new[] { "Engine EFI" }, targets.Items.Cast<object>().Select(i => i.ToString()));
				Assert.False(connectEnabled);
				Assert.Equal(new[] { DynoScanStrings.Strings.GetString("IDS_NO_ENHANCED_PRODUCT_KEY") }, boxes);
				// Cancel with the connection refused leaves no make.
				Assert.Equal(Vehicle.Make.NO_MAKE, Vehicle.VehicleMake);
			}
		}

		/// <summary>Begun behind the make-key check: communication lost during Connect to System says
		/// so and ends step 2 with Abort, as step 1 does.</summary>
		[Fact]
		public void LinkLostDuringConnectToSystemAbortsStep2()
		{
			List<string> boxes = new List<string>();
			using (ConnectStep2 step2 = new ConnectStep2(ConnectAsGm()))
			{
				Assert.Equal(DialogResult.Abort, Show(step2, delegate
				{
					typeof(ConnectStep2).GetMethod("connectToVehicle_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(step2, new object[] { null, EventArgs.Empty });
					// Raised off the dialog's thread, as the engine's worker raises it.
					new System.Threading.Thread(AutoDetect.FireLostCommunication).Start();
				}, boxes));
				Assert.Equal(DynoScanStrings.Strings.GetString("IDS_LOST_COMMUNICATION"), boxes.Last());
				// The detection started before the loss ends on the dialog's thread.
				for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(10))
					Application.DoEvents();
			}
			MessageHandler.CommunicationEnable = false;
		}
	}
}
