using System.Reflection;
using DynoScanCommon;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// The program's start behind the licence check: MainForm created as MainApp.Main creates it, each
	/// navigation item picked through the form's own explorer-bar handler.
	/// </summary>
	public class MainFormTests
	{
		internal static object Field(object o, string name)
		{
			// Only fields declared on the object's own type are found; a private field of a base
			// class is not.
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>The engine started and the main form created as MainApp.Main does.</summary>
		internal static MainForm NewMainForm()
		{
			ManagedDllInit.minitialize();
			SIO.Instance();
			MessageHandler.Instance();
			CommonThread.Instance();
			// Set only after the singletons above exist and before MainForm is built.
			MessageHandler.CommunicationEnable = false;
			return new MainForm();
		}

		[Fact]
		public void EachNavigationItemShowsItsScreen()
		{
			using (MainForm form = NewMainForm())
			{
				UltraExplorerBar bar = (UltraExplorerBar)Field(form, "navigationExplorerBar");
				UltraTabControl tabs = (UltraTabControl)Field(form, "ultraTabMainControl");
				// The handler is private, so it is called through reflection with the bar as
				// sender, as the bar's own event would call it.
				MethodInfo handler = typeof(MainForm).GetMethod("navigationExplorerBar_ActiveItemChanged", BindingFlags.Instance | BindingFlags.NonPublic);

				Assert.Same(Field(form, "generalInformationPage"), tabs.SelectedTab.TabPage);
				// General Information comes last, so the walk also proves the start page can be
				// reached again after leaving it.
				string[,] screens = {
					{ "Live Data", "liveDataPage" }, { "Trouble Codes", "diagnosticTroubleCodesPage" },
					{ "Oxygen Sensors", "oxygenSensorsPage" }, { "Power Torque", "powerVsTorquePage" },
					{ "Acceleration", "accelerationPage" }, { "Test Results", "testResultsPage" },
					{ "System Tests", "systemTestsPage" }, { "Analyze Live Data", "analyzePage" },
					{ "General Information", "generalInformationPage" } };
				for (int i = 0; i < screens.GetLength(0); i++)
				{
					UltraExplorerBarItem item = bar.GetItemByKey(screens[i, 0]);
					handler.Invoke(form, new object[] { bar, new ItemEventArgs(item) });
					Assert.Same(Field(form, screens[i, 1]), tabs.SelectedTab.TabPage);
				}
			}
		}
	}
}
