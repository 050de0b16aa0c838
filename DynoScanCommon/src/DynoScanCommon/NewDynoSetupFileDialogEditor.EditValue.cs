using System;
using System.Windows.Forms;

namespace DynoScanCommon
{
	public partial class NewDynoSetupFileDialogEditor
	{
		/// <summary>Asks for the name of a new dyno setup file; the chosen path, or the value
		/// unchanged when cancelled.</summary>
		public new object EditValue(IServiceProvider provider, object value)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = DynoScanStrings.Strings.GetString("IDS_NEW_DYNO_SETUP_FILE");
				dialog.DefaultExt = ".ds";
				dialog.Filter = DynoScanStrings.Strings.GetString("IDS_DYNO_SETUP_FILE") + " (*.ds)|*.ds";
				dialog.FileName = value as string;
				return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
			}
		}
	}
}
