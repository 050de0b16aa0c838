// Stand-in for Infragistics.Win.UltraWinMaskedEdit's section bases (SectionBase, EditSectionBase, DisplayCharsEditSection,
// LiteralSection) and their enums. Compiled into InfragisticsWin's assembly: they use its MaskInfo and MeasureCharCache.
using System;
using System.Drawing;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>Which way a section's characters fill.</summary>
	public enum Orientation { LeftToRight, RightToLeft }

	/// <summary>Whether a number section has a place for a sign.</summary>
	public enum SignDisplayType { None, ShowWhenNegative, ShowAlways }

	/// <summary>Whether a display character goes into a text: by the mask mode, always, or never.</summary>
	public enum DisplayCharIncludeMethod { Default, Always, Never }

	public enum PropertyIds { Section, DisplayChar }

	/// <summary>A part of a parsed mask: a run of display characters that are edited (or shown) together.</summary>
	public abstract class SectionBase : Infragistics.Shared.SubObjectBase
	{
		private SectionsCollection sections;
		private readonly DisplayCharsCollection displayChars;
		private readonly MeasureCharCache measureCharCache = new MeasureCharCache();

		protected SectionBase()
		{
			displayChars = new DisplayCharsCollection(this);
		}

		public DisplayCharsCollection DisplayChars { get { return displayChars; } }
		public SectionsCollection Sections { get { return sections; } }
		internal MaskInfo MaskInfo { get { return sections == null ? null : sections.MaskInfo; } }
		internal MeasureCharCache MeasureCharCache { get { return measureCharCache; } }

		/// <summary>The position in Sections, or -1.</summary>
		public int Index
		{
			get
			{
				if (sections != null)
					for (int i = 0; i < sections.Count; i++)
						if (sections[i] == this)
							return i;
				return -1;
			}
		}

		public abstract Orientation Orientation { get; }

		internal void InitSectionsCollection(SectionsCollection sections)
		{
			this.sections = sections;
		}

		internal DisplayCharBase FirstDisplayChar { get { return SafeDisplayCharAt(0); } }
		internal DisplayCharBase LastDisplayChar { get { return SafeDisplayCharAt(displayChars.Count - 1); } }

		internal DisplayCharBase FirstFilledChar
		{
			get
			{
				for (int i = 0; i < displayChars.Count; i++)
					if (!displayChars[i].IsEmpty)
						return displayChars[i];
				return null;
			}
		}

		internal DisplayCharBase LastFilledChar
		{
			get
			{
				for (int i = displayChars.Count - 1; i >= 0; i--)
					if (!displayChars[i].IsEmpty)
						return displayChars[i];
				return null;
			}
		}

		internal DisplayCharBase SafeDisplayCharAt(int index)
		{
			return index >= 0 && index < displayChars.Count ? displayChars[index] : null;
		}

		internal char CommaChar { get { return EditorWithMask.GetCultureChar(',', MaskInfo); } }
		internal char DecimalSeperatorChar { get { return EditorWithMask.GetCultureChar('.', MaskInfo); } }
		internal char PlusSignChar { get { return EditorWithMask.GetCultureChar('+', MaskInfo); } }
		internal char MinusSignChar { get { return EditorWithMask.GetCultureChar('-', MaskInfo); } }

		/// <summary>True for an optional sign followed by one or more digits.</summary>
		internal bool IsInt(string str)
		{
			if (string.IsNullOrEmpty(str))
				return false;
			int start = str[0] == MinusSignChar || str[0] == PlusSignChar ? 1 : 0;
			if (start == str.Length)
				return false;
			for (int i = start; i < str.Length; i++)
				if (!char.IsDigit(str[i]))
					return false;
			return true;
		}

		/// <summary>Empties every editable character.</summary>
		internal void EraseAllChars()
		{
			for (int i = 0; i < displayChars.Count; i++)
				if (displayChars[i].IsEditable)
					displayChars[i].Char = '\0';
		}

		/// <summary>Fills the editable characters from the left with text's characters (the rest emptied).</summary>
		public virtual void SetText(string text)
		{
			int pos = 0;
			for (int i = 0; i < displayChars.Count; i++)
			{
				DisplayCharBase dc = displayChars[i];
				if (dc.IsEditable)
					dc.Char = text != null && pos < text.Length ? text[pos++] : '\0';
			}
		}

		/// <summary>The section's text in maskMode: filled characters, literals when the mode includes them.</summary>
		internal virtual string GetText(MaskMode maskMode)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(displayChars.Count);
			for (int i = 0; i < displayChars.Count; i++)
				EditorWithMask.AppendChar(sb, displayChars[i], maskMode, '\0', '\0');
			return sb.ToString();
		}

		/// <summary>True when str suits this section (str may be normalised).</summary>
		public virtual bool ValidateString(ref string str)
		{
			return true;
		}

		/// <summary>True when the section's content is valid (contentModificationsAllowed: it may be normalised).</summary>
		public virtual bool ValidateSection(bool contentModificationsAllowed)
		{
			return true;
		}

		// Editing operations; a section that can't do one answers false.
		internal virtual bool SupportsSpinning { get { return false; } }
		internal virtual bool CanSpin(bool up) { return false; }
		internal virtual bool Spin(bool up, bool setLimit) { return false; }
		internal virtual bool IsInputFull() { return false; }
		internal virtual bool CanInsertCharAt(int pos, char c) { return false; }
		internal virtual bool InsertCharAt(int pos, char c) { return false; }
		internal virtual bool DeleteCharAndShift(int pos) { return false; }
		internal virtual bool DeleteCharsAndShift(int pos, int count) { return false; }
		internal virtual bool DeleteCharWithNoShift(int pos) { return false; }
		internal virtual bool CanShiftLeft(int from, int positionsToShift) { return false; }
		internal virtual bool CanShiftRight(int from, int positionsToShift) { return false; }
		internal virtual bool ShiftLeft(int from, int positionsToShift) { return false; }
		internal virtual bool ShiftRight(int from, int positionsToShift) { return false; }

		/// <summary>Empties the editable characters from startIndex to endIndex.</summary>
		internal virtual void EraseChars(int startIndex, int endIndex)
		{
			for (int i = Math.Min(startIndex, endIndex); i <= Math.Max(startIndex, endIndex) && i < displayChars.Count; i++)
				if (displayChars[i].IsEditable)
					displayChars[i].Char = '\0';
		}

		/// <summary>Copies the section's settings (not its typed characters) to dest.</summary>
		internal virtual void InternalCopy(SectionBase dest)
		{
			for (int i = 0; i < displayChars.Count && i < dest.displayChars.Count; i++)
				dest.displayChars[i].IncludeMethod = displayChars[i].IncludeMethod;
		}

		internal abstract SectionBase InternalClone(SectionsCollection sections);

		/// <summary>The rectangles of the drawn characters, relative to the section.</summary>
		internal Rectangle[] CalcCharRegions()
		{
			return MaskInfo == null ? new Rectangle[0] : MaskInfo.GetDisplayCharRegions(this);
		}

		/// <summary>Colours and font of the section from the owner (highlight colours when selected).</summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorOwnerBase owner, object ownerContext, bool selected)
		{
			if (selected)
			{
				appData.BackColor = System.Drawing.SystemColors.Highlight;
				appData.ForeColor = System.Drawing.SystemColors.HighlightText;
			}
			if (owner != null)
				owner.ResolveAppearance(ownerContext, ref appData, ref flags);
		}

		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, EditorWithMaskEmbeddableUIElement element, bool selected)
		{
			ResolveAppearance(ref appData, ref flags, element == null ? null : element.Owner, element == null ? null : element.OwnerContext, selected);
		}
	}

	/// <summary>A section the user types into.</summary>
	public abstract class EditSectionBase : SectionBase
	{
		public override Orientation Orientation { get { return Orientation.LeftToRight; } }

		/// <summary>Full when every editable character is filled.</summary>
		internal override bool IsInputFull()
		{
			for (int i = 0; i < DisplayChars.Count; i++)
				if (DisplayChars[i].IsEditable && DisplayChars[i].IsEmpty)
					return false;
			return DisplayChars.Count > 0;
		}

		public override bool ValidateString(ref string str)
		{
			if (str.Length > DisplayChars.Count)
				return false;
			for (int i = 0; i < str.Length; i++)
				if (!DisplayChars[i].MatchChar(str[i]))
					return false;
			return true;
		}
	}

	/// <summary>An edit section of character places ('#', '9', '&amp;', 'C', 'A', 'a', '?' in a mask).</summary>
	public class DisplayCharsEditSection : EditSectionBase
	{
		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			DisplayCharsEditSection clone = new DisplayCharsEditSection();
			for (int i = 0; i < DisplayChars.Count; i++)
				clone.DisplayChars.Add(DisplayChars[i].InternalClone(clone));
			InternalCopy(clone);
			clone.InitSectionsCollection(sections);
			return clone;
		}
	}

	/// <summary>Fixed characters of a mask (separators and escaped characters).</summary>
	public class LiteralSection : SectionBase
	{
		internal LiteralSection(string literals)
		{
			foreach (char c in literals)
				DisplayChars.Add(new LiteralChar(this, c));
		}

		public override Orientation Orientation { get { return Orientation.LeftToRight; } }

		internal string Literals
		{
			get
			{
				char[] chars = new char[DisplayChars.Count];
				for (int i = 0; i < chars.Length; i++)
					chars[i] = DisplayChars[i].Char;
				return new string(chars);
			}
		}

		public override void SetText(string text) { }

		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			LiteralSection clone = new LiteralSection(Literals);
			clone.InitSectionsCollection(sections);
			return clone;
		}
	}
}
