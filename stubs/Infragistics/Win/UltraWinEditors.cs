// Stand-in for Infragistics.Win.UltraWinEditors: UltraTextEditor, UltraComboEditor, UltraCheckEditor, UltraColorPicker
// and UltraFontNameEditor, built on the System.Windows.Forms text box, combo box and check box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A text box whose Value is its text; ValueChanged is raised when the text changes.</summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance;

		public UltraTextEditor()
		{
			TextChanged += delegate { if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); };
		}

		public event EventHandler ValueChanged;

		/// <summary>The text (null sets it empty).</summary>
		public object Value
		{
			get { return Text; }
			set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
		}

		public ScrollBars Scrollbars { get { return ScrollBars; } set { ScrollBars = value; } }
		/// <summary>
		/// Stored only, since nothing in this stub reads it. In Infragistics, true keeps the editor
		/// in edit mode even when it lacks focus.
		/// </summary>
		public bool AlwaysInEditMode { get; set; }

		/// <summary>Colours and font of the text (set values override the control's own).</summary>
		public Appearance Appearance
		{
			get { if (appearance == null) Appearance = new Appearance(); return appearance; }
			set
			{
				if (appearance != null) appearance.Changed -= AppearanceChanged;
				appearance = value;
				if (appearance != null) appearance.Changed += AppearanceChanged;
				AppearanceChanged(this, EventArgs.Empty);
			}
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			if (appearance != null)
				appearance.ApplyTo(this);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>The items of an UltraComboEditor (ValueListItems kept in the list's order).</summary>
	public class ValueListItemsCollection : IEnumerable
	{
		private readonly UltraComboEditor owner;
		private readonly List<ValueListItem> items = new List<ValueListItem>();

		internal ValueListItemsCollection(UltraComboEditor owner)
		{
			this.owner = owner;
		}

		public int Count { get { return items.Count; } }
		public ValueListItem this[int index] { get { return items[index]; } }

		internal List<ValueListItem> List { get { return items; } }

		/// <summary>Adds a ValueListItem, or a new item whose data value is dataValue.</summary>
		public ValueListItem Add(object dataValue)
		{
			ValueListItem item = dataValue as ValueListItem ?? new ValueListItem(dataValue);
			owner.InsertItem(item);
			return item;
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			owner.InsertItem(item);
			return item;
		}

		public void AddRange(ValueListItem[] range)
		{
			foreach (ValueListItem item in range)
				owner.InsertItem(item);
		}

		public void Clear()
		{
			owner.ClearItems();
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>A combo box of ValueListItems: Value is the selected item's DataValue (or the typed text).</summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private readonly ValueListItemsCollection items;
		private ValueListSortStyle sortStyle;

		public UltraComboEditor()
		{
			items = new ValueListItemsCollection(this);
			base.DropDownStyle = ComboBoxStyle.DropDown;
			SelectedIndexChanged += delegate { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); };
		}

		/// <summary>Raised when the selected item changes.</summary>
		public event EventHandler SelectionChanged;

		public new ValueListItemsCollection Items { get { return items; } }

		public new DropDownStyle DropDownStyle
		{
			get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
			set { base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		public ValueListSortStyle SortStyle
		{
			get { return sortStyle; }
			set
			{
				sortStyle = value;
				if (value == ValueListSortStyle.None || items.Count < 2)
					return;
				ValueListItem selected = SelectedItem;
				List<ValueListItem> sorted = new List<ValueListItem>(items.List);
				// A stable sort: items with equal texts keep their order.
				List<KeyValuePair<int, ValueListItem>> keyed = new List<KeyValuePair<int, ValueListItem>>();
				for (int i = 0; i < sorted.Count; i++)
					keyed.Add(new KeyValuePair<int, ValueListItem>(i, sorted[i]));
				keyed.Sort((a, b) => { int c = CompareItems(a.Value, b.Value); return c != 0 ? c : a.Key.CompareTo(b.Key); });
				BeginUpdate();
				try
				{
					items.List.Clear();
					base.Items.Clear();
					foreach (KeyValuePair<int, ValueListItem> k in keyed)
					{
						items.List.Add(k.Value);
						base.Items.Add(k.Value);
					}
				}
				finally { EndUpdate(); }
				if (selected != null)
					base.SelectedIndex = items.List.IndexOf(selected);
			}
		}

		private int CompareItems(ValueListItem a, ValueListItem b)
		{
			int c = string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCulture);
			return sortStyle == ValueListSortStyle.Descending ? -c : c;
		}

		internal void InsertItem(ValueListItem item)
		{
			int index = items.Count;
			if (sortStyle != ValueListSortStyle.None)
				while (index > 0 && CompareItems(items[index - 1], item) > 0)
					index--;
			items.List.Insert(index, item);
			base.Items.Insert(index, item);
			item.Changed += ItemChanged;
		}

		internal void ClearItems()
		{
			foreach (ValueListItem item in items.List)
				item.Changed -= ItemChanged;
			items.List.Clear();
			base.Items.Clear();
		}

		private void ItemChanged(object sender, EventArgs e)
		{
			int i = items.List.IndexOf((ValueListItem)sender);
			if (i < 0)
				return;
			RefreshItem(i);
			if (i == base.SelectedIndex && base.DropDownStyle != ComboBoxStyle.DropDownList)
				base.Text = items[i].DisplayText;
			Invalidate();
		}

		public new ValueListItem SelectedItem
		{
			get { int i = base.SelectedIndex; return i >= 0 && i < items.Count ? items[i] : null; }
			set { base.SelectedIndex = value == null ? -1 : items.List.IndexOf(value); }
		}

		/// <summary>Selecting by text: the item whose DisplayText is value, else (DropDown style) the typed text.</summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				int sel = base.SelectedIndex;
				bool list = base.DropDownStyle == ComboBoxStyle.DropDownList;
				if (string.IsNullOrEmpty(value) || (sel >= 0 && sel < items.Count && items[sel].DisplayText == value))
				{
					if (!list)
						base.Text = value ?? string.Empty;
					return;
				}
				int i = IndexOfText(value);
				if (i >= 0)
					base.SelectedIndex = i;
				else if (base.DropDownStyle != ComboBoxStyle.DropDownList)
				{
					base.SelectedIndex = -1;
					base.Text = value ?? string.Empty;
				}
			}
		}

		private int IndexOfText(string text)
		{
			if (text == null)
				return -1;
			for (int i = 0; i < items.Count; i++)
				if (items[i].DisplayText == text)
					return i;
			return -1;
		}

		/// <summary>The selected item's DataValue; in DropDown style typed text that names no item; null when empty.</summary>
		public object Value
		{
			get
			{
				int i = base.SelectedIndex;
				if (i >= 0 && i < items.Count && (base.DropDownStyle == ComboBoxStyle.DropDownList || base.Text == items[i].DisplayText))
					return items[i].DataValue;
				if (base.DropDownStyle == ComboBoxStyle.DropDownList)
					return null;
				i = IndexOfText(base.Text);
				if (i >= 0)
					return items[i].DataValue;
				return base.Text.Length == 0 ? null : base.Text;
			}
			set
			{
				for (int i = 0; i < items.Count; i++)
				{
					if (ValuesEqual(items[i].DataValue, value))
					{
						base.SelectedIndex = i;
						return;
					}
				}
				base.SelectedIndex = -1;
				if (base.DropDownStyle != ComboBoxStyle.DropDownList)
					base.Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>Equal values, numbers of different types compared by value (9 matches 9f or 9m).</summary>
		internal static bool ValuesEqual(object a, object b)
		{
			if (Equals(a, b))
				return true;
			if (a == null || b == null)
				return false;
			if (IsNumber(a) && IsNumber(b))
				return Convert.ToDecimal(a, CultureInfo.InvariantCulture) == Convert.ToDecimal(b, CultureInfo.InvariantCulture);
			return false;
		}

		private static bool IsNumber(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
				case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Decimal:
					return true;
				case TypeCode.Single:
					return !float.IsNaN((float)o) && !float.IsInfinity((float)o);
				case TypeCode.Double:
					return !double.IsNaN((double)o) && !double.IsInfinity((double)o);
				default:
					return o is Enum;
			}
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A check box.</summary>
	public class UltraCheckEditor : CheckBox, ISupportInitialize
	{
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A colour field: shows a swatch and the colour's name; a click opens a colour dialog. Value is the Color.</summary>
	public class UltraColorPicker : Control, ISupportInitialize
	{
		private Color color = Color.Empty;

		public UltraColorPicker()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			Size = new Size(144, 21);
			DefaultColor = Color.Empty;
		}

		public Color Color
		{
			get { return color; }
			set
			{
				if (color == value)
					return;
				color = value;
				base.Text = ColorText(value);
				Invalidate();
			}
		}

		/// <summary>The colour, boxed (a Color).</summary>
		public object Value
		{
			get { return color; }
			set { Color = value is Color ? (Color)value : DefaultColor; }
		}

		/// <summary>The colour a null Value gives.</summary>
		public Color DefaultColor { get; set; }

		private static string ColorText(Color c)
		{
			if (c.IsEmpty)
				return string.Empty;
			if (c.IsNamedColor)
				return c.Name;
			return c.A == 255 ? string.Format("{0}, {1}, {2}", c.R, c.G, c.B) : string.Format("{0}, {1}, {2}, {3}", c.A, c.R, c.G, c.B);
		}

		/// <summary>
		/// This stub opens the standard ColorDialog. Infragistics' UltraColorPicker instead drops
		/// down its own colour palette below the field.
		/// </summary>
		private void ChooseColor()
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = color;
				dlg.FullOpen = true;
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
					Color = dlg.Color;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Focus();
			ChooseColor();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Space || (e.Alt && e.KeyCode == Keys.Down))
			{
				ChooseColor();
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken);
			int h = Math.Max(4, r.Height - 8);
			Rectangle swatch = new Rectangle(r.X + 4, r.Y + (r.Height - h) / 2, h * 3 / 2, h);
			using (Brush b = new SolidBrush(color.IsEmpty ? BackColor : color))
				g.FillRectangle(b, swatch);
			g.DrawRectangle(SystemPens.WindowText, swatch);
			Rectangle arrow = new Rectangle(r.Right - 18, r.Y + 2, 16, r.Height - 4);
			ControlPaint.DrawComboButton(g, arrow, Enabled ? ButtonState.Normal : ButtonState.Inactive);
			Rectangle text = new Rectangle(swatch.Right + 4, r.Y, arrow.Left - swatch.Right - 6, r.Height);
			TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			if (Focused && ShowFocusCues)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(text, 0, -3));
			base.OnPaint(e);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A combo box listing the installed font families; Value is the font name.</summary>
	public class UltraFontNameEditor : ComboBox, ISupportInitialize
	{
		public UltraFontNameEditor()
		{
			base.DropDownStyle = ComboBoxStyle.DropDown;
			Sorted = true;
			try
			{
				foreach (FontFamily f in FontFamily.Families)
					base.Items.Add(f.Name);
			}
			catch (Exception)
			{
				// No font list on this system: the name can still be typed.
			}
		}

		public new DropDownStyle DropDownStyle
		{
			get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
			set { base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		/// <summary>The font name shown (null when empty).</summary>
		public object Value
		{
			get { return Text.Length == 0 ? null : Text; }
			set
			{
				string name = value == null ? string.Empty : value.ToString();
				int i = FindStringExact(name);
				if (i >= 0)
					SelectedIndex = i;
				else if (base.DropDownStyle != ComboBoxStyle.DropDownList)
					Text = name;
			}
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
