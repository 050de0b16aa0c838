/*
 * A two-digit number section holding seconds, limited to 0 through 59. Typed strings and the whole
 * section are both checked against that range, and text is zero-padded on the left before it is
 * stored.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
    using System;
	
	public sealed class SecondSection : NumberSection
	{
		public SecondSection() : base(2)
		{
			MinValue = 0;
			MaxValue = 59;
		}

		public override bool ValidateString(ref string str)
		{
            str = NumberSection.StripOutPadPromptCharacters(str, this);		
    
			int val = -1;
			try
			{
				// NumberStyles.None allows digits only, so signs, spaces or empty text fail; an
				// accepted value is written back without leading zeros, e.g. "07" becomes "7".
				val = Int32.Parse(str, System.Globalization.NumberStyles.None);
			}
			catch (System.Exception)
			{
				return false;
			}

			if (val >= 0 && val <= 59)
			{
				str = val.ToString();
				return true;
			}
			return false;

		}

		public override void SetText(string text)
		{
			// e.g. "5" is stored as "05".
			base.SetText(text.PadLeft(NumberOfDigits,'0'));
		}

		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			if (false == base.ValidateSection (contentModificationsAllowed))
				return false;

			decimal val;
			if (false == ParseToInt(out val))
				return false;

			// After the base checks, the section's value must parse and be below 60.
			if (val < 0 || val >= 60)
				return false;

			return true;
		}

		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			SecondSection clone = new SecondSection();
			this.InternalCopy(clone);
			clone.InitSectionsCollection(sections);
			return clone;
		}
	}
}
