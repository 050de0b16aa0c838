// Stand-in for Infragistics.Win's masked editor (EditorWithMask, with its parse cache and the text/value routines that
// MaskInfo and ParsedMask call) and EditorWithMaskEmbeddableUIElement, which draws a masked value. Compiled into InfragisticsWin's
// assembly (it uses InfragisticsWin's internal MaskInfo).
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	/// <summary>An embeddable editor that shows and takes values through an input mask.</summary>
	public class EditorWithMask : EmbeddableEditorBase
	{
		internal const MaskMode DEFAULT_DISPLAY_MODE = MaskMode.IncludeLiterals;
		internal const MaskMode DEFAULT_DATA_MODE = MaskMode.Raw;
		internal const MaskMode DEFAULT_CLIP_MODE = MaskMode.Raw;
		internal const char DEFAULT_PROMPT_CHAR = '_';
		internal const char DEFAULT_PAD_CHAR = ' ';
		internal const int DEFAULT_PADDING = 1;

		private readonly Hashtable parsedMaskCache = new Hashtable();

		/// <summary>Key of the parse cache: a mask under a format provider.</summary>
		internal sealed class MaskCache
		{
			private readonly string mask;
			private readonly IFormatProvider formatProvider;

			internal MaskCache(string mask, IFormatProvider formatProvider)
			{
				this.mask = mask;
				this.formatProvider = formatProvider;
			}

			public override bool Equals(object obj)
			{
				MaskCache other = obj as MaskCache;
				return other != null && other.mask == mask && Equals(other.formatProvider, formatProvider);
			}

			public override int GetHashCode()
			{
				return mask.GetHashCode() ^ (formatProvider == null ? 0 : formatProvider.GetHashCode());
			}
		}

		/// <summary>Parsed sections by MaskCache (unowned clones).</summary>
		internal Hashtable ParsedMaskCache { get { return parsedMaskCache; } }

		/// <summary>The data type values are given in, when set; otherwise the owner's.</summary>
		public Type ExpectedType { get; set; }

		public bool DisplayNullTextWhenNotFocused { get; set; }

		public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

		internal EditorWithMaskEmbeddableUIElement MaskedEditElementBeingEdited
		{
			get { return ElementBeingEdited as EditorWithMaskEmbeddableUIElement; }
		}

		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool drawAsActive, EmbeddableUIElementBase previousElement)
		{
			EditorWithMaskEmbeddableUIElement e = previousElement as EditorWithMaskEmbeddableUIElement;
			if (e == null || e.Editor != this)
				return new EditorWithMaskEmbeddableUIElement(parent, owner, this, ownerContext);
			e.Reinitialize(parent, owner, ownerContext);
			return e;
		}

		/// <summary>The text of the value being edited in maskMode, or null outside edit mode.</summary>
		internal string GetText(MaskMode maskMode)
		{
			EditorWithMaskEmbeddableUIElement e = MaskedEditElementBeingEdited;
			return e == null ? null : GetText(e.MaskInfo.Sections, maskMode, e.MaskInfo);
		}

		/// <summary>The mask this editor uses when the owner gives none (none by default).</summary>
		internal virtual string GetDefaultInputMask(IFormatProvider formatProvider)
		{
			return null;
		}

		/// <summary>The mask for values of dataType: signed digits for numbers, the culture's date order for dates.</summary>
		internal string GetMaskForType(Type dataType, IFormatProvider formatProvider)
		{
			if (dataType == typeof(DateTime))
			{
				DateTimeFormatInfo dfi = DateTimeFormatInfo.GetInstance(formatProvider);
				StringBuilder sb = new StringBuilder();
				foreach (char c in dfi.ShortDatePattern.ToLowerInvariant())
				{
					string part = c == 'm' ? "mm" : c == 'd' ? "dd" : c == 'y' ? "yyyy" : null;
					if (part != null && sb.ToString().IndexOf(part, StringComparison.Ordinal) < 0)
						sb.Append(sb.Length > 0 ? "/" : "").Append(part);
				}
				return sb.ToString();
			}
			if (dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal))
				return "-nnnnnnnnnnnnnnn.nn";
			if (IsIntegral(dataType))
			{
				// As many digits as the type's largest value has, with a sign place for signed types.
				string max = Convert.ToString(dataType.GetField("MaxValue").GetValue(null), CultureInfo.InvariantCulture);
				bool signed = Convert.ToDecimal(dataType.GetField("MinValue").GetValue(null)) < 0;
				return (signed ? "-" : "") + new string('n', max.Length);
			}
			return null;
		}

		private static bool IsIntegral(Type t)
		{
			return t == typeof(byte) || t == typeof(sbyte) || t == typeof(short) || t == typeof(ushort) ||
				t == typeof(int) || t == typeof(uint) || t == typeof(long) || t == typeof(ulong);
		}

		/// <summary>True for the types a mask can show: strings, numbers and dates.</summary>
		internal static bool SupportsDataType(Type dataType)
		{
			return dataType == typeof(string) || dataType == typeof(DateTime) || IsIntegral(dataType) ||
				dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal);
		}

		/// <summary>True when mask can hold values of dataType: numbers need a number section (integers no
		/// fraction) and no date parts, dates need date or time parts.</summary>
		public static bool IsMaskValidForDataType(Type dataType, string mask, CultureInfo culture)
		{
			SectionsCollection sections;
			InputMaskParser.Parse(mask, out sections, culture);
			if (sections == null)
				return false;
			bool number = false, fraction = false, date = false;
			for (int i = 0; i < sections.Count; i++)
			{
				SectionBase s = sections[i];
				if (s.GetType() == typeof(NumberSection))
					number = true;
				else if (s is FractionPart)
					fraction = true;
				else if (s is NumberSection || s is AMPMSection)
					date = true;
			}
			if (dataType == typeof(DateTime))
				return date && !number;
			if (IsIntegral(dataType))
				return number && !fraction && !date;
			if (dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal))
				return number && !date;
			return dataType == typeof(string);
		}

		internal static bool IncludesLiterals(MaskMode mode)
		{
			return mode == MaskMode.IncludeLiterals || mode == MaskMode.IncludeBoth || mode == MaskMode.IncludeLiteralsWithPadding;
		}

		/// <summary>The culture's character for c: group and decimal separators, signs, date and time separators.</summary>
		internal static char GetCultureChar(char c, IFormatProvider formatProvider, bool currency)
		{
			NumberFormatInfo nfi = NumberFormatInfo.GetInstance(formatProvider);
			string s;
			switch (c)
			{
				case ',': s = currency ? nfi.CurrencyGroupSeparator : nfi.NumberGroupSeparator; break;
				case '.': s = currency ? nfi.CurrencyDecimalSeparator : nfi.NumberDecimalSeparator; break;
				case '+': s = nfi.PositiveSign; break;
				case '-': s = nfi.NegativeSign; break;
				case '/': s = DateTimeFormatInfo.GetInstance(formatProvider).DateSeparator; break;
				case ':': s = DateTimeFormatInfo.GetInstance(formatProvider).TimeSeparator; break;
				default: return c;
			}
			return string.IsNullOrEmpty(s) ? '\0' : s[0];
		}

		internal static char GetCultureChar(char c, MaskInfo maskInfo)
		{
			return GetCultureChar(c, maskInfo == null ? null : maskInfo.FormatProvider, false);
		}

		/// <summary>A four-digit year for a two-digit one, by the current calendar's century window.</summary>
		internal static int ConvertToFourYear(int year)
		{
			return year < 100 ? CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(year) : year;
		}

		internal static void EraseAllChars(SectionsCollection sections)
		{
			if (sections != null)
				for (int i = 0; i < sections.Count; i++)
					sections[i].EraseAllChars();
		}

		/// <summary>The first section of type t (or derived from it), or null.</summary>
		internal static SectionBase GetSection(SectionsCollection sections, Type t)
		{
			if (sections != null)
				for (int i = 0; i < sections.Count; i++)
					if (t.IsInstanceOfType(sections[i]))
						return sections[i];
			return null;
		}

		/// <summary>Appends dc to sb as maskMode shows it (prompt or pad characters for empty places when given).</summary>
		internal static void AppendChar(StringBuilder sb, DisplayCharBase dc, MaskMode maskMode, char promptChar, char padChar)
		{
			if (dc.IncludeMethod == DisplayCharIncludeMethod.Never)
				return;
			bool always = dc.IncludeMethod == DisplayCharIncludeMethod.Always;
			if (!dc.IsEditable)
			{
				if (always || IncludesLiterals(maskMode))
					sb.Append(dc.Char);
				return;
			}
			char c = dc.Char;
			if (c != '\0')
			{
				sb.Append(c);
				if (dc is DigitChar && ((DigitChar)dc).ShouldIncludeComma(maskMode))
					sb.Append(dc.Section.CommaChar);
			}
			else if ((maskMode == MaskMode.IncludePromptChars || maskMode == MaskMode.IncludeBoth) && promptChar != '\0')
				sb.Append(promptChar);
			else if (maskMode == MaskMode.IncludeLiteralsWithPadding && padChar != '\0')
				sb.Append(padChar);
		}

		/// <summary>The text of sections in maskMode.</summary>
		internal static string GetText(SectionsCollection sections, MaskMode maskMode, char promptChar, char padChar)
		{
			if (sections == null)
				return null;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < sections.Count; i++)
				for (int j = 0; j < sections[i].DisplayChars.Count; j++)
					AppendChar(sb, sections[i].DisplayChars[j], maskMode, promptChar, padChar);
			return sb.ToString();
		}

		internal static string GetText(SectionsCollection sections, MaskMode maskMode, MaskInfo maskInfo)
		{
			return GetText(sections, maskMode, maskInfo.PromptChar, maskInfo.PadChar);
		}

		/// <summary>
		/// Puts text into the sections from the left: a literal section takes its characters where text has them,
		/// a number section takes the run of digits (its digit count for dates and times) and keeps it when its
		/// ValidateString accepts it, other sections take the characters their places accept. Prompt and pad
		/// characters leave a place empty. Returns the number of characters put into places.
		/// </summary>
		internal static int SetText(SectionsCollection sections, string text, char promptChar, char padChar)
		{
			EraseAllChars(sections);
			if (sections == null || text == null)
				return 0;
			int pos = 0, matched = 0;
			for (int i = 0; i < sections.Count; i++)
			{
				SectionBase s = sections[i];
				if (s is LiteralSection)
				{
					for (int j = 0; j < s.DisplayChars.Count && pos < text.Length; j++)
						if (text[pos] == s.DisplayChars[j].Char)
							pos++;
					continue;
				}
				if (s is NumberSection || s is FractionPart)
				{
					NumberSection ns = s as NumberSection;
					int max = ns != null && ns.GetType() != typeof(NumberSection) ? ns.NumberOfDigits : int.MaxValue;
					StringBuilder part = new StringBuilder();
					int digits = 0;
					while (pos < text.Length && digits < max)
					{
						char c = text[pos];
						bool sign = ns != null && part.Length == 0 && digits == 0 && (c == s.MinusSignChar || c == s.PlusSignChar);
						if (!char.IsDigit(c) && !sign && c != promptChar && c != padChar && !(ns != null && c == s.CommaChar && digits > 0))
							break;
						if (char.IsDigit(c))
							digits++;
						if (char.IsDigit(c) || sign)
							part.Append(c);
						pos++;
					}
					string str = part.ToString();
					if (digits > 0 && s.ValidateString(ref str))
					{
						s.SetText(str);
						matched += digits;
					}
					continue;
				}
				for (int j = 0; j < s.DisplayChars.Count && pos < text.Length; j++)
				{
					DisplayCharBase dc = s.DisplayChars[j];
					char c = text[pos];
					if (!dc.IsEditable)
					{
						if (c == dc.Char)
							pos++;
						continue;
					}
					if (c == promptChar || c == padChar)
					{
						pos++;
						continue;
					}
					if (!dc.MatchChar(c))
						break;
					dc.Char = c;
					pos++;
					matched++;
				}
			}
			return matched;
		}

		/// <summary>
		/// Puts a value into the sections: a date into the date and time sections, a number into the number and
		/// fraction sections (with its sign), anything else as text. Throws when the value doesn't convert.
		/// </summary>
		internal static void SetDataValue(SectionsCollection sections, Type dataType, object value, MaskInfo maskInfo)
		{
			EraseAllChars(sections);
			if (value == null || value is DBNull)
				return;
			IFormatProvider fp = maskInfo.FormatProvider;
			if (value is DateTime)
			{
				DateTime d = (DateTime)value;
				bool ampm = GetSection(sections, typeof(AMPMSection)) != null;
				for (int i = 0; i < sections.Count; i++)
				{
					SectionBase s = sections[i];
					if (s is MonthSection) s.SetText(d.Month.ToString());
					else if (s is DaySection) s.SetText(d.Day.ToString());
					else if (s is YearSection) s.SetText((((YearSection)s).NumberOfDigits == 4 ? d.Year : d.Year % 100).ToString());
					else if (s is HourSection) s.SetText((ampm ? (d.Hour + 11) % 12 + 1 : d.Hour).ToString());
					else if (s is MinuteSection) s.SetText(d.Minute.ToString());
					else if (s is SecondSection) s.SetText(d.Second.ToString());
					else if (s is AMPMSection) s.SetText(d.Hour < 12 ? ((AMPMSection)s).AMValue : ((AMPMSection)s).PMValue);
				}
				return;
			}
			NumberSection number = (NumberSection)GetSection(sections, typeof(NumberSection));
			if (number != null && !(value is string))
			{
				decimal v = Convert.ToDecimal(value, fp ?? CultureInfo.CurrentCulture);
				FractionPart fraction = (FractionPart)GetSection(sections, typeof(FractionPart));
				// Rounded to the fraction's digits first, so 12.999 with two digits carries to 13.00.
				if (fraction != null)
					v = Math.Round(v, fraction.DisplayChars.Count);
				decimal whole = decimal.Truncate(Math.Abs(v));
				number.SetText(whole.ToString(CultureInfo.InvariantCulture));
				if (v < 0 && !number.SetNumberSign(true))
					throw new OverflowException();
				if (fraction != null)
					fraction.SetFractionValue((double)(Math.Abs(v) - whole));
				return;
			}
			SetText(sections, Convert.ToString(value, fp ?? CultureInfo.CurrentCulture), maskInfo.PromptChar, maskInfo.PadChar);
		}

		/// <summary>The owner's font.</summary>
		internal Font GetBaseFont(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Control c = owner.GetControl(ownerContext);
			return c != null ? c.Font : Control.DefaultFont;
		}

		/// <summary>The value as text with the owner's format and format provider.</summary>
		internal string InternalBaseDataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (value == null || value is DBNull)
				return null;
			string format;
			IFormatProvider provider;
			owner.GetFormatInfo(ownerContext, out format, out provider);
			IFormattable f = value as IFormattable;
			return f != null ? f.ToString(format, provider) : value.ToString();
		}

		/// <summary>value converted to type (through DataFilter when set), or null when it doesn't convert.</summary>
		internal object ValueToDataValue(object value, Type type, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (DataFilter != null)
				return DataFilter.Convert(value, type, owner, ownerContext);
			string format;
			IFormatProvider provider;
			owner.GetFormatInfo(ownerContext, out format, out provider);
			try
			{
				return Convert.ChangeType(value, type, provider ?? CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				return null;
			}
		}

		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			owner.ResolveAppearance(ownerContext, ref appData, ref flags);
		}

		internal void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if ((flags & AppearancePropFlags.BackColor) != 0 && appData.BackColor.IsEmpty)
				appData.BackColor = SystemColors.Control;
			owner.ResolveAppearance(ownerContext, ref appData, ref flags);
		}

		internal void ResolveMaskLiteralsAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			owner.ResolveAppearance(ownerContext, ref appData, ref flags);
		}

		internal void ResolvePromptCharAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if ((flags & AppearancePropFlags.ForeColor) != 0 && appData.ForeColor.IsEmpty)
				appData.ForeColor = SystemColors.GrayText;
			owner.ResolveAppearance(ownerContext, ref appData, ref flags);
		}
	}

	/// <summary>Draws an owner's value through its mask (the display text of a MaskInfo).</summary>
	public class EditorWithMaskEmbeddableUIElement : EmbeddableUIElementBase
	{
		private MaskInfo maskInfo;

		public EditorWithMaskEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EditorWithMask editor, object ownerContext)
			: base(parent, owner, editor, ownerContext)
		{
		}

		/// <summary>Reused for a new layout: the mask settings are read again (they may have changed).</summary>
		internal void Reinitialize(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Parent = parent;
			maskInfo = null;
			Initialize(owner, Editor, ownerContext);
		}

		internal MaskInfo MaskInfo
		{
			get
			{
				if (maskInfo == null)
					maskInfo = new MaskInfo((EditorWithMask)Editor, Owner, OwnerContext);
				return maskInfo;
			}
		}

		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } }

		/// <summary>The text shown: the owner's value through the mask (the edited value in edit mode).</summary>
		public string DisplayText
		{
			get
			{
				object value = Editor.IsInEditMode && Editor.ElementBeingEdited == this ? Editor.Value : Owner.GetValue(OwnerContext);
				MaskInfo.InternalRefreshValue(value);
				return MaskInfo.GetDisplayText();
			}
		}

		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			MaskInfo.ResolveAppearance(ref appData, ref requestedProps);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Size pad = MaskInfo.Padding;
			Rectangle r = Rectangle.Inflate(RectInsideBorders, -pad.Width, -pad.Height);
			Color fore = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.WindowText : drawParams.AppearanceData.ForeColor;
			TextRenderer.DrawText(drawParams.Graphics, DisplayText, drawParams.Font, r, fore,
				TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
		}
	}
}
