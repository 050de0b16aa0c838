// Stand-in for Infragistics.Win.UltraWinEditors' numeric editor base (UltraNumericEditorBase, NumericEditorOwnerBase,
// NumericType, PropertyID). Compiled into UltraWinEditors' assembly: UltraNumericEditor overrides its protected internal members.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType { Integer, Double }

	public enum PropertyID { NumericType, Value, MinValue, MaxValue, Nullable, NullText, MaskInput, FormatProvider, SpinButtonDisplayStyle }

	/// <summary>A numeric editor control: its value is shown (and edited) through an EditorWithMask.</summary>
	public abstract class UltraNumericEditorBase : UltraControlBase, ISupportInitialize
	{
		protected UltraNumericEditorUIElement mainElement;
		protected NumericEditorOwnerBase embeddableOwner;
		protected object editorValue = 0;
		protected bool isProcessingEditorValueChanged;
		private readonly EditorWithMask editor = new EditorWithMask();
		private string maskInput;
		private IFormatProvider formatProvider;
		private bool initializing;
		private ButtonDisplayStyle spinButtonDisplayStyle = ButtonDisplayStyle.Never;

		public event EventHandler ValueChanged;

		protected UltraNumericEditorBase()
		{
			mainElement = new UltraNumericEditorUIElement(this);
			editor.ValueChanged += OnEditorValueChanged;
			BackColor = SystemColors.Window;
			Size = new Size(100, 21);
		}

		protected override ControlUIElementBase ControlUIElement { get { return mainElement; } }

		/// <summary>The root element of the control.</summary>
		public UIElement UIElement { get { return mainElement; } }

		public EmbeddableEditorBase Editor { get { return editor; } }
		public EditorWithMask EditorWithMask { get { return editor; } }

		/// <summary>The input mask; null for the mask of the numeric type.</summary>
		public virtual string MaskInput
		{
			get { return maskInput; }
			set
			{
				if (maskInput == value)
					return;
				maskInput = value;
				mainElement.DirtyChildElements();
				NotifyPropChange(PropertyID.MaskInput);
			}
		}

		public void ResetMaskInput()
		{
			MaskInput = null;
		}

		public IFormatProvider FormatProvider
		{
			get { return formatProvider; }
			set
			{
				formatProvider = value;
				mainElement.DirtyChildElements();
				NotifyPropChange(PropertyID.FormatProvider);
			}
		}

		public IEditorDataFilter DataFilter { get { return editor.DataFilter; } set { editor.DataFilter = value; } }
		public ImageList ImageList { get; set; }
		/// <summary>
		/// AlwaysInEditMode is only stored in this stub: nothing enters or keeps edit mode because
		/// of it, unlike Infragistics, where the control then stays in edit mode.
		/// </summary>
		public bool AlwaysInEditMode { get; set; }

		public ButtonDisplayStyle SpinButtonDisplayStyle
		{
			get { return spinButtonDisplayStyle; }
			set
			{
				spinButtonDisplayStyle = value;
				mainElement.DirtyChildElements();
				NotifyPropChange(PropertyID.SpinButtonDisplayStyle);
			}
		}

		/// <summary>True between BeginInit and EndInit (while the designer's code sets the properties).</summary>
		protected bool IsInitializing { get { return initializing; } }

		public void BeginInit() { initializing = true; }

		public void EndInit()
		{
			initializing = false;
			mainElement.DirtyChildElements();
		}

		/// <summary>The text shown (the value through the mask).</summary>
		public override string Text
		{
			get
			{
				EditorWithMaskEmbeddableUIElement e = mainElement.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement)) as EditorWithMaskEmbeddableUIElement;
				return e == null ? string.Empty : e.DisplayText;
			}
			set { }
		}

		/// <summary>Gives the editor the control's spin-button style.</summary>
		protected internal void ResetEditorSpinButtonDisplayStyle()
		{
			editor.SpinButtonDisplayStyle = spinButtonDisplayStyle;
		}

		/// <summary>The control's colours and font.</summary>
		protected internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && appearance.BackColor.IsEmpty)
				appearance.BackColor = Enabled ? BackColor : SystemColors.Control;
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && appearance.ForeColor.IsEmpty)
				appearance.ForeColor = Enabled ? ForeColor : SystemColors.GrayText;
			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && appearance.BorderColor.IsEmpty)
				appearance.BorderColor = SystemColors.ControlDark;
		}

		protected void FireValueChanged(EventArgs e)
		{
			EventHandler h = ValueChanged;
			if (h != null)
				h(this, e);
		}

		/// <summary>The edited value goes to InternalValue as it changes.</summary>
		private void OnEditorValueChanged(object sender, EventArgs e)
		{
			if (isProcessingEditorValueChanged)
				return;
			isProcessingEditorValueChanged = true;
			try
			{
				InternalValue = editor.Value;
			}
			finally
			{
				isProcessingEditorValueChanged = false;
			}
		}

		/// <summary>Leaving the control ends editing.</summary>
		protected override void OnLeave(EventArgs e)
		{
			if (editor.IsInEditMode)
				editor.ExitEditMode();
			base.OnLeave(e);
		}

		protected internal abstract bool ConvertStringToNumericValue(string stringVal, out object objectValue);
		protected internal abstract bool IsValueWithinMinMaxRange(object val);
		protected internal abstract NumericEditorOwnerBase Owner { get; }
		protected internal abstract void CreateEmbeddableEditorOwner();
		protected internal abstract object InternalValue { get; set; }
		protected internal abstract object InternalMinValue { get; }
		protected internal abstract object InternalMaxValue { get; }
		protected internal abstract bool GetNullable();
		protected internal abstract string GetNullText();
		protected internal abstract object GetValue();
	}

	/// <summary>The owner a numeric editor control gives its EditorWithMask: the control's value, mask, limits and null text.</summary>
	public abstract class NumericEditorOwnerBase : EmbeddableEditorOwnerBase
	{
		protected UltraNumericEditorBase control;

		protected NumericEditorOwnerBase(UltraNumericEditorBase control)
		{
			this.control = control;
		}

		public override object GetValue(object ownerContext) { return control.GetValue(); }
		public override EmbeddableEditorBase GetEditor(object ownerContext) { return control.Editor; }
		public override Control GetControl(object ownerContext) { return control; }
		public override bool DesignMode { get { return control.Site != null && control.Site.DesignMode; } }
		public override object GetMinValue(object ownerContext) { return control.InternalMinValue; }
		public override object GetMaxValue(object ownerContext) { return control.InternalMaxValue; }
		public override bool IsNullable(object ownerContext) { return control.GetNullable(); }

		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			return control.UIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
		}

		public override bool GetNullText(object ownerContext, out string nullText)
		{
			nullText = control.GetNullText();
			return control.GetNullable();
		}

		/// <summary>The control's mask: values are shown with literals and read raw.</summary>
		public override bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
		{
			mask = control.MaskInput;
			dataMode = MaskMode.Raw;
			displayMode = MaskMode.IncludeLiterals;
			clipMode = MaskMode.Raw;
			return true;
		}

		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = control.FormatProvider;
		}

		public override void ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			control.ResolveAppearance(ref appearance, ref requestedProps);
		}
	}
}
