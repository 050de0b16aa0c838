// Stand-in for Infragistics.Win's control base (IUltraControl, UltraControlBase, IUltraControlElement), its property-change
// event types and ids, XPThemes.ThemeChanged and DrawUtility's measuring Graphics.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Microsoft.Win32;

namespace Infragistics.Win
{
	public enum UltraControlPropIds { FlatMode, SupportThemes, AlphaBlendEnabled, AlphaBlendMode, DrawFilter, CreationFilter, CursorFilter }

	public enum UltraComponentPropIds { Visible, Enabled }

	/// <summary>A control (or component) whose elements read their filters and settings from it.</summary>
	public interface IUltraControl
	{
		IUIElementDrawFilter DrawFilter { get; }
		IUIElementCreationFilter CreationFilter { get; }
		IUIElementCursorFilter CursorFilter { get; }
		ISelectionManager SelectionManager { get; }
		bool IsFlatMode { get; }
		bool SupportThemes { get; }
		Cursor DefaultCursor { get; }
		void FireMouseEnterElement(UIElementEventArgs e);
		void FireMouseLeaveElement(UIElementEventArgs e);
	}

	/// <summary>A control drawn by an element tree.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	public class PropertyChangedEventArgs : EventArgs
	{
		private readonly PropChangeInfo changeInfo;
		public PropertyChangedEventArgs(PropChangeInfo changeInfo) { this.changeInfo = changeInfo; }
		public PropChangeInfo ChangeInfo { get { return changeInfo; } }
	}

	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	/// <summary>Raises ThemeChanged when Windows' visual style changes.</summary>
	public static class XPThemes
	{
		private static EventHandler themeChanged;

		public static event EventHandler ThemeChanged
		{
			add
			{
				if (themeChanged == null)
					SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
				themeChanged += value;
			}
			remove
			{
				themeChanged -= value;
				if (themeChanged == null)
					SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
			}
		}

		private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			EventHandler h = themeChanged;
			if (h != null && (e.Category == UserPreferenceCategory.VisualStyle || e.Category == UserPreferenceCategory.Color))
				h(null, EventArgs.Empty);
		}
	}

	/// <summary>A Graphics for measuring text.</summary>
	public static class DrawUtility
	{
		public static Graphics GetCachedGraphics(Control control)
		{
			if (control != null && control.IsHandleCreated)
				return control.CreateGraphics();
			return Graphics.FromImage(new Bitmap(1, 1));
		}

		public static void ReleaseCachedGraphics(Graphics g)
		{
			if (g != null)
				g.Dispose();
		}
	}

	/// <summary>A control painted by its ControlUIElement, raising PropertyChanged for its settings.</summary>
	public abstract class UltraControlBase : Control, IUltraControl, IUltraControlElement
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected UltraControlBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>The root element that draws the control.</summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		ControlUIElementBase IUltraControlElement.MainUIElement { get { return ControlUIElement; } }

		/// <summary>Double buffering is needed when themed parts or translucent colours are drawn.</summary>
		public static bool ShouldUseDoubleBuffer(bool supportThemes, AlphaBlendMode alphaBlendMode)
		{
			return supportThemes || alphaBlendMode != AlphaBlendMode.Disabled;
		}

		public IUIElementDrawFilter DrawFilter { get; set; }
		public IUIElementCreationFilter CreationFilter { get; set; }
		public IUIElementCursorFilter CursorFilter { get; set; }
		public bool SupportThemes { get; set; } = true;
		public bool FlatMode { get; set; }

		ISelectionManager IUltraControl.SelectionManager { get { return this as ISelectionManager; } }
		bool IUltraControl.IsFlatMode { get { return FlatMode; } }
		Cursor IUltraControl.DefaultCursor { get { return Cursor; } }
		/// <summary>
		/// In this stub these two do nothing, unlike Infragistics, whose controls raise their
		/// MouseEnterElement and MouseLeaveElement events from them.
		/// </summary>
		void IUltraControl.FireMouseEnterElement(UIElementEventArgs e) { }
		void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e) { }

		protected void NotifyPropChange(Enum propId)
		{
			NotifyPropChange(propId, null);
		}

		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			Invalidate();
			PropertyChangedEventHandler h = PropertyChanged;
			if (h != null)
				h(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ControlUIElement.Rect = ClientRectangle;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlUIElement.Rect = ClientRectangle;
			ControlUIElement.Draw(e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Disabled);
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			ControlUIElement.ProcessMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ControlUIElement.ProcessMouseMove(e.Location);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			ControlUIElement.ProcessMouseMove(new Point(-1, -1));
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled)
				ControlUIElement.ProcessKeyDown(this, e);
		}
	}
}
