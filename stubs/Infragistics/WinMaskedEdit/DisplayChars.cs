// Stand-in for Infragistics.Win.UltraWinMaskedEdit's display characters (DisplayCharBase, DigitChar, the literal and
// character-class places, DisplayCharsCollection) and DisplayCharUIElement, which draws one of them.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>One character place of a section; '\0' when empty.</summary>
	public abstract class DisplayCharBase
	{
		private readonly SectionBase section;
		private char c;
		private DisplayCharIncludeMethod includeMethod;
		internal CharacterCasing Casing;

		protected DisplayCharBase(SectionBase section)
		{
			this.section = section;
		}

		public SectionBase Section { get { return section; } }
		public int Index { get { return section.DisplayChars.IndexOf(this); } }
		public DisplayCharIncludeMethod IncludeMethod { get { return includeMethod; } set { includeMethod = value; } }
		public virtual bool IsEditable { get { return true; } }
		public bool IsEmpty { get { return Char == '\0'; } }

		/// <summary>The character; a character the place doesn't accept empties it.</summary>
		public virtual char Char
		{
			get { return c; }
			set { c = value != '\0' && MatchChar(value) ? Filter(value) : '\0'; }
		}

		/// <summary>True when the place accepts ch.</summary>
		public virtual bool MatchChar(char ch)
		{
			return ch != '\0';
		}

		/// <summary>ch in the place's letter case.</summary>
		internal char Filter(char ch)
		{
			if (Casing == CharacterCasing.Upper)
				return char.ToUpper(ch);
			if (Casing == CharacterCasing.Lower)
				return char.ToLower(ch);
			return ch;
		}

		/// <summary>The next place of the mask (across sections), or null.</summary>
		public DisplayCharBase NextDisplayChar
		{
			get
			{
				int i = Index;
				if (i + 1 < section.DisplayChars.Count)
					return section.DisplayChars[i + 1];
				SectionsCollection all = section.Sections;
				for (int s = section.Index + 1; all != null && s > 0 && s < all.Count; s++)
					if (all[s].DisplayChars.Count > 0)
						return all[s].DisplayChars[0];
				return null;
			}
		}

		/// <summary>The previous place of the mask (across sections), or null.</summary>
		public DisplayCharBase PrevDisplayChar
		{
			get
			{
				int i = Index;
				if (i > 0)
					return section.DisplayChars[i - 1];
				SectionsCollection all = section.Sections;
				for (int s = section.Index - 1; all != null && s >= 0; s--)
					if (all[s].DisplayChars.Count > 0)
						return all[s].DisplayChars[all[s].DisplayChars.Count - 1];
				return null;
			}
		}

		/// <summary>The character to draw: the character, else the prompt character of an empty editable place.</summary>
		internal char GetDrawChar()
		{
			char ch = Char;
			if (ch != '\0' || !IsEditable)
				return ch;
			MaskInfo mi = section.MaskInfo;
			return mi != null ? mi.PromptChar : EditorWithMask.DEFAULT_PROMPT_CHAR;
		}

		/// <summary>True when a group separator is drawn after this place.</summary>
		internal bool DrawComma
		{
			get
			{
				DigitChar d = this as DigitChar;
				MaskInfo mi = section.MaskInfo;
				return d != null && d.ShouldIncludeComma(mi != null ? mi.DisplayMode : MaskMode.IncludeLiterals);
			}
		}

		internal virtual void InternalCopy(DisplayCharBase dest)
		{
			dest.includeMethod = includeMethod;
			dest.Casing = Casing;
		}

		internal abstract DisplayCharBase InternalClone(SectionBase section);
	}

	/// <summary>A digit place of a number section (a sign too where the section has one), maybe followed by a group separator.</summary>
	public class DigitChar : DisplayCharBase
	{
		public DigitChar(SectionBase section) : base(section) { }

		public bool HasComma { get; set; }

		public override bool MatchChar(char ch)
		{
			if (char.IsDigit(ch))
				return true;
			NumberSection number = Section as NumberSection;
			return number != null && number.SignType != SignDisplayType.None && (ch == Section.MinusSignChar || ch == Section.PlusSignChar);
		}

		/// <summary>A separator follows a filled digit with HasComma when maskMode includes literals.</summary>
		public bool ShouldIncludeComma(MaskMode maskMode)
		{
			return HasComma && char.IsDigit(Char) && EditorWithMask.IncludesLiterals(maskMode);
		}

		internal override DisplayCharBase InternalClone(SectionBase section)
		{
			DigitChar clone = new DigitChar(section);
			InternalCopy(clone);
			clone.HasComma = HasComma;
			return clone;
		}
	}

	/// <summary>A fixed character of the mask.</summary>
	internal class LiteralChar : DisplayCharBase
	{
		private readonly char literal;

		internal LiteralChar(SectionBase section, char literal) : base(section)
		{
			this.literal = literal;
		}

		public override bool IsEditable { get { return false; } }
		public override char Char { get { return literal; } set { } }
		public override bool MatchChar(char ch) { return ch == literal; }

		internal override DisplayCharBase InternalClone(SectionBase section)
		{
			return new LiteralChar(section, literal);
		}
	}

	/// <summary>A place of a character class: '#' digit, sign or space, '9' digit, '&amp;'/'C' any character,
	/// 'A'/'a' letter or digit, '?' letter.</summary>
	internal class MaskChar : DisplayCharBase
	{
		private readonly char kind;

		internal MaskChar(SectionBase section, char kind) : base(section)
		{
			this.kind = kind;
		}

		public override bool MatchChar(char ch)
		{
			switch (kind)
			{
				case '#': return char.IsDigit(ch) || ch == ' ' || ch == '+' || ch == '-';
				case '9': return char.IsDigit(ch);
				case 'A':
				case 'a': return char.IsLetterOrDigit(ch);
				case '?': return char.IsLetter(ch);
				default: return ch != '\0' && !char.IsControl(ch);
			}
		}

		internal override DisplayCharBase InternalClone(SectionBase section)
		{
			MaskChar clone = new MaskChar(section, kind);
			InternalCopy(clone);
			return clone;
		}
	}

	/// <summary>The places of a section, in order.</summary>
	public class DisplayCharsCollection : CollectionBase
	{
		private readonly SectionBase section;

		internal DisplayCharsCollection(SectionBase section)
		{
			this.section = section;
		}

		public SectionBase Section { get { return section; } }
		public DisplayCharBase this[int index] { get { return (DisplayCharBase)InnerList[index]; } }
		public int Add(DisplayCharBase displayChar) { return InnerList.Add(displayChar); }
		public int IndexOf(DisplayCharBase displayChar) { return InnerList.IndexOf(displayChar); }
	}

	/// <summary>Draws one display character (and the group separator after it).</summary>
	public class DisplayCharUIElement : UIElement
	{
		private DisplayCharBase displayChar;

		public DisplayCharUIElement(UIElement parent, DisplayCharBase displayChar) : base(parent)
		{
			Initialize(displayChar);
		}

		internal void Initialize(DisplayCharBase displayChar)
		{
			this.displayChar = displayChar;
			PrimaryContext = displayChar;
		}

		public DisplayCharBase DisplayChar { get { return displayChar; } }

		/// <summary>The height of the measured character (Rect may be taller).</summary>
		public int CharHeight { get; set; }

		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } }

		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			UIElement edit = GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
			displayChar.Section.ResolveAppearance(ref appData, ref requestedProps, edit as EditorWithMaskEmbeddableUIElement, false);
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams) { }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			string s = displayChar.GetDrawChar().ToString();
			if (displayChar.DrawComma)
				s += displayChar.Section.CommaChar;
			Rectangle r = new Rectangle(Rect.X, Rect.Y, Rect.Width, Math.Max(CharHeight, 1));
			Color fore = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.WindowText : drawParams.AppearanceData.ForeColor;
			using (Brush b = new SolidBrush(fore))
				drawParams.Graphics.DrawString(s, drawParams.Font, b, r.Location);
		}
	}
}
