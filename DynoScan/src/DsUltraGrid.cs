using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace DynoScan
{
	/// <summary>
	/// Summary description for DsUltraGrid.
	/// </summary>
	public class DsUltraGrid : Infragistics.Win.UltraWinGrid.UltraGrid
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public DsUltraGrid()
		{
			InitializeComponent();
			OverrideDefaultSettings();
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
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		/// <summary>
		/// Default to read only
		/// </summary>
		protected override void OnInitializeLayout(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Base runs first, so the read-only settings below replace any set by InitializeLayout
			// handlers.
			base.OnInitializeLayout(e);
			e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			e.Layout.Override.AllowAddNew = AllowAddNew.No;
			e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			// AllowUpdate, AllowAddNew and AllowDelete keep the data unchanged even though a click
			// still goes to the cell.
			e.Layout.Override.CellClickAction = CellClickAction.Edit;
			e.Layout.Override.SelectTypeRow = SelectType.None;
			e.Layout.Override.SelectTypeCol = SelectType.None;
			e.Layout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			// Applied again on each layout initialization, not only in the constructor.
			this.OverrideDefaultSettings();
		}

		/// <summary>
		/// Do not blue highlight the active row
		/// </summary>
		protected override void OnAfterRowActivate()
		{
			base.OnAfterRowActivate();
			// Clearing the active row right after it is activated leaves no row highlighted. With
			// row and column selection off, the grid shows no selection at all.
			this.ActiveRow = null;
		}

		/// <summary>
		/// Set the default values
		/// </summary>
		private void OverrideDefaultSettings()
		{
			Infragistics.Win.Appearance gridAppearance = new Infragistics.Win.Appearance();
			gridAppearance.BorderColor = System.Drawing.SystemColors.Control;
			gridAppearance.FontData.SizeInPoints = 9;
			this.DisplayLayout.Appearance = gridAppearance;
			// Columns are sized to the grid width.
			this.DisplayLayout.AutoFitColumns = true;
			this.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
		}
	}
}
