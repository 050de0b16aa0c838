// Stand-in for Infragistics.Win's embeddable editors: EmbeddableEditorBase (an editor that draws a value for an owner),
// EmbeddableEditorOwnerBase (what the owner tells the editor) and EmbeddableUIElementBase (the element it draws in).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Converts values between the owner and the editor.</summary>
	public interface IEditorDataFilter
	{
		object Convert(object value, Type destinationType, EmbeddableEditorOwnerBase owner, object ownerContext);
	}

	/// <summary>The owner of values an editor shows: a control, a grid cell and the like.</summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public abstract object GetValue(object ownerContext);
		public abstract EmbeddableEditorBase GetEditor(object ownerContext);
		public abstract Type GetDataType(object ownerContext);
		public abstract EmbeddableUIElementBase GetEditorElement(object ownerContext);
		public abstract bool DesignMode { get; }

		public virtual Control GetControl(object ownerContext) { return null; }
		public virtual ImageList GetImageList(object ownerContext) { return null; }
		public virtual object GetMinValue(object ownerContext) { return null; }
		public virtual object GetMaxValue(object ownerContext) { return null; }
		public virtual bool IsNullable(object ownerContext) { return true; }

		/// <summary>False (and null) when the owner has no text for a null value.</summary>
		public virtual bool GetNullText(object ownerContext, out string nullText)
		{
			nullText = null;
			return false;
		}

		/// <summary>The input mask and mask modes; false when the owner has no mask settings.</summary>
		public virtual bool GetMaskInfo(object ownerContext, out string mask, out UltraWinMaskedEdit.MaskMode dataMode,
			out UltraWinMaskedEdit.MaskMode displayMode, out UltraWinMaskedEdit.MaskMode clipMode)
		{
			mask = null;
			dataMode = displayMode = clipMode = UltraWinMaskedEdit.MaskMode.Raw;
			return false;
		}

		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;
		}

		/// <summary>'\0' for the editor's default.</summary>
		public virtual bool GetPromptChar(object ownerContext, out char promptChar)
		{
			promptChar = '\0';
			return false;
		}

		public virtual bool GetPadChar(object ownerContext, out char padChar)
		{
			padChar = '\0';
			return false;
		}

		public virtual bool GetPadding(object ownerContext, out Size padding)
		{
			padding = Size.Empty;
			return false;
		}

		/// <summary>Colours and font from the owner's control.</summary>
		public virtual void ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Control c = GetControl(ownerContext);
			if (c == null)
				return;
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && appearance.BackColor.IsEmpty)
				appearance.BackColor = c.BackColor;
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && appearance.ForeColor.IsEmpty)
				appearance.ForeColor = c.ForeColor;
		}

		/// <summary>Called when an editor starts editing one of the owner's values.</summary>
		public virtual void OnEnterEditor(EmbeddableEditorBase editor) { }
	}

	/// <summary>An editor that shows an owner's value in an element, and edits it in edit mode.</summary>
	public abstract class EmbeddableEditorBase
	{
		private EmbeddableUIElementBase elementBeingEdited;
		private object value;

		public event EventHandler ValueChanged;

		public IEditorDataFilter DataFilter { get; set; }

		public bool IsInEditMode { get { return elementBeingEdited != null; } }
		public EmbeddableUIElementBase ElementBeingEdited { get { return elementBeingEdited; } }

		/// <summary>The value being edited (in edit mode).</summary>
		public virtual object Value
		{
			get { return value; }
			set
			{
				if (Equals(this.value, value))
					return;
				this.value = value;
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement)
		{
			return GetEmbeddableElement(parent, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false, previousElement);
		}

		/// <summary>The element that shows the owner's value (previousElement reused when it fits).</summary>
		public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool drawAsActive, EmbeddableUIElementBase previousElement);

		/// <summary>Starts editing the value shown in element.</summary>
		public virtual bool EnterEditMode(EmbeddableUIElementBase element)
		{
			if (element == null)
				return false;
			elementBeingEdited = element;
			value = element.Owner.GetValue(element.OwnerContext);
			element.Invalidate();
			return true;
		}

		/// <summary>Ends editing; the edited value stays in Value.</summary>
		public virtual void ExitEditMode()
		{
			EmbeddableUIElementBase e = elementBeingEdited;
			elementBeingEdited = null;
			if (e != null)
				e.Invalidate();
		}
	}

	/// <summary>The element an embeddable editor draws an owner's value in.</summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;

		protected EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent)
		{
			Initialize(owner, editor, ownerContext);
		}

		protected void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext)
		{
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
			PrimaryContext = editor;
		}

		public EmbeddableEditorOwnerBase Owner { get { return owner; } }
		public EmbeddableEditorBase Editor { get { return editor; } }
		public object OwnerContext { get { return ownerContext; } }

		/// <summary>True while the mouse is over this element.</summary>
		public bool IsHotTracking
		{
			get
			{
				UIElement root = this;
				while (root.Parent != null)
					root = root.Parent;
				ControlUIElementBase main = root as ControlUIElementBase;
				return main != null && main.IsUnderMouse(this);
			}
		}
	}
}
