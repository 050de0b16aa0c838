/*
 * Holds the digits after the decimal point as a fixed row of digit chars and reads them as a
 * double from 0 up to 1 - 10^-digits. Typing at a position pushes later chars right, but only
 * while the last char is empty or '0', so no significant digit is pushed off the end. Deleting and
 * erasing pull chars left and blank the tail. GetFractionValue reads the digits as "0.<digits>",
 * and SetFractionValue writes a value back rounded to the digit count; Spin and CanSpin use both
 * to step by one unit of the last place, while plain shifting is refused.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
    using System;

	public sealed class FractionPart : EditSectionBase
	{
		private int digits = 2;
		private double minValue;
		private double maxValue;

		internal FractionPart(int digits)
		{
			this.digits = digits;
			this.minValue = 0;
			// Largest value the digits can show; with 2 digits it is 1 - 0.01 = 0.99.
			this.maxValue = 1 - System.Math.Pow(10, -digits);
			this.CreateDisplayChars();
		}


		internal double MinValue {get{return minValue;}}
		internal double MaxValue {get{return maxValue;}}
        internal double DeltaValue
        {
            get
            {
                // One unit in the last digit (0.01 for 2 digits), the step used by spinning.
                double value = System.Math.Pow(10, -digits);
                return value;
            }
        }


		internal override bool CanInsertCharAt(int pos, char c)
		{
			if (pos < 0 || pos >= DisplayChars.Count)
				return false;

			DisplayCharBase di = DisplayChars[pos];
			if (di == null)
				return false;

			if (di.IsEditable == false)
				return false;

			if (false == di.MatchChar (c))
				return false;

			// An insert shifts every later char right and drops the last one, so it is allowed
			// only when that char is empty or a '0' whose loss leaves the value the same.
			if (false == this.LastDisplayChar.IsEmpty && '0' != this.LastDisplayChar.Char)
				return false;

			return true;
		}

		internal override bool InsertCharAt(int pos, char c)
		{
			if (c == 0)
				return false;

			if (CanInsertCharAt(pos, c))
			{
				// Walk from the end toward pos so each char is copied before it is overwritten.
				for (int i = DisplayChars.Count-1; i > pos; i--)
				{
					DisplayChars[i].Char = DisplayChars[i-1].Char;
				}
				
				DisplayChars[pos].Char = c;

				return true;
			}

			return false;
		}

		internal override bool DeleteCharAndShift (int pos)
		{
			return DeleteCharsAndShift (pos, 1);
		}

		internal override bool DeleteCharsAndShift (int pos, int count)
		{
			int max = DisplayChars.Count;

			if (pos < 0 || pos >= max)
				return false;

			// Each char from pos takes the char count places to its right, or 0 past the end; e.g.
			// "123" with pos 0 and count 1 becomes "23" followed by an empty char.
			for (int i = pos; i < max; i++)
			{
				char addChar = (char)0;

				if (count+i < max)
					addChar = DisplayChars[count+i].Char;

				DisplayChars[i].Char = addChar;
			}

			for (int i = 0; i < count; i++)
				DisplayChars[max-i-1].Char = (char)0;

			return true;
		}

		public override void SetText(string text)
		{
			int pos = 0;

			// Fills editable chars left to right from text; chars past the end of text are set to
			// 0 (empty), and text must not be null.
			for (int i = 0; i < DisplayChars.Count; i++)
			{
				DisplayCharBase di = DisplayChars[i];
				if (di.IsEditable)
				{
					char ch = (char) 0;
					if (pos >= 0 && pos < text.Length)
						ch = text[pos++];
					
					di.Char = ch;
				}
			}
		}

		internal override bool IsInputFull()
		{
			if (base.IsInputFull ())
				return true;

			// The last digit being filled with a non-zero digit also counts as full, because
			// CanInsertCharAt would refuse any further insert.
			if (this.LastDisplayChar.IsEmpty || '0' == this.LastDisplayChar.Char)
				return false;

			return true;
		}

		internal override void EraseChars (int startIndex, int endIndex)
		{
			// The bounds may come in either order.
			if (startIndex > endIndex)
			{
				int tmp = startIndex;
				startIndex = endIndex;
				endIndex = tmp;
			}

			int count = (1 + endIndex - startIndex);

			// Pulls the char count places to the right into each position from startIndex on, or 0
			// past the end, but writes only to editable chars.
			for (int i = startIndex; i < this.DisplayChars.Count; i++)
			{
				if (i < this.DisplayChars.Count)
				{
					char addChar = (char) 0;

					if (i+count < this.DisplayChars.Count)
						addChar = DisplayChars[i+count].Char;

					if (DisplayChars[i].IsEditable)
						DisplayChars[i].Char = addChar;
				}
			}
		}

		private char NumberDecimalSeparator
		{
			get 
			{
                // The culture's decimal separator from the mask's format provider, used by Spin to
                // build the string it parses.
                return EditorWithMask.GetCultureChar('.', this.MaskInfo.FormatProvider, false); 				
			}
		}

		internal double GetFractionValue()
		{
            // Starts with "0" and the section's separator, then appends only digit chars, so empty
            // chars are skipped and later digits close up.
            System.Text.StringBuilder valueStr = new System.Text.StringBuilder("0" + this.DecimalSeperatorChar,
              5 + this.DisplayChars.Count);

            for (int i = 0, count = this.DisplayChars.Count; i < count; i++)
			{
				DisplayCharBase di = this.DisplayChars[i];
                char charVal = di.Char;

                if (charVal != 0)
                {
                    bool isDigit = char.IsDigit(charVal);
                    
                    if (isDigit)
                    {
                        valueStr.Append(charVal);
                    }
                }
			}

            // Tack on a final zero to handle the case where the fraction digits were 
            // deleted causing a partial section.
            valueStr.Append('0');

            // Parses with the mask's format provider when there is one; e.g. digits '2','5' give
            // "0.250", which is 0.25. A parse failure throws, which CanSpin catches.
            return Double.Parse(valueStr.ToString(), (this.MaskInfo != null) ? this.MaskInfo.FormatProvider : null);
		}

		
		internal bool IsSectionEmpty
		{
			get 
			{
				// Empty only when every char is 0.
				for (int i = 0; i < this.DisplayChars.Count; i++)
				{
					DisplayCharBase di = this.DisplayChars[i];
					if (di.Char != (char) 0)
						return false;
				}

				return true;
			}
		}


		/// <summary>
		/// Shifting in either direction and deleting without a shift are all refused; edits go
		/// through the insert, delete and erase methods.
		/// </summary>
		internal override bool CanShiftRight(int from, int positionsToShift)
		{
			return false;
		}

		internal override bool CanShiftLeft(int from, int positionsToShift)
		{
			return false;
		}

		internal override bool ShiftLeft(int from, int positionsToShift)
		{
			return false;
		}

		internal override bool ShiftRight(int from, int positionsToShift)
		{
			return false;
		}

		internal override bool DeleteCharWithNoShift(int pos)
		{
			return false;
		}

		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			if (contentModificationsAllowed)
			{
				// remove any holes
				for (int i = 0, max = this.DisplayChars.Count; i < max; i++)
				{
					DisplayCharBase di = this.DisplayChars[i];
					if (di.IsEmpty)
					{
						// Stops at the first empty char that is at or after the last filled char,
						// or when nothing is filled, so trailing empty chars stay.
						if (null == this.LastFilledChar || di.Index >= this.LastFilledChar.Index)
							break;

						this.DeleteCharAndShift (i);
						// The next char has moved into i, so index i is checked again; e.g. "1_3"
						// becomes "13_".
						i--;
					}
				}
			}

			return true;
		}

		internal void PadWithZero()
		{
			int count = this.DisplayChars.Count;

			// From the end, empty chars become '0' until the first filled one; "5_" becomes "50"
			// and an empty section becomes all zeros.
			for (int i = count-1; i >= 0; i--)
			{
				DisplayCharBase di = this.DisplayChars[i];
				if (null != di)
				{
					if (false == di.IsEmpty)
						break;

					di.Char = '0';
				}
			}
		}

        /// <summary>
		/// Returns the orientation of the content.
		/// </summary>
		public override Orientation Orientation
		{
			get { return Orientation.LeftToRight; }
		}

		public override bool ValidateString(ref string str)
        {        
            str = NumberSection.StripOutPadPromptCharacters(str, this);		
    
		    for (int i = 0; i < str.Length; i++)
			{
				if (false == char.IsDigit (str, i))
					return false;
			}

			// Only digits are accepted after pad and prompt chars are stripped; longer strings are
			// cut to the digit count, e.g. "1234" with 2 digits becomes "12".
			if (str.Length > this.DisplayChars.Count)
				str = str.Substring (0, this.DisplayChars.Count);

			return true;
		}

		private void CreateDisplayChars()
		{
			DisplayChars.Clear();

			// One DigitChar per fraction digit.
			for (int i = 0; i < digits; i++)
				DisplayChars.Add(new DigitChar(this));
		}

		#region Spin Support

		internal override bool SupportsSpinning
		{
			get { return true; }
		}

		internal override bool CanSpin( bool up)
		{
			string text = this.GetText(MaskMode.Raw);
			// An empty section can always spin up, since Spin then sets it to MinValue.
			if (up && (null == text || 0 == text.Length))
				return true;

			double val;
			try
			{
				// If the digits can't be parsed the section can't spin.
				val = this.GetFractionValue();
			}
			catch (System.Exception)
			{
				return false;
			}

			// e.g. 0.99 with 2 digits can't spin up, since 0.99 + 0.01 exceeds MaxValue.
			if (up)
				return DeltaValue + val <= MaxValue;
			else
				return val - DeltaValue >= MinValue;

		}


        internal void SetFractionValue( double fractionValue)
		{
			// Keeps only the fractional part: 2.375 gives 0.375, which with 2 digits becomes 37.5,
			// rounded to 38 and written through NumberSection.PadNumber; any exception leaves the
			// text as it was.
			fractionValue -= Math.Floor (fractionValue);
			
			try
			{
				long val = (long)Math.Round(fractionValue * Math.Pow (10, this.digits),0);
				SetText (NumberSection.PadNumber (val, this.digits));
			}
			
			catch (System.Exception)
			{}
		}

		internal override bool Spin(bool up, bool setLimit)
		{
			try
			{
				double result;
				if (setLimit)
				{
					// With setLimit the value jumps straight to the end of the range.
					result = up ? MaxValue : MinValue;
				}
				else
				{
					string text = this.GetText(MaskMode.Raw);
					if ((null == text || 0 == text.Length) && up)
					{
						// an empty section spins up to the minimum value
						result = MinValue;
					}
					else
					{
						// Text that passes IsInt is read as "0.<text>"; otherwise the start is
						// placed just outside the range so the step below stays outside and the
						// range check leaves the section unchanged.
						if (null != text && text.Length > 0 && IsInt(text))
							result = Double.Parse("0" + this.NumberDecimalSeparator	 + text, this.MaskInfo.FormatProvider);
						else
							result = up ? MinValue-1 : MaxValue+1;

						result = up ? result + DeltaValue : result - DeltaValue;
					}
				}

				// Results out of range are not written, yet the method still returns true; e.g.
				// 0.99 spun up gives 1.00 and nothing changes.
				if (result >= MinValue && result <= MaxValue)
				{
					SetFractionValue (result);
				}

				return true;
			}
			catch (System.Exception)
			{}

			return false;
		}

		#endregion // _Spin Support
		
		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			// The clone gets the same digit count, this section's state through InternalCopy, and
			// the given collection as its owner.
			FractionPart clone = new FractionPart(digits);
			this.InternalCopy(clone);
			clone.InitSectionsCollection(sections);
			return clone;
		}
	}
}
