using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// Class for panel title bar
	/// </summary>
	public class DsPanelTitleBar : Infragistics.Win.Misc.UltraLabel
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public DsPanelTitleBar()
		{
			InitializeComponent();

			// Override default settings
			OverrideDefaultSettings();
		}

		/// <summary>
		/// Called when disposing
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null in this class, so only the base control is disposed.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the class
		/// </summary>
		private void InitializeComponent()
		{
			this.Layout += new System.Windows.Forms.LayoutEventHandler(DsPanelTitleBar_Layout);
		}

		/// <summary>
		/// Sets up control size
		/// </summary>
		private void DsPanelTitleBar_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Reapplied on every layout pass, so the colours, font and top docking come back even
			// if a designer or caller changed them. Each pass builds a new Appearance and Font.
			this.OverrideDefaultSettings();
		}

		/// <summary>
		/// Set the default values
		/// </summary>
		private void OverrideDefaultSettings()
		{
			Infragistics.Win.Appearance bgAppearance = new Infragistics.Win.Appearance();
			bgAppearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			bgAppearance.BackColor2 = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			bgAppearance.ForeColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
			bgAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			bgAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			this.Appearance = bgAppearance;
			this.Dock = System.Windows.Forms.DockStyle.Top;
			this.Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		}
	}
}
