/*
 * Property-grid editor that reports a modal edit style and routes the three-argument EditValue to
 * the overload taking only the provider and value.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace DynoScanCommon
{
	/// <summary>
	/// Summary description for NewDynoSetupFileDialogEditor.
	/// </summary>
	public partial class NewDynoSetupFileDialogEditor : UITypeEditor
	{
		/// <summary>
		/// The descriptor context is not passed on.
		/// </summary>
		public override object  EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			return EditValue(provider, value);
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		public UITypeEditorEditStyle GetEditStyle()
		{
			return UITypeEditorEditStyle.Modal;
		}
	}  //end of class NewDynoSetupFileDialogEditor

} // end of namespace DynoScanCommon
