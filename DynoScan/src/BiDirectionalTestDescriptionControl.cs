/*
 * Shows the description of the on-board test selected in BiDirectionalControlControl. The
 * constructor subscribes to that class's static TestChanged event, and the handler writes the
 * looked-up text into a read-only multiline editor. Dispose removes the subscription. Because the
 * event is static, a panel stays subscribed until it is disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Iocomp.Instrumentation;
using Infragistics.Win.UltraWinEditors;

using DynoScanCommon;

namespace DynoScan {
	/// <summary>
	/// Summary description for BiDirectionalTestDescriptionControl.
	/// </summary>
	public class BiDirectionalTestDescriptionControl : LiveDataControlBase {      
		private System.Windows.Forms.Panel panel1;
		private DsPanelTitleBar dsPanelTitleBar1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        private System.ComponentModel.IContainer components = null;

		
		public BiDirectionalTestDescriptionControl() {
			InitializeComponent();			
			dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_BI_DIRECTIONAL_TEST_DESCRIPTION");

			// register for event when new test is selected
			BiDirectionalControlControl.TestChanged += new BiDirectionalControlControl.TestChangedEventHandler(TestChangedEventHandler);
		}

		/// <summary>
		/// Only the description editor takes this font; the title bar keeps its Arial 12 bold.
		/// </summary>
		public override void SetFontData(Infragistics.Win.FontData f, Color fontColor) {
			ultraTextEditor1.Appearance.FontData.Bold = f.Bold;
			ultraTextEditor1.Appearance.FontData.Italic = f.Italic;
			ultraTextEditor1.Appearance.FontData.Name = f.Name;
			ultraTextEditor1.Appearance.FontData.SizeInPoints = f.SizeInPoints;
			ultraTextEditor1.Appearance.ForeColor = fontColor;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing && components != null) {
				components.Dispose();
			}
			if (disposing) {
				// A newly built delegate still removes the one added in the constructor, since
				// delegates compare equal by target and method.
				BiDirectionalControlControl.TestChanged -= new BiDirectionalControlControl.TestChangedEventHandler(TestChangedEventHandler);
			}
			base.Dispose( disposing );

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
			this.dsPanelTitleBar1 = new DynoScan.DsPanelTitleBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.ultraTextEditor1);
            this.panel1.Controls.Add(this.dsPanelTitleBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 192);
            this.panel1.TabIndex = 0;
            // 
            // ultraTextEditor1
            // 
            this.ultraTextEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTextEditor1.Location = new System.Drawing.Point(0, 23);
            this.ultraTextEditor1.Multiline = true;
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.ReadOnly = true;
            this.ultraTextEditor1.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.ultraTextEditor1.Size = new System.Drawing.Size(598, 167);
            this.ultraTextEditor1.TabIndex = 3;
            // 
            // dsPanelTitleBar1
            // 
			appearance95.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance95.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance95.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance95.ForeColor = System.Drawing.Color.White;
			appearance95.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.dsPanelTitleBar1.Appearance = appearance95;
			this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
			this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
			this.dsPanelTitleBar1.Size = new System.Drawing.Size(598, 23);
			this.dsPanelTitleBar1.TabIndex = 2;
			this.dsPanelTitleBar1.Text = "Bi-Directional Test Description";
            // 
            // BiDirectionalTestDescriptionControl
            // 
            this.Controls.Add(this.panel1);
            this.Name = "BiDirectionalTestDescriptionControl";
            this.Size = new System.Drawing.Size(600, 192);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called from the static TestChanged event of BiDirectionalControlControl, which also
		/// keeps this panel reachable for as long as it is registered.
		/// </summary>
		private void TestChangedEventHandler(byte testID) {
			// get the description string for the new test
			string descriptionStr= DynoScanStrings.OnBoardSystemTestNames.GetString(testID+"-1");
			// The key is the decimal test number followed by "-1", so test 1 looks up "1-1". The
			// result replaces any earlier text.
			ultraTextEditor1.Text = descriptionStr;
            
		}

	}
}
