// Stand-in for Infragistics.Win's design-time classes: UltraComponentDesigner, the control designers
// (Infragistics.Win.Design.UltraControlDesigner and Infragistics.Win.UltraControlDesigner), AboutDialogEditor, ButtonDisplayStyle.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>When an editor's buttons are shown.</summary>
	public enum ButtonDisplayStyle { Always, OnMouseEnter, OnFocus, OnMouseEnterOrFocus, Never }

	/// <summary>The designer of a control whose editors are in Infragistics.Win.</summary>
	public class UltraControlDesigner : Design.UltraControlDesigner { }

	/// <summary>Shows the name and version of the component's library.</summary>
	public class AboutDialogEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object component = context != null ? context.Instance : null;
			if (component != null)
			{
				System.Reflection.AssemblyName name = component.GetType().Assembly.GetName();
				MessageBox.Show(name.Name + " " + name.Version, component.GetType().Name);
			}
			return value;
		}
	}
}

namespace Infragistics.Win.Design
{
	/// <summary>Designer of a component; derived designers shadow properties through ShadowProperties.</summary>
	public class UltraComponentDesigner : ComponentDesigner { }

	/// <summary>Designer of a control, keeping one verb list that derived designers add to.</summary>
	public class UltraControlDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		private DesignerVerbCollection verbs;

		/// <summary>The component's InheritanceAttribute (NotInherited when it has none).</summary>
		protected override InheritanceAttribute InheritanceAttribute
		{
			get { return (InheritanceAttribute)TypeDescriptor.GetAttributes(Component)[typeof(InheritanceAttribute)] ?? InheritanceAttribute.NotInherited; }
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (verbs == null)
					verbs = new DesignerVerbCollection();
				return verbs;
			}
		}
	}
}
