// Stand-in for Infragistics.Win.UltraWinMaskedEdit.InputMaskParser: turns an input mask into sections.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Mask characters: a run of 'n' (with ',' group separators, after an optional '-' or '+' sign) is a number,
	/// '.' then 'n's its fraction; "mm", "dd", "yy", "yyyy" are month, day and year ("mm" after hours is minutes),
	/// "hh", "ss", "tt" hour, second and AM/PM; '#', '9', '&amp;', 'C', 'A', 'a', '?' are character places ('&gt;' and
	/// '&lt;' make the following ones upper or lower case); '/', ':', '.', ',' are the culture's separators; '\'
	/// escapes a character; any other character is a literal.
	/// </summary>
	internal static class InputMaskParser
	{
		internal static void Parse(string mask, out SectionsCollection sections, IFormatProvider formatProvider)
		{
			sections = null;
			if (string.IsNullOrEmpty(mask))
				return;
			List<SectionBase> list = new List<SectionBase>();
			StringBuilder literal = new StringBuilder();
			DisplayCharsEditSection chars = null;
			CharacterCasing casing = CharacterCasing.Normal;
			bool ampm = mask.IndexOf("tt", StringComparison.Ordinal) >= 0;
			int i = 0;
			while (i < mask.Length)
			{
				char c = mask[i];
				SectionBase section = null;
				int numberAt = (c == '-' || c == '+') && i + 1 < mask.Length && mask[i + 1] == 'n' ? i + 1 : c == 'n' ? i : -1;
				if (numberAt >= 0)
				{
					SignDisplayType sign = numberAt == i ? SignDisplayType.None : c == '-' ? SignDisplayType.ShowWhenNegative : SignDisplayType.ShowAlways;
					List<int> commas = new List<int>();
					int digits = 0;
					for (i = numberAt; i < mask.Length && (mask[i] == 'n' || (mask[i] == ',' && digits > 0)); i++)
					{
						if (mask[i] == 'n')
							digits++;
						else
							commas.Add(digits - 1);
					}
					section = new NumberSection(digits, commas.Count > 0 ? commas.ToArray() : null, sign);
					if (i + 1 < mask.Length && mask[i] == '.' && mask[i + 1] == 'n')
					{
						Flush(list, literal, ref chars);
						list.Add(section);
						list.Add(new LiteralSection(EditorWithMask.GetCultureChar('.', formatProvider, false).ToString()));
						int start = ++i;
						while (i < mask.Length && mask[i] == 'n')
							i++;
						section = new FractionPart(i - start);
					}
				}
				else if (Starts(mask, i, "yyyy")) { section = new YearSection(true); i += 4; }
				else if (Starts(mask, i, "yy")) { section = new YearSection(false); i += 2; }
				else if (Starts(mask, i, "mm"))
				{
					SectionBase prev = LastEditSection(list);
					section = prev is HourSection ? (SectionBase)new MinuteSection() : new MonthSection();
					i += 2;
				}
				else if (Starts(mask, i, "dd")) { section = new DaySection(); i += 2; }
				else if (Starts(mask, i, "hh"))
				{
					HourSection hour = new HourSection();
					if (ampm)
					{
						hour.MaxValue = 12;
						hour.MinValue = 1;
					}
					section = hour;
					i += 2;
				}
				else if (Starts(mask, i, "ss")) { section = new SecondSection(); i += 2; }
				else if (Starts(mask, i, "tt"))
				{
					DateTimeFormatInfo dfi = DateTimeFormatInfo.GetInstance(formatProvider);
					section = new AMPMSection(dfi.AMDesignator, dfi.PMDesignator);
					i += 2;
				}
				else if ("#9&CAa?".IndexOf(c) >= 0)
				{
					if (literal.Length > 0)
						Flush(list, literal, ref chars);
					if (chars == null)
						chars = new DisplayCharsEditSection();
					MaskChar mc = new MaskChar(chars, c);
					mc.Casing = casing;
					chars.DisplayChars.Add(mc);
					i++;
					continue;
				}
				else
				{
					if (c == '>' || c == '<')
						casing = c == '>' ? CharacterCasing.Upper : CharacterCasing.Lower;
					else if (c == '\\' && i + 1 < mask.Length)
						literal.Append(mask[++i]);
					else if ("/:.,".IndexOf(c) >= 0)
						literal.Append(EditorWithMask.GetCultureChar(c, formatProvider, false));
					else
						literal.Append(c);
					if (chars != null)
					{
						list.Add(chars);
						chars = null;
					}
					i++;
					continue;
				}
				Flush(list, literal, ref chars);
				list.Add(section);
			}
			Flush(list, literal, ref chars);
			sections = new SectionsCollection();
			foreach (SectionBase s in list)
				sections.Add(s);
		}

		private static bool Starts(string mask, int i, string token)
		{
			return string.CompareOrdinal(mask, i, token, 0, token.Length) == 0;
		}

		private static SectionBase LastEditSection(List<SectionBase> list)
		{
			for (int i = list.Count - 1; i >= 0; i--)
				if (!(list[i] is LiteralSection))
					return list[i];
			return null;
		}

		/// <summary>Adds the pending character places and literal characters (in mask order) as sections.</summary>
		private static void Flush(List<SectionBase> list, StringBuilder literal, ref DisplayCharsEditSection chars)
		{
			if (chars != null)
			{
				list.Add(chars);
				chars = null;
			}
			if (literal.Length > 0)
			{
				list.Add(new LiteralSection(literal.ToString()));
				literal.Length = 0;
			}
		}
	}
}
