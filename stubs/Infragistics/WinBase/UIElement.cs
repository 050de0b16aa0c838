// Stand-in for Infragistics.Win's UI element tree (UIElement, ControlUIElementBase, UIElementsCollection,
// AppearanceData, draw parameters and the element filters): elements lay out their children on demand and draw with GDI+.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	[Flags]
	public enum AppearancePropFlags { BackColor = 1, ForeColor = 2, BorderColor = 4, FontData = 8, AllRender = BackColor | ForeColor | BorderColor | FontData }

	public enum AlphaBlendMode { Optimized, Disabled }

	/// <summary>Resolved colours and font of an element; unset values stay empty.</summary>
	public struct AppearanceData
	{
		public Color BackColor;
		public Color ForeColor;
		public Color BorderColor;
		public FontData FontData;

		/// <summary>The font FontData gives on top of baseFont, or null when it sets nothing.</summary>
		public Font CreateFont(Font baseFont)
		{
			Font f = FontData == null ? baseFont : FontData.GetFont(baseFont);
			return f == baseFont ? null : f;
		}

		/// <summary>True when this and other give the same font on top of baseFont.</summary>
		public bool IsSameFont(Font baseFont, ref AppearanceData other)
		{
			using (Font a = CreateFont(baseFont))
			using (Font b = other.CreateFont(baseFont))
				return Equals(a ?? baseFont, b ?? baseFont);
		}
	}

	/// <summary>What an element draws with.</summary>
	public struct UIElementDrawParams
	{
		public Graphics Graphics;
		public UIElement Element;
		public AppearanceData AppearanceData;
		public Font Font;
	}

	/// <summary>A mouse button message handed to the elements.</summary>
	public struct MouseMessageInfo
	{
		public MouseButtons Button;
		public Point Location;
	}

	/// <summary>Draws an element instead of (true) or before (false) its own drawing.</summary>
	public interface IUIElementDrawFilter
	{
		bool DrawElement(UIElement element, ref UIElementDrawParams drawParams);
	}

	/// <summary>Called after an element has positioned its children.</summary>
	public interface IUIElementCreationFilter
	{
		void AfterCreateChildElements(UIElement parent);
	}

	/// <summary>The cursor to show over an element, or null for the default.</summary>
	public interface IUIElementCursorFilter
	{
		Cursor GetCursor(UIElement element);
	}

	/// <summary>Marks an object that manages the selection of a control's items.</summary>
	public interface ISelectionManager { }

	public class UIElementEventArgs : EventArgs
	{
		private readonly UIElement element;
		public UIElementEventArgs(UIElement element) { this.element = element; }
		public UIElement Element { get { return element; } }
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	/// <summary>An ordered list of child elements.</summary>
	public class UIElementsCollection : CollectionBase
	{
		public UIElementsCollection(int capacity) { InnerList.Capacity = capacity; }
		public UIElement this[int index] { get { return (UIElement)InnerList[index]; } }
		public int Add(UIElement element) { return InnerList.Add(element); }
		public void Remove(UIElement element) { InnerList.Remove(element); }
	}

	/// <summary>A rectangle of a control that draws itself and its child elements.</summary>
	public abstract class UIElement
	{
		protected Rectangle rectValue;
		protected UIElementsCollection childElementsCollection;
		private UIElement parent;
		private object primaryContext;
		private bool childElementsDirty = true;

		protected UIElement(UIElement parent)
		{
			this.parent = parent;
		}

		public UIElement Parent { get { return parent; } set { parent = value; } }

		public virtual Rectangle Rect
		{
			get { return rectValue; }
			set
			{
				if (rectValue == value)
					return;
				rectValue = value;
				childElementsDirty = true;
			}
		}

		/// <summary>The object this element shows (found by GetContext).</summary>
		public object PrimaryContext { get { return primaryContext; } set { primaryContext = value; } }

		public UIElementsCollection ChildElements
		{
			get
			{
				if (childElementsCollection == null)
					childElementsCollection = new UIElementsCollection(4);
				return childElementsCollection;
			}
		}

		public virtual UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Default; } }
		public virtual Border3DSide BorderSides { get { return Border3DSide.All; } }

		public Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = Rect;
				if (BorderStyle == UIElementBorderStyle.Solid)
					r.Inflate(-1, -1);
				return r;
			}
		}

		/// <summary>The control the element tree belongs to.</summary>
		public virtual Control Control { get { return parent == null ? null : parent.Control; } }

		protected virtual IUltraControl UltraControl { get { return parent == null ? null : parent.UltraControl; } }

		/// <summary>The nearest ancestor of type t, or null.</summary>
		public UIElement GetAncestor(Type t)
		{
			for (UIElement e = parent; e != null; e = e.parent)
				if (t.IsInstanceOfType(e))
					return e;
			return null;
		}

		/// <summary>The first element below this one (depth first) of type t, or null.</summary>
		public UIElement GetDescendant(Type t)
		{
			VerifyChildElements(false);
			if (childElementsCollection == null)
				return null;
			foreach (UIElement child in childElementsCollection)
			{
				if (t.IsInstanceOfType(child))
					return child;
				UIElement found = child.GetDescendant(t);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The PrimaryContext of type t of this element (or of an ancestor when checkAncestors).</summary>
		public object GetContext(Type t, bool checkAncestors)
		{
			for (UIElement e = this; e != null; e = checkAncestors ? e.parent : null)
				if (t.IsInstanceOfType(e.primaryContext))
					return e.primaryContext;
			return null;
		}

		/// <summary>Takes the first element of type t out of elements (for reuse), or null.</summary>
		public static UIElement ExtractExistingElement(UIElementsCollection elements, Type t, bool remove)
		{
			if (elements == null)
				return null;
			foreach (UIElement e in elements)
			{
				if (e.GetType() == t)
				{
					if (remove)
						elements.Remove(e);
					return e;
				}
			}
			return null;
		}

		public void DirtyChildElements()
		{
			DirtyChildElements(true);
		}

		/// <summary>Lays the children out again before the next use; invalidate repaints the element.</summary>
		public void DirtyChildElements(bool invalidate)
		{
			childElementsDirty = true;
			if (invalidate)
				Invalidate();
		}

		/// <summary>Positions the children if they are dirty (and the children's children when recursive).</summary>
		public void VerifyChildElements(bool recursive)
		{
			if (childElementsDirty)
			{
				childElementsDirty = false;
				PositionChildElements();
				IUltraControl ctl = UltraControl;
				if (ctl != null && ctl.CreationFilter != null)
					ctl.CreationFilter.AfterCreateChildElements(this);
			}
			if (recursive && childElementsCollection != null)
				foreach (UIElement child in childElementsCollection)
					child.VerifyChildElements(true);
		}

		public void Invalidate()
		{
			Control c = Control;
			if (c != null && c.IsHandleCreated)
				c.Invalidate(Rect);
		}

		protected virtual void PositionChildElements() { }
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { }
		protected virtual bool ClipChildren { get { return true; } }

		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			Color c = drawParams.AppearanceData.BackColor;
			if (!c.IsEmpty && c.A > 0)
				using (Brush b = new SolidBrush(c))
					drawParams.Graphics.FillRectangle(b, Rect);
		}

		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams) { }
		protected virtual void DrawForeground(ref UIElementDrawParams drawParams) { }

		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (BorderStyle != UIElementBorderStyle.Solid || Rect.Width <= 0 || Rect.Height <= 0)
				return;
			Color c = drawParams.AppearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : drawParams.AppearanceData.BorderColor;
			using (Pen p = new Pen(c))
				drawParams.Graphics.DrawRectangle(p, Rect.X, Rect.Y, Rect.Width - 1, Rect.Height - 1);
		}

		/// <summary>Draws this element, then its children (clipped to it unless ClipChildren is false).</summary>
		internal void DrawElement(Graphics g, Font font)
		{
			VerifyChildElements(false);
			UIElementDrawParams p = new UIElementDrawParams();
			p.Graphics = g;
			p.Element = this;
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			InitAppearance(ref p.AppearanceData, ref flags);
			Font own = p.AppearanceData.CreateFont(font);
			p.Font = own ?? font;
			IUltraControl ctl = UltraControl;
			if (ctl == null || ctl.DrawFilter == null || !ctl.DrawFilter.DrawElement(this, ref p))
			{
				DrawBackColor(ref p);
				DrawImageBackground(ref p);
				DrawBorders(ref p);
				DrawForeground(ref p);
			}
			if (childElementsCollection != null && childElementsCollection.Count > 0)
			{
				Region clip = g.Clip;
				if (ClipChildren)
					g.IntersectClip(Rect);
				foreach (UIElement child in childElementsCollection)
					child.DrawElement(g, p.Font);
				g.Clip = clip;
			}
			if (own != null)
				own.Dispose();
		}

		/// <summary>The deepest element under point, this one included, or null.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (!Rect.Contains(point))
				return null;
			VerifyChildElements(false);
			if (childElementsCollection != null)
				for (int i = childElementsCollection.Count - 1; i >= 0; i--)
				{
					UIElement e = childElementsCollection[i].ElementFromPoint(point);
					if (e != null)
						return e;
				}
			return this;
		}

		/// <summary>Offers a mouse down to this element, then its ancestors, until one handles it.</summary>
		internal bool ProcessPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			for (UIElement e = this; e != null; e = e.parent)
				if (e.OnPreMouseDown(ref msgInfo))
					return true;
			return false;
		}

		protected virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo) { return false; }
		protected virtual void OnMouseEnter() { }
		protected virtual void OnMouseLeave() { }

		internal void RaiseMouseEnter() { OnMouseEnter(); }
		internal void RaiseMouseLeave() { OnMouseLeave(); }
	}

	/// <summary>The root element of a control's element tree.</summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private readonly Control control;
		private readonly IUltraControl ultraControl;
		private readonly bool trackMouse;
		private UIElement elementUnderMouse;

		protected ControlUIElementBase(Control control, IUltraControl ultraControl) : this(control, ultraControl, true) { }

		/// <summary>trackMouse false: mouse enter and leave are not passed to the elements.</summary>
		protected ControlUIElementBase(Control control, IUltraControl ultraControl, bool trackMouse) : base(null)
		{
			this.control = control;
			this.ultraControl = ultraControl;
			this.trackMouse = trackMouse;
		}

		public override Control Control { get { return control; } }
		protected override IUltraControl UltraControl { get { return ultraControl; } }

		/// <summary>The cursor the cursor filter gives for the element under the mouse, or null.</summary>
		public Cursor CurrentCursor
		{
			get
			{
				if (ultraControl == null || ultraControl.CursorFilter == null || elementUnderMouse == null)
					return null;
				return ultraControl.CursorFilter.GetCursor(elementUnderMouse);
			}
		}

		/// <summary>Draws the tree into g (double buffered through a bitmap when doubleBuffer).</summary>
		public void Draw(Graphics g, Rectangle invalidRect, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
		{
			Font font = control != null ? control.Font : Control.DefaultFont;
			if (!doubleBuffer || Rect.Width <= 0 || Rect.Height <= 0)
			{
				DrawElement(g, font);
				return;
			}
			using (Bitmap bmp = new Bitmap(Rect.Right, Rect.Bottom))
			{
				using (Graphics bg = Graphics.FromImage(bmp))
					DrawElement(bg, font);
				g.DrawImage(bmp, invalidRect, invalidRect, GraphicsUnit.Pixel);
			}
		}

		/// <summary>Key handling of the element tree; the base handles no key.</summary>
		public virtual void ProcessKeyDown(Control sender, KeyEventArgs e) { }

		internal void ProcessMouseDown(MouseEventArgs e)
		{
			UIElement target = ElementFromPoint(e.Location);
			if (target == null)
				return;
			MouseMessageInfo info = new MouseMessageInfo();
			info.Button = e.Button;
			info.Location = e.Location;
			target.ProcessPreMouseDown(ref info);
		}

		internal void ProcessMouseMove(Point location)
		{
			UIElement e = trackMouse ? ElementFromPoint(location) : null;
			if (e == elementUnderMouse)
				return;
			UIElement old = elementUnderMouse;
			elementUnderMouse = e;
			if (old != null)
			{
				old.RaiseMouseLeave();
				if (ultraControl != null)
					ultraControl.FireMouseLeaveElement(new UIElementEventArgs(old));
			}
			if (e != null)
			{
				e.RaiseMouseEnter();
				if (ultraControl != null)
					ultraControl.FireMouseEnterElement(new UIElementEventArgs(e));
			}
		}

		internal bool IsUnderMouse(UIElement e)
		{
			for (UIElement m = elementUnderMouse; m != null; m = m.Parent)
				if (m == e)
					return true;
			return false;
		}
	}
}
