// Stand-in for Infragistics.UltraChart.Resources.Editor's property-grid editors: the drop-down value lists for line
// thickness, line style, line cap, opacity and angle, ChartUIEditorBase (a drop-down editing control) and View3DCtrl.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>Edits a value by picking it from a drop-down list.</summary>
	public abstract class ValueListEditor : UITypeEditor
	{
		protected abstract object[] GetValues(ITypeDescriptorContext context);

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			using (ListBox list = new ListBox())
			{
				list.Items.AddRange(GetValues(context));
				list.SelectedItem = value;
				list.Click += delegate { service.CloseDropDown(); };
				service.DropDownControl(list);
				return list.SelectedItem ?? value;
			}
		}

		internal static object[] Range(int from, int to, int step)
		{
			object[] values = new object[(to - from) / step + 1];
			for (int i = 0; i < values.Length; i++)
				values[i] = from + i * step;
			return values;
		}
	}

	public class LineThicknessEditor : ValueListEditor
	{
		protected override object[] GetValues(ITypeDescriptorContext context) { return Range(0, 10, 1); }
	}

	public class LineStyleEditor : ValueListEditor
	{
		protected override object[] GetValues(ITypeDescriptorContext context) { return LineCapStyleEditor.ToObjects(Enum.GetValues(typeof(LineDrawStyle))); }
	}

	public class LineCapStyleEditor : ValueListEditor
	{
		protected override object[] GetValues(ITypeDescriptorContext context) { return ToObjects(Enum.GetValues(typeof(LineCapStyle))); }

		internal static object[] ToObjects(Array a)
		{
			object[] values = new object[a.Length];
			a.CopyTo(values, 0);
			return values;
		}
	}

	/// <summary>Opacity from transparent (0) to opaque (255).</summary>
	public class OpacityEditor : ValueListEditor
	{
		protected override object[] GetValues(ITypeDescriptorContext context)
		{
			object[] values = Range(0, 255, 51);
			for (int i = 0; i < values.Length; i++)
				values[i] = (byte)(int)values[i];
			return values;
		}
	}

	/// <summary>An angle in degrees, in steps of 45.</summary>
	public class ShadowControlEditor : ValueListEditor
	{
		protected override object[] GetValues(ITypeDescriptorContext context) { return Range(0, 315, 45); }
	}

	/// <summary>Edits a value in a drop-down control of the given type (an IUpdateComponent).</summary>
	public class ChartUIEditorBase : UITypeEditor
	{
		private readonly Type controlType;
		private IWindowsFormsEditorService service;

		public ChartUIEditorBase(Type controlType)
		{
			this.controlType = controlType;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			Control control = (Control)Activator.CreateInstance(controlType);
			IUpdateComponent update = (IUpdateComponent)control;
			update.Editor = this;
			update.SetValue(value);
			service.DropDownControl(control);
			object result = update.GetValue();
			control.Dispose();
			return result;
		}

		/// <summary>Closes the drop-down.</summary>
		public void CloseDropDown()
		{
			if (service != null)
				service.CloseDropDown();
		}
	}

	/// <summary>Edits a View3DAppearance's rotations and scale in a property grid (changes apply as they are made).</summary>
	public class View3DCtrl : PropertyGrid, IUpdateComponent
	{
		public View3DCtrl()
		{
			ToolbarVisible = HelpVisible = false;
			Size = new System.Drawing.Size(220, 140);
		}

		public ChartUIEditorBase Editor { get; set; }
		public void SetValue(object val) { SelectedObject = val; }
		public object GetValue() { return SelectedObject; }
		public void Apply() { Refresh(); }
		public void Preview() { Refresh(); }

		public void Ok()
		{
			if (Editor != null)
				Editor.CloseDropDown();
		}

		public void Cancel() { Ok(); }
	}
}
