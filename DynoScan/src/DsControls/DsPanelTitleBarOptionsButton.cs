using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan.DsControls
{
	/// <summary>
	/// Options button on the panel title bar
	/// </summary>
	public class DsPanelTitleBarOptionsButton : Infragistics.Win.Misc.UltraDropDownButton
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public DsPanelTitleBarOptionsButton()
		{
			InitializeComponent();

			// Override default settings
			this.OverrideDefaultSettings();
		}

		/// <summary>
		/// Called when disposing
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DsPanelTitleBarOptionsButton_Layout);
		}

		/// <summary>
		/// Sets up control size
		/// </summary>
		private void DsPanelTitleBarOptionsButton_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// As in the title bar, these settings are reapplied on every layout pass, so values
			// set elsewhere do not last.
			this.OverrideDefaultSettings();
		}

		/// <summary>
		/// Set the default values
		/// </summary>
		private void OverrideDefaultSettings()
		{
			Infragistics.Win.Appearance arrowAppearance = new Infragistics.Win.Appearance();

			// Anchored top and right, so the button stays at the title bar's right edge when the
			// panel is resized.
			this.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			// Uses the same gradient and text colours as DsPanelTitleBar, so the button blends
			// into the bar.
			arrowAppearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			arrowAppearance.BackColor2 = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			arrowAppearance.ForeColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
			arrowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			arrowAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

			this.Appearance = arrowAppearance;
			this.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			// The popup lines up with the right edge, matching the button's position at the end of
			// the bar.
			this.RightAlignPopup = Infragistics.Win.DefaultableBoolean.True;
			this.ShowFocusRect = false;
			this.ShowOutline = false;
			// DropDownOnly makes the whole button open the drop-down, with no separate click part.
			this.Style = SplitButtonDisplayStyle.DropDownOnly;
			this.SupportThemes = false;
			this.Text = DynoScanStrings.Strings.GetString("IDS_OPTIONS");
		}
	}
}
