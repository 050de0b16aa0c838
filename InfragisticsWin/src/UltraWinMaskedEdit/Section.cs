#region Using directives

using System;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// NumberSection is a kind of EditableSection in that it implements an editable section to type numbers in.
	/// </summary>
	public class NumberSection : EditSectionBase
	{
		#region Private Vars

		private int[]			commaPositions		= null;
		private int				digits;
		private decimal			minValue			= new decimal(0);
		private decimal			maxValue			= (decimal)int.MaxValue;
		private SignDisplayType signType			= SignDisplayType.None;
        private decimal         lastConvertedMinVal;
        private decimal         lastConvertedMaxVal;

        //The last applied MinValue on the MaskInfo (to know when it has changed and update the min & max vals)
        private object lastMinValue = null;
        private object lastMaxValue = null;

		private bool ignoreStrictSignChecking = false;
		
		#endregion // Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NumberSection"/> class.
		/// </summary>
		/// <param name="digits">The number of digits available for entering in this section.</param>
		internal NumberSection(int digits)
		{
			this.InternalInitialize(digits, null, SignDisplayType.None);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="NumberSection"/> class.
		/// </summary>
		/// <param name="digits">The number of digits available to enter in this section.</param>
		/// <param name="commaPositions">An array indicating where in this section commas should be displayed.</param>
		/// <param name="signType">Display options for showing a negative or positive sign.</param>
		internal NumberSection(int digits, int[] commaPositions, SignDisplayType signType)
		{
			this.InternalInitialize(digits, commaPositions, signType);
		}
		
		#endregion // Constructors

		#region Initialization Funcs

		private void InternalInitialize(int digits, int[] commaPositions, SignDisplayType signType)
		{
			// digits must be at least 1; zero or negative would give a section with no digit chars
			// and a limit of 10^0 - 1 = 0.
			if (digits <= 0)
				throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE_ArgumentOutOfRangeException_70"),Shared.SR.GetString("LE_ArgumentOutOfRangeException_71"));
		
			this.digits = digits;
			this.commaPositions = commaPositions;
			this.signType = signType;
			decimal minValue, maxValue;
			// With a sign the lower limit mirrors the upper one, so 3 digits give -999..999;
			// without a sign the section cannot go below zero.
			if (signType != SignDisplayType.None)
			{
				// create a min value that is like -999999999... based on how many digits we have available
				minValue = -(decimal)Math.Pow(10,digits) + 1;
				// Math.Pow works in double, so the result is floored and bumped to keep the limit
				// a whole number of the form -99..9.
				if (minValue != decimal.Floor(minValue))
					minValue = decimal.Floor(minValue) + 1;
			}
			else
				minValue = 0;

			// create a max value that is like 9999999.... based on how many digits we have available
			maxValue = decimal.Floor((decimal)Math.Pow(10,digits) - 1);

			this.minValue = minValue;
			this.maxValue = maxValue;

			// Called after digits, commaPositions and signType are stored, because
			// CreateDisplayChars reads all three.
			CreateDisplayChars();
		}
		#endregion // Initialization Funcs

        #region API Properties
        /// <summary>
        /// Gets and sets whether a negative sign should be included before this section or not.
        /// </summary>
        internal SignDisplayType SignType
        {
            get
            {
                return this.signType;
            }
            set
            {
                if (!Enum.IsDefined(typeof(SignDisplayType), value))
                    throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_ArgumentException_145"), (int)value, typeof(SignDisplayType));

                signType = value;
            }
        }

        /// <summary>
        /// True if the number is negative, false otherwise. (If there is no - sign, it is presumed to be positive)
        /// </summary>
        internal bool IsNegative
        {
            get
            {
                DisplayCharsCollection chars = this.DisplayChars;
                int coll_count = chars.Count;

                for (int i = 0; i < coll_count; i++)
                    if (chars[i] != null)
                    {
                        if (MinusSignChar == chars[i].Char)
                            return true;

                        // The sign can only sit in front of the first filled char, so the scan
                        // stops at the first non-empty char that is not a minus.
                        if (!chars[i].IsEmpty) // Save time by exiting the loop once we exhault all chance of finding hte negative sign
                            break;
                    }

                return false;
            }
        }

        /// <summary>
        /// Sets the negative or positive sign on the section.  Call with true to set the number as negative, false for positive
        /// </summary>
        /// <returns>Whether the operation was performed successfully</returns>
        internal bool SetNumberSign(bool negative)
        {
            if (this.IsNegative == negative)
                return true; // We already have the correct sign... no change necessary

            DisplayCharsCollection chars = this.DisplayChars;
            int coll_count = chars.Count;

            #region New Processing...

            // Get to the first non digit (minus or plus sign)
            DisplayCharBase firstFilledChar = this.FirstFilledChar;

            // With no filled char the minus goes into the last display char, so it shows right
            // next to where the right-aligned digits will appear.
            if (firstFilledChar == null)
            {
                // All digit chars are empty... just set the remainder...
                if (negative)
                {
                    DisplayCharBase lastDigitChar = this.LastDisplayChar;

                    if (lastDigitChar != null)
                        lastDigitChar.Char = MinusSignChar;
                }

                return true;
            }

            // An existing sign char is overwritten in place; clearing it for positive leaves the
            // digits where they are.
            if (MinusSignChar == firstFilledChar.Char || PlusSignChar == firstFilledChar.Char)
            {
                if (negative)
                    firstFilledChar.Char = MinusSignChar;
                else
                    firstFilledChar.Char = '\0';

                return true;
            }

            DisplayCharBase prevChar = firstFilledChar.PrevDisplayChar;
            // The sign needs a free slot in this section just left of the first digit; when the
            // digits fill the section there is nowhere to put it and the call reports failure.
            if (prevChar == null || prevChar.Section != this)
                return false;

            if (negative)
                prevChar.Char = MinusSignChar;

            return true;

            #endregion //New Processing...
        }

		/// <summary>
		/// Gets or sets the minimum value that can be entered into this number section.
		/// </summary>
		public decimal MinValue
		{
			get
			{
                MaskInfo maskInfo = this.MaskInfo;
	            // The mask's limit object is cached by reference so the conversion runs only when
	            // a different object is assigned; EqualsHelper then skips equal values boxed anew.
	            if (maskInfo != null && maskInfo.MinValue != this.lastMinValue && maskInfo.MaskEditor != null)
                {
                    object oldMin = this.lastMinValue;
                    this.lastMinValue = maskInfo.MinValue;

                    if (!NumberSection.EqualsHelper(oldMin, this.lastMinValue))
                    {
                        object convertedTo = this.ConvertToDecimalHelper(this.lastMinValue);

                        // The mask's limit is truncated to a whole number and can only narrow the
                        // section's own limit, for example a mask minimum of -5.7 with a section
                        // minimum of 0 yields 0.
                        if (convertedTo is decimal)
                            this.lastConvertedMinVal = Math.Max(decimal.Truncate((decimal)convertedTo),
                                                                this.minValue);
                        else
                            this.lastConvertedMinVal = (decimal)this.minValue;
					}
				}

                // Once a mask limit has been seen, the cached converted value wins even if it fell
                // back to the section's own limit.
                if (this.lastMinValue != null)
                    return this.lastConvertedMinVal;
                else
					return this.minValue;
			}
			set
			{
				// Only a plain NumberSection may take a negative minimum; derived date and time
				// sections throw.
				if (value < 0 && typeof(NumberSection) != this.GetType())
					throw new ArgumentOutOfRangeException(Shared.SR.GetString("LER_ArgumentException_141"), Shared.SR.GetString("LER_ArgumentException_142"));

				this.minValue = value;
			}
		}

        /// <summary>
        /// Gets or sets the maximum value that can be entered into this number section.
        /// </summary>
        public decimal MaxValue
        {
			get
			{
                MaskInfo maskInfo = this.MaskInfo;
                // Same caching as MinValue: reconvert only when the mask's MaxValue object
                // changes.
                if (maskInfo != null && maskInfo.MaxValue != this.lastMaxValue && maskInfo.MaskEditor != null)
                {
                    object oldMax = this.lastMaxValue;
                    this.lastMaxValue = maskInfo.MaxValue;

                    if (!NumberSection.EqualsHelper(oldMax, this.lastMaxValue))
                    {
                        object convertedTo = this.ConvertToDecimalHelper(this.lastMaxValue);

                        // The mask's maximum is truncated and can only lower the section's
                        // maximum, for example 150.9 against 99 yields 99.
                        if (convertedTo is decimal)
                            this.lastConvertedMaxVal = Math.Min(decimal.Truncate((decimal)convertedTo),
                                                                this.maxValue);
                        else
                            this.lastConvertedMaxVal = (decimal)this.maxValue;
					}
				}

                if (this.lastMaxValue != null)
                    return this.lastConvertedMaxVal;
                else
					return this.maxValue;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException(Shared.SR.GetString("LER_ArgumentException_143"), Shared.SR.GetString("LER_ArgumentException_144"));

				this.maxValue = value;
			}
		}

        private static bool EqualsHelper(object o1, object o2)
        {
            // Values are equal only if both have the same runtime type, so an int 5 and a decimal
            // 5 count as different and force a reconversion.
            return o1 == o2 || (o1 != null && o2 != null && o1.GetType() == o2.GetType() && o1.Equals(o2));
        }

        private object ConvertToDecimalHelper(object val)
        {
            // Null, DBNull and DateTime limits have no numeric meaning here and make the caller
            // fall back to the section's own limit.
            if (val == null || System.DBNull.Value == val || val is DateTime)
                return null;

            MaskInfo maskInfo = this.MaskInfo;
            // The mask editor does the conversion so the owner's own value conversion rules apply
            // to the limit.
            return maskInfo.MaskEditor.ValueToDataValue(val, typeof(decimal), maskInfo.Owner, maskInfo.OwnerContext);
        }

        /// <summary>
        /// Gets the number of digits that can be entered into this section.
        /// </summary>
        internal int NumberOfDigits
        {
            get
            {
                return this.digits;
            }
        }
        #endregion //API Properties

        #region Virtual Funcs
        /// <summary>
        /// Indicates the number section supports spinning.
        /// </summary>
        internal override bool SupportsSpinning
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Determine if we can spin
        /// </summary>
        /// <param name="up"></param>
        /// <returns></returns>
        internal override bool CanSpin(bool up)
		{
			string val = this.GetText(MaskMode.Raw);

			if (up)
			{
				// An empty section can always spin up, since Spin then starts from MinValue.
				if (val == null || val.Length == 0)
					return true;
			}

            decimal decVal;

			try
			{
				decVal = this.ToDecimal();
			}
			catch (Exception)
			{

				// we failed... just return false for no spin
				return false;
			}

			// Spinning is allowed only while one more step stays inside the limits, for example 98
			// up with a max of 99 is allowed, 99 up is not.
			if (up)
				return (1 + decVal <= this.MaxValue);
			else
				return (decVal - 1 >= this.MinValue);
		}

        internal override bool Spin(bool up, bool setLimit)
		{
            decimal newVal;

			// setLimit jumps straight to the limit in the spin direction.
			if (setLimit)
			{
				// must use max/min values..
				newVal = up ? this.MaxValue : this.MinValue;
			}
			else
			{
				string val = this.GetText(MaskMode.Raw);
				if (val != null && val.Length > 0 && this.IsInt(val) )
				{
					newVal = this.ToDecimal();
					newVal = up ? newVal + 1 : newVal - 1;
				}
				else
				{
                    // Treat an empty value as a special condition. Just set the new val to either the Min/Max
					newVal = up ? this.MinValue : this.MaxValue;
				}
			}

			// check against the min/max again..
			if (up)
			{
				// if the increment or decrement doesn't match the limits, then don't change it.
				if (newVal <= this.MaxValue)
					this.SetText(DecimalToString(newVal));
			}
			else
			{
				// Out-of-range results leave the text unchanged, but true is still returned so the
				// spin is treated as handled.
				if (newVal >= this.MinValue)
					this.SetText(DecimalToString(newVal));
			}

			// we absorb the spin that occurs inside the masked edits.
			return true;
        }
        #endregion //Virtual Funcs
	
		#region Funcs

		/// <summary>
		/// Right aligns a number on the left by adding zeros
		/// </summary>
		/// <param name="n"></param>
		/// <param name="totalWidthOfResultingString"></param>
		/// <returns></returns>
		internal static string PadNumber(long n, int totalWidthOfResultingString)
		{
			string strN = n.ToString();
			// Longer numbers are returned whole, never truncated, for example PadNumber(12345, 4)
			// gives "12345" while PadNumber(7, 4) gives "0007".
			if (strN.Length >= totalWidthOfResultingString)
				return strN;
			return new string('0', totalWidthOfResultingString - strN.Length) + strN;
		}

		// -----------------------------------------------------------------------------
		/// <summary>
		/// Indicates that the section is full to capacity.	
		/// </summary>
		/// <returns></returns>
		internal override bool IsInputFull()
		{
			// With a sign slot, the section counts as full when the digit right after the slot
			// holds a significant non-zero digit.
			if (SignType != SignDisplayType.None && this.DisplayChars.Count > 1)
			{
				if (this.FirstDisplayChar.NextDisplayChar != null )
				{
					DisplayCharBase digitChar = this.FirstDisplayChar.NextDisplayChar;
					if ( !digitChar.IsEmpty && '0' != digitChar.Char && this.PlusSignChar != digitChar.Char && this.MinusSignChar != digitChar.Char )
						return true;

				}
			}
			
			// Otherwise the section is full once its leftmost char holds something other than a
			// leading zero.
			if ( !this.FirstDisplayChar.IsEmpty && '0' != this.FirstDisplayChar.Char )
				return true;
			
			return false;
		}

        // -----------------------------------------------------------------------------
        /// <summary>
        /// Overrides the SetText method.  NumberSection's text is fundamentally different from most other kinds of text 
        /// because it right-aligns the text in the text fields.  It also has the added complication that a comma can
        /// occur at any position in the middle of the text, and this is a digit section, so that commas cannot be removed from the text.
        /// These two complications make it impossible to know where the comma is supposed to go without first looking at the section layout
        /// in this function.  The layout was already hard coded when it was initialized, so this function simply uses the layout to figure out
        /// where the comma is supposed to go.  The only requirements are that the only input be the commas which were output from this section and that they
        /// exist in previously identified positions in the layout.
        /// </summary>
        /// <param name="text"></param>
        public override void SetText(string text)
		{
			// start at the end of the input string and being filling backwards...
			int textNdx = text.Length - 1;
			// wipe out the text so that we can just fill in the holes...
			this.EraseAllChars();

            char commaChar = this.CommaChar;
			// Text is written from right to left so short input lands right-aligned, for example
			// "12" into four digits gives blanks then 1 and 2.
			for (int i = this.DisplayChars.Count - 1; i >= 0 ; i--)
			{
                char newC = '\0';

                // Commas in the input are skipped because the comma layout is fixed by the
                // DigitChars, not by the text.
                DisplayCharBase dChar = this.DisplayChars[i];

				// skip any non-editable fields...
				if ( !dChar.IsEditable )
					continue;

				// skip any commas..that is because we know that a comma is supposed to be somewhere in the middle of the text..
				while (textNdx >= 0 && commaChar == text[textNdx])
					textNdx--;

				// if we've run out of characters, then we want to mark the remainder as blank
				if (textNdx >= 0)
					newC = text[textNdx--];

				// set the character..
				dChar.Char = newC;
			}
		}

        /// <summary>
        /// Gets an integer value from this section by parsing it from the text in the section's text fields.
        /// </summary>
        /// <returns></returns>
        internal int ToInt()
		{
            decimal val;
			if (!this.ParseToInt(out val))
				throw new Exception( Shared.SR.GetString("LE_Exception_72") );
			// The cast throws OverflowException when the value is outside the int range; ToDecimal
			// avoids that for wide sections.
			return (int)val;
        }

        /// <summary>
        /// Gets a decimal value from this section by parsing it from the text in the section's text fields.
        /// </summary>
        /// <returns></returns>
        internal decimal ToDecimal()
        {
            decimal val;
            if (!this.ParseToInt(out val))
                throw new Exception(Shared.SR.GetString("LE_Exception_72"));
            return val;
        }

        /// <summary>
        /// Retrieves an integer based on the value set to this section.  Does error checking, but
        /// returns a false value if an error occurs.  The value of this number section must be a valid
        /// integer in order for this function to succeed.
        /// </summary>
        /// <param name="val">The integer that will get set with the value of this section.  Should not be considered
        /// valid if the result of this function is false.</param>
        /// <returns>True if the value is successfully set to val, false otherwise.</returns>
        internal bool ParseToInt(out decimal val)
		{
			val = 0;

			string intStr = this.GetText(MaskMode.Raw);
			// ParseToInt returns false instead of throwing, so the out value is only meaningful on
			// true.
			if (intStr == null || !this.IsInt(intStr))
				return false;

			try
			{
				val = NumberSection.StringToDecimal(intStr);
				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Converts a decimal value into a string
		/// </summary>
		/// <param name="val">The decimal value to convert to a string</param>
		/// <returns>The string result</returns>
		internal static string DecimalToString(decimal val)
		{
			// Uses the current culture's formatting; StringToDecimal parses with the same culture,
			// so the two round-trip.
			return val.ToString();
		}

		/// <summary>
		/// Takes a string and uses it to create a decimal.
		/// </summary>
		/// <param name="val">The string to parse into a decimal.  This string is not heavily checked for proper format, so this function should throw an exception if the input string is not valid.</param>
		/// <returns>The decimal retrieved from the specified input string.</returns>
		internal static decimal StringToDecimal(string val)
		{
			return decimal.Parse(val);
		}

        // -----------------------------------------------------------------------------
        /// <summary>
        /// Overrides GetText.
        /// </summary>
        /// <param name="maskMode">RAW, PROMPTED, or LITERALS_ONLY</param>
        /// <returns></returns>
        internal override string GetText(MaskMode maskMode)
		{
			// An empty section yields null here, which callers such as CanSpin and Spin treat the
			// same as an empty string.
			if(this.DisplayChars == null || this.DisplayChars.Count <= 0)
				return null;

			int count = this.DisplayChars.Count;
			// Capacity of digits plus one leaves room for a sign char.
			StringBuilder buf = new System.Text.StringBuilder(string.Empty, 1 + this.digits);
			for(int i = 0; i < count; ++i)
			{
                // Only check the char if it is a digit char.
                if (this.DisplayChars[i] is DigitChar)
                {
                    DigitChar digitChar = (DigitChar)this.DisplayChars[i];

                    if (digitChar.Char != '\0')
                    {
                        buf.Append(digitChar.Char);

                        // The comma is written after its digit, so in Raw mode the result can
                        // still contain commas depending on ShouldIncludeComma.
                        if (digitChar.ShouldIncludeComma(maskMode))
                        {
                            char c = this.CommaChar;
                            if (c != '\0')
                                buf.Append(c);
                        }
                    }
                }
            }

			return buf.ToString();
        }

        /// <summary>
        /// Valid chars in number sections don't move around
        /// </summary>
        /// <param name="from"></param>
        /// <param name="positionsToShift"></param>
        /// <returns></returns>
        internal override bool CanShiftRight(int from, int positionsToShift)
        {
            // spec says you should never need to call this function for a number field
            // because they don't right align
			throw new System.InvalidOperationException( Shared.SR.GetString("LE_InvalidOperationException_73"));
        }

        /// <summary>
        /// Valid chars in number sections don't move around
        /// </summary>
        /// <param name="from"></param>
        /// <param name="positionsToShift"></param>
        /// <returns></returns>
        internal override bool CanShiftLeft(int from, int positionsToShift)
        {
            // spec says you should never need to call this function for a number field
            // because they don't right align
			throw new System.InvalidOperationException( Shared.SR.GetString("LE_InvalidOperationException_74"));
        }

        /// <summary>
        /// Valid chars in number sections don't move around
        /// </summary>
        /// <param name="from"></param>
        /// <param name="positionsToShift"></param>
        /// <returns></returns>
        internal override bool ShiftLeft(int from, int positionsToShift)
        {
            // spec says you should never need to call this function for a number field
            // because they don't right align
			throw new System.InvalidOperationException( Shared.SR.GetString("LE_InvalidOperationException_75"));
        }

        /// <summary>
        /// Valid chars in number sections don't move around
        /// </summary>
        /// <param name="from"></param>
        /// <param name="positionsToShift"></param>
        /// <returns></returns>
        internal override bool ShiftRight(int from, int positionsToShift)
        {
            // spec says you should never need to call this function for a number field
            // because they don't right align
			throw new System.InvalidOperationException( Shared.SR.GetString("LE_InvalidOperationException_76"));
        }

        /// <summary>
        /// Valid chars in number sections don't move around
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        internal override bool DeleteCharWithNoShift(int pos)
        {
            // spec says you should never need to call this function for a number field
            // because they move around as its being edited...
            throw new System.InvalidOperationException( Shared.SR.GetString("LE_InvalidOperationException_77"));
        }

        /// <summary>
        /// Deletes the char at the specified position, then shifts the following chars that many positions to the left.
        /// Ex.
        ///  mask >>ggLLdd<<
        ///  text : 12  13
        ///  delete(4,1)
        ///  result    > 3
        ///  
        /// Ex2.
        ///  mask >>ggLLdd<<
        ///  text : 12  13
        ///  delete(5,1)
        ///  result    > 12
        /// Ex3.
        ///  mask >>ggLLdd<<
        ///  text : 12  13
        ///  delete(3,1)
        ///  result    > 2 13
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        internal override bool DeleteCharAndShift(int pos)
        {
            return DeleteCharsAndShift(pos, 1);
        }

        internal bool IgnoreStrictSignChecking { get { return this.ignoreStrictSignChecking; } }


        internal override bool DeleteCharsAndShift(int pos, int count)
        {
            // make sure the position is within the bounds of the list
            if (pos < 0 || pos >= this.DisplayChars.Count)
                return false;

			// The flag is read through IgnoreStrictSignChecking by the display chars while this
			// shift runs, and is reset in finally even if a char assignment throws.
			this.ignoreStrictSignChecking = true;
			try
			{
				// Chars move right to left from pos toward the start, pulling each one from count
				// places to its left, which drains the number toward the right edge.
				for (int chPos = pos; chPos >= 0 ; chPos--)
				{
					DisplayCharBase destChar = this.SafeDisplayCharAt(chPos);
					DisplayCharBase sourceChar = this.SafeDisplayCharAt(chPos - count);
					// even if we don't change something, the char behind it should be
					// taken care of..

					// skip any chars that are not editable
					// EX. if it is a comma
					if (destChar != null && !destChar.IsEditable)
						continue;

					// if the sourceChar is not editable, then at least one more must be tried..
					// this emulates a press backspace, which is delete and shift back, where that
					// shifting will skip over the first non-editable char..
					if (sourceChar != null && !sourceChar.IsEditable)
					{
						// we need to be able to accumulate the value of the comma that is
						// directly infront of the character that is supposed to shift forward, but 
						// isn't editable

						// we've got to skip the non-editable fields
						int backDist = count + 1;
						// find the next editable display char.
						while (sourceChar != null && !sourceChar.IsEditable)
						{
							// Keep stepping left until an editable source char or the start of the
							// section is reached; running off the start fills the slot with a
							// blank.
							sourceChar = this.SafeDisplayCharAt(chPos - backDist);
							backDist++;
						}
					}

					// set the character..
					if (destChar != null)
						destChar.Char = sourceChar != null ? sourceChar.Char : '\0';
				}
			}
			finally
			{
				this.ignoreStrictSignChecking = false;
			}

            return true;
        }

        /// <summary>
        /// a table that is initialized with what a particular location in the text field of length digits 
        /// and value 999999 (-1) or 1 would cause the overall value to be after insertion.
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        private decimal GetIntValueIfInserted(int pos, char c)
        {
            // Builds the digit string as it would look after inserting c at pos, so the result can
            // be checked against MaxValue before anything is changed.
            int count = this.DisplayChars.Count;

            string str = string.Empty;

            // Fill up to the insert spot with the existing text
            int i = 0;
            DisplayCharBase dChar;
            for (; i < count; i++)
            {
                dChar = this.DisplayChars[i];
                if (!(dChar is DigitChar))
                    break;

                // Add the existing character
                if (dChar.Char != '\0')
                    str += dChar.Char;

                // If we reached the stage where we wanted to insert a character...
                if (i == pos && c != '\0')
                    str += c;
            }

            // The loop may have exited early without encountering the target case
            if (i == pos && c != '\0')
                str += c;
			
			// Throws FormatException if the built string is empty or not a number; CanInsertCharAt
			// only calls this for digit chars.
			decimal ret = NumberSection.StringToDecimal(str);

            return ret;
        }

        internal override bool CanInsertCharAt(int pos, char c)
        {
            // for inserting, pos can be one past the end of the list indicating you
            // are appending chars to the end of the list; it has no display char, so it is
            // refused below, as InsertCharAt refuses it


            if (pos < 0 || pos > this.DisplayChars.Count)
                return false;

            DisplayCharBase dChar = this.SafeDisplayCharAt(pos);

            if (c == '\0')
                return false;

            // verify the char matches of the one in the display char already.
            if (dChar == null || !dChar.MatchChar(c))
                return false;

            // A full section refuses every insert, so digits never get pushed out of the left
            // edge.
            if (this.IsInputFull())
                return false;

            // validate that the added character would still be within the user specified MaxVal range.
            if (char.IsDigit(c))
            {
                decimal val = GetIntValueIfInserted(pos, c);
                if (val > this.MaxValue)
                    return false;
            }
            // Insertion is allowed only when the leftmost slot or the target slot is free to
            // absorb the shift.
            if (this.FirstDisplayChar.IsEmpty || dChar.IsEmpty)
            {
                return true;
            }

            // A plain NumberSection may push out a leading zero; derived date and time sections
            // keep it because their padding zeros are meaningful.
            if ('0' == this.FirstDisplayChar.Char && this.GetType() == typeof(NumberSection))
            {
                // A leading zero on a plain NumberSection can be pushed out
                return true;
            }

            return false;
        }


        internal override bool InsertCharAt(int pos, char c)
        {
            // children sections may have a different rule for inserting chars
            // return false here so they don't do this when they don't overwrite InsertCharAt
            // this number section only inserts before any other chars in the section and then
            // shifts the whole input string to the left by one spot.
            // Ex2.
            // >ds<
            // Click in front of the s, and type i
            // >id<

            if (pos < 0 || pos >= this.DisplayChars.Count)
                return false;

            DisplayCharBase dChar = this.SafeDisplayCharAt(pos);

            // Every range and fullness rule lives in CanInsertCharAt; the shift below assumes it
            // already passed.
            if (!this.CanInsertCharAt(pos, c))
                return false;

            // NOTE: Be careful with all these shifitng algorithms... they are very delicate

            // shift characters to the left by 1
            for (int i = 0; i < pos; i++)
            {
                DisplayCharBase destChar = this.SafeDisplayCharAt(i);
                DisplayCharBase sourceChar = this.SafeDisplayCharAt(i + 1);

                // skip any non editable fields...
                if (!destChar.IsEditable)
                    continue;

                // skip right over the comma the destChar gets assigned its
                // value... the comma should only be as far to the left
                // as a non numeric char...
                if (!sourceChar.IsEditable)
                {
                    // Starting two places ahead skips the non-editable char directly after the
                    // destination.
                    int chEnd = 2;
                    // skip over any non editable chars
                    // this skips right over the comma and to the
                    // mask char...
                    while (sourceChar != null && !sourceChar.IsEditable)
                    {
                        sourceChar = this.SafeDisplayCharAt(i + chEnd);
                        chEnd++;
                    }
                }

                // set the character..
                destChar.Char = sourceChar.Char;
            }
            dChar.Char = c;
            return true;
        }

        /// <summary>
        /// Strips out pad and prompt characters from strings (Removes '_' and ' ')
        /// </summary>
        /// <param name="str"></param>
        /// <param name="section"></param>
        /// <returns></returns>
		internal static string StripOutPadPromptCharacters(string str, SectionBase section)
		{
			// Without MaskInfo, a space and an underscore stand in for pad and prompt.
			char pad = section.Sections.MaskInfo != null ? section.Sections.MaskInfo.PadChar : ' ';
			char prompt = section.Sections.MaskInfo != null ? section.Sections.MaskInfo.PromptChar : '_';
			StringBuilder ret = new StringBuilder(str.Length);
			bool foundants = false;
			for (int i=0; i<str.Length; ++i)
			{
				if (str[i] == pad || str[i] == prompt)
					foundants = true;
				else
					ret.Append(str[i]);
			}
			// When nothing was stripped the same string instance is returned.
			if (!foundants)
				return str;
			return ret.ToString();
		}

        /// <summary>
        /// This LENIENT function verifies that the characters in the text are valid for this type of section
        /// and within the bounds of the min/max range that it specifies.  This function can be
        /// call with  a string from anywhere, including the paste from clipboard action, so it
        /// shouldn't be too restrictive.  This function is just for a yes/no answer.
        /// </summary>
        /// <param name="str">The string to validate based on the criteria for this section.</param>
        /// <returns>True if the string is valid for this section, false otherwise.</returns>
        public override bool ValidateString(ref string str)
		{
			// strip out non digits and non-comma chars..
			StringBuilder buf = new StringBuilder(str.Length);
            char commaChar = this.CommaChar;

			// Pad and prompt chars are removed first, then commas, so "1,2_3" is checked as "123".
			str = NumberSection.StripOutPadPromptCharacters(str, this);
			
            for (int i = 0; i < str.Length; i++)
                if (commaChar != str[i])
                    buf.Append(str[i]);

            if (this.IsInt(buf.ToString()))
			{
                // Now verify that the value of this section falls within the range already set up for it...
                try
                {
                    decimal val = NumberSection.StringToDecimal(buf.ToString());
                    // The range uses MinValue and MaxValue, which already include any mask limits.
                    if (val < this.MinValue || val > this.MaxValue)
                        return false;
                }
                catch (Exception)
                {
                    return false;
                }

				return true;
            }

            return false;
        }

        /// <summary>
        /// This function is a LENIENT check to verify if the specified section's text is valid in it.
        /// It only checks that the text of the section is an integer.
        /// This happens after focus on the masked edit control is shifted away from this section.
        /// </summary>
        /// <param name="contentModificationsAllowed"></param>
        /// <returns></returns>
        public override bool ValidateSection(bool contentModificationsAllowed)
        {
            string val = null;

            val = this.GetText(MaskMode.Raw);

			// Only integer form is checked here; range checks are left to derived sections.
			if (this.IsInt(val))
			{
                // by default there isn't any formatting to do for a number section.

                if (contentModificationsAllowed)
                    this.SetText(val);

                return true;
            }

            return false;
        }
        #endregion //Funcs

		#region AbstractSection Implementation

        // -----------------------------------------------------------------------------
        /// <summary>
        /// Default is right to left.
        /// </summary>
        public override Orientation Orientation
		{
			get{ return Orientation.RightToLeft;}
		}
        #endregion //AbstractSection Implementation

        #region Virtual Funcs
        /// <summary>
        /// This function builds up the display chars collection so that this section supports the specified number of digits.
        /// </summary>
        protected virtual void CreateDisplayChars()
		{
			DigitChar lastDigit = null;

			// check for a - sign at the end of the section, if it is present, add an extra digit char to the end of the section to support this
			int totalDigits = this.digits;
			// A sign slot is one extra DigitChar at the left, so a 3-digit signed section has 4
			// chars.
			if (this.signType != SignDisplayType.None)
				totalDigits++;

			for (int i = 0; i < totalDigits; i++)
			{
				// never any prompts for the digits, just write a null if the char isn't set.
				lastDigit = new DigitChar(this);
				this.DisplayChars.Add(lastDigit);
				if (this.commaPositions != null)
				{
                    // If we don't have sign type, start with a comma on the first (which is zero indexed @ numberOfDigits)
					// digit, else we do have a sign char, so start with a comma on the second char (which is numberOfDigits 
					// indexed at numberOfDigits-1)
					if (-1 != Array.IndexOf(this.commaPositions, this.signType != SignDisplayType.None ? i - 1 : i))
					{
						lastDigit.HasComma = true;
					}
				}
	  		}
		}
		#endregion // Virtual Funcs

		#region Clone Routines

		internal override void InternalCopy(SectionBase dest)
		{
			Type myType = this.GetType();
			Type destType = ((object)dest).GetType();

			// Only the same exact type can be copied into, since the fields below are cast and
			// assigned directly.
			if (myType != destType)
				throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_146"), Shared.SR.GetString("LE_ArgumentException_146"));
	
			// be sure and call the base class's implementation first to set the base...
			base.InternalCopy(dest);

			// copy all locally declared member variables ...
			this.digits = this.digits;

			// The comma array is copied, not shared, so changing one section's layout leaves the
			// other alone.
			NumberSection nSection = (NumberSection)dest;
            if (this.commaPositions != null)
            {
                nSection.commaPositions = new int[this.commaPositions.Length];
                this.commaPositions.CopyTo(nSection.commaPositions, 0);
            }
            nSection.maxValue = this.maxValue;
			nSection.minValue = this.minValue;
		}

		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			// The constructor already builds the display chars; InternalCopy then carries over the
			// state and limits.
			NumberSection newSection = new NumberSection(this.digits, this.commaPositions, this.signType);
			InternalCopy(newSection);

			newSection.InitSectionsCollection(sections);
			return newSection;
		}

		#endregion // Clone Routines
	}


    /// <summary>
    /// MonthSection is a NumberSection that is dedicated to entering Months, and therefore, has a range of 1 through 12,
    /// and only supports two digits (ie. one for 10's place and one for the ones place).
    /// </summary>
    public sealed class MonthSection : NumberSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonthSection"/> class.
        /// </summary>
        public MonthSection() : base(2)
        {
			// These setters reject negatives for derived sections, so the limits must be
			// non-negative.
			this.MinValue = 1;
			this.MaxValue = 12;
        }

        #region Inherited Funcs
        /// <summary>
        ///See NumberSection.ValidateString... it handles the compatible one.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public override bool ValidateString(ref string str)
        {
			str = NumberSection.StripOutPadPromptCharacters(str, this);
			
			int month = -1;
            try
            {
                // NumberStyles.None rejects signs, spaces and separators, so only plain digits
                // parse.
                month = int.Parse(str, System.Globalization.NumberStyles.None);
            }
            catch (Exception)
            {
                // If the string didn't contain just digits, bail out
                return false;
            }

			if ( month >= 1 && month <= 12 )
			{
				// The string is normalised to no leading zeros, for example "07" becomes "7";
				// SetText pads it back.
				str = month.ToString();
				return true;
			}
            
			return false;
        }

        /// <summary>
        /// See ValidateSection in NumberSection for details
        /// </summary>
        /// <param name="contentModificationsAllowed"></param>
        /// <returns></returns>
        public override bool ValidateSection(bool contentModificationsAllowed)
        {
            if (!base.ValidateSection(contentModificationsAllowed))
                return false;

            // Now get the integer of this section to see if the month's value is valid
            decimal month;
			// Parsed again because the base check only confirmed the integer form.
			if (!this.ParseToInt( out month ))
				return false;

			if ( month < 1 || month > 12 )
				return false;

			// Already ran through the basic set of checks in NumberSection... 
			// No need to take that performance hit again.

			return true;
        }

        // -----------------------------------------------------------------------------
        /// <summary>
        /// Overrides SetText to pad out the beginning of the string with zeros.
        /// </summary>
        /// <param name="text"></param>
        public override void SetText(string text)
        {
			// Padding to the digit count fills both slots, so "7" is stored as "07" and no slot
			// stays blank.
			base.SetText(text.PadLeft(this.NumberOfDigits, '0'));
		}

        internal override bool CanInsertCharAt(int pos, char c)
        {
            if (!base.CanInsertCharAt(pos, c))
                return false;

            // Validate the char based on context
            // validate the chars..
            // Allow ' ' to be inserted in case the user is entering in
            // a 1 digit month (ie. just type ' ' to move to 1) EX. >12< to
            // ><02
            if (pos == 0)
            {
                // Typing the tens digit with a ones digit of 3 or more already present would give
                // 13 or more, so only 0 is allowed then.
                if (this.DisplayChars[1].Char > '2' && c > '0')
                    return false;
                // With any ones digit present the tens digit can be at most 1.
                if (this.DisplayChars[1].Char != '\0' && c >= '2')
                    return false;
            }
            // At pos 1 the existing ones digit shifts into the tens place, so it may only be 0 or
            // 1, and after a 1 the new digit may be at most 2, keeping 10 to 12.
            if (1 == pos)
            {
                if (this.DisplayChars[1].Char > '1')
                    return false;
                if ('1' == this.DisplayChars[1].Char && c > '2')
                    return false;
            }
            return true;
        }

		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			MonthSection newSection = new MonthSection();
			this.InternalCopy(newSection);

			newSection.InitSectionsCollection(sections);
			return newSection;
		}
		#endregion // Inherited Funcs
    }

	/// <summary>
	/// DaySection is a class to represent a specialized kind of NumberSectionn which only supports 2 digits and 
	/// is strictly limited to a range of 01 through 31
	/// </summary>
	public sealed class DaySection : NumberSection
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="DaySection"/> class.
        /// </summary>
		public DaySection() : base(2)
		{
			this.MinValue = 1;
            this.MaxValue = 31;
		}

		#region Inherited Funcs
		/// <summary>
		/// Validates an input string without changing the state of this section
		/// </summary>
        /// <param name="str">A string search to contain an integer between 1 and 31.</param>
        /// <returns>True if the string parsed into a valid integer between 1 and 31, false otherwise.</returns>
		public override bool ValidateString(ref string str)
		{
			str = NumberSection.StripOutPadPromptCharacters(str, this);

			int day = -1;
			try
			{
				day = int.Parse(str, System.Globalization.NumberStyles.None);
			}
			catch (Exception)
			{
				return false;
			}

			if ( day >= 1 && day <= 31 )
			{
				str = day.ToString();
				return true;
			}
			
			return false;
		}

        /// <summary>
        /// Overrides SetText to pad the string to the extreme left with '0' characters.
        /// </summary>
        /// <param name="text"></param>
        public override void SetText(string text)
		{
			base.SetText(text.PadLeft(this.NumberOfDigits,'0'));
		}

        /// <summary>
        /// Overrides CanInsertCharAt, which has many detailed checks to determine teh validity of inserting a specific char.  
        /// In this case, the DaySection has very few byzantine rules, so this function just calls the base implementation first, and then
        /// does a few of its own special checks based on context.
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="c"></param>
        /// <returns></returns>
		internal override bool CanInsertCharAt(int pos, char c)
		{
			if (!base.CanInsertCharAt(pos,c))
				return false;
			
			// the first digit has some specialized checks so that you can't enter something like
			// 88 incorrectly
			if (pos == 0 && this.DisplayChars[1].Char != '\0')
			{
				// A ones digit of 0 or 1 allows a tens digit up to 3, for example 30 or 31.
				if (this.DisplayChars[1].Char <= '1' && c > '3')
					return false;
				// A ones digit of 2 or more allows a tens digit up to 2, so 32 to 39 cannot be
				// formed.
				if (this.DisplayChars[1].Char > '1' && c > '2')
					return false;
			}
			// the second digit has some particular constraints
			// based on whats its value in the display chars will already be...
			if (1 == pos)
			{
				// At pos 1 the existing ones digit becomes the tens digit, so it must be 3 or
				// less, and a 3 allows only 0 or 1 after it.
				if (this.DisplayChars[1].Char > '3')
					return false;
				if (this.DisplayChars[1].Char > '2' && c > '1')
					return false;
			}

            return true;
		}

        /// <summary>
        /// Overrides ValidateSection... see NumberSection's implementation, then populates with day specific validation
        /// </summary>
        /// <param name="contentModificationsAllowed"></param>
        /// <returns></returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			if (!base.ValidateSection(contentModificationsAllowed))
				return false;
			
			decimal day;
			if ( !this.ParseToInt( out day ) )
				return false;

            // Do some days specific validation on top of the NumberSection validation
			if ( day < 1 || day > 31 )
				return false;

			return true;
		}

		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			DaySection newSection = new DaySection();
			this.InternalCopy(newSection);

			newSection.InitSectionsCollection(sections);
			return newSection;
		}
		#endregion // Inherited Funcs
	}

	
	/// <summary>
	/// A NumberSection that is privy to some special formatting rules required for handling the display of a year member of a date.
	/// </summary>
	public sealed class YearSection : NumberSection
	{
		#region Private Vars
		private bool isFourDigits = true;
		#endregion // Private Vars

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="YearSection"/> class.
		/// </summary>
		/// <param name="isFourDigits">Indicates whether the Year Section should have support for 2 or 4 digits.</param>
		public YearSection(bool isFourDigits) : base(isFourDigits ? 4 : 2)
		{
			this.isFourDigits = isFourDigits;
			// Limits 0 to 9999 fit four digits; a two-digit section is still capped at 99 by its
			// own maxValue.
			this.MinValue = 0;
			this.MaxValue = 9999;
		}
		#endregion // Constructors

        /// <summary>
        /// Converts the section's current value to its intended interpretation.  This affects mostly the two digit year, which 
        /// converts into 1900's years or 2000's years based on a switch over value.
        /// </summary>
        /// <returns></returns>
		internal int GetYear()
		{
			// Throws when the section text is not an integer; callers such as ValidateSection
			// catch that.
			int n = this.ToInt();
            if (this.isFourDigits)
            {
                // Test for just the first 2 chars of the 4 digits being empty.  If they are... we
                // are really dealing with a 2 digit year section basically.
                if (this.DisplayChars[0].Char == '\0' && this.DisplayChars[1].Char == '\0')
                    n = EditorWithMask.ConvertToFourYear(n);
            }
            else
				n = EditorWithMask.ConvertToFourYear( n );
			return n;
		}

		#region Inherited Funcs

        /// <summary>
        /// Overrides ValidateSection to further process the year to make it fit within the year heuristics.  This includes transforming
        /// a two digit year into a four digit year.
        /// Ex. 89 maps to 1989
        /// </summary>
        /// <param name="contentModificationsAllowed"></param>
        /// <returns></returns>
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			// we don't let base.ValidateSection modify the content... because we need to do some
            // year logic to transform 01 to 1901 and 50 to 2050.
			if (!base.ValidateSection(false))
				return false;

            // Since the base implementation doesn't return an updated string (just calls GetText and SetText directly)
            // we need to set the text to the return we get back from the section.
			if (contentModificationsAllowed)
			{
				try
				{
                    // Only four-digit sections are rewritten; a two-digit section keeps its typed
                    // digits.
                    if (this.isFourDigits)
                    {
                        int year = this.GetYear();
                        this.SetText(PadNumber(year, 4));
                    }
				}
				catch (Exception)
				{
				}
			}
            return true;
		}


        /// <summary>
        /// Overrides Spin to increment or decrement the year.  The only reason for override this function, despite a very 
        /// similar base implementation, is the special behavior where a blank value gets the value of DateTime.Now.Year
        /// as a starting point.
        /// </summary>
        /// <param name="up"></param>
        /// <param name="setLimit"></param>
        /// <returns></returns>
        internal override bool Spin(bool up, bool setLimit)
		{
			string val = this.GetText(MaskMode.Raw);

			// when the box is all blanks, set it to the current year...
			// weird i know... next time you just spin it...
			if (val == null || val.Length == 0 || !this.IsInt(val))
			{
				try
				{
					this.SetText(System.DateTime.Now.Year.ToString());
					return true;
				}
				catch (Exception)
				{
				}
			}

			// otherwise call the base class's handling of the spin.
			return base.Spin(up,setLimit);
		}

        /// <summary>
        /// Overrides SetText to pad the text from the left with zeros.
        /// </summary>
        /// <param name="text"></param>
		public override void SetText(string text)
		{
			// Padding keeps the year right-aligned, for example "5" in four digits becomes "0005".
			base.SetText(text.PadLeft(this.NumberOfDigits, '0'));
		}

		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			YearSection newSection = new YearSection(this.isFourDigits);
			this.InternalCopy(newSection);

			newSection.InitSectionsCollection(sections);
			return newSection;
		}

		#endregion // Inherited Funcs
	}

    /// <summary>
    /// Exposes a time section that is specialized for editing hours.  That means its minimum and maximum values are
    /// 0 and 23, respectively, and only two digits are exposed.
    /// </summary>
    public sealed class HourSection : NumberSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HourSection"/> class.
        /// </summary>
        public HourSection()
            : base(2)
        {
            this.MinValue = 0;
            this.MaxValue = 23;
        }

        /// <summary>
        /// Determines if a given input string is valid for placement in this section.  This function only handles integer
        /// checks... it doesn't assume the section is empty and it doesn't actually set its own text.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public override bool ValidateString(ref string str)
        {
            str = NumberSection.StripOutPadPromptCharacters(str, this);

            int hour = -1;
            try
            {
                hour = int.Parse(str, System.Globalization.NumberStyles.None);
            }
            catch (Exception)
            {
                return false;
            }

            // Uses MinValue and MaxValue, so mask limits also narrow the accepted hours.
            if (hour >= this.MinValue && hour <= this.MaxValue)
            {
                // The result is normalised without leading zeros; SetText pads it back.
                str = hour.ToString();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the text of the section (pads left with zeros)
        /// </summary>
        /// <param name="text"></param>
        public override void SetText(string text)
        {
            base.SetText(text.PadLeft(this.NumberOfDigits, '0'));
        }

        /// <summary>
        /// Validates the section's value against the hour range of this section.
        /// </summary>
        /// <param name="contentModificationsAllowed"></param>
        /// <returns></returns>
        public override bool ValidateSection(bool contentModificationsAllowed)
        {
            // decided that since the base class ValidateSection() doesn't return a new string, no
            // reason to check for content modifications being allowed...
            if (!base.ValidateSection(contentModificationsAllowed))
                return false;

            // Make sure we convert this to an int and do some date specific validation...
            decimal hour;
            if (!this.ParseToInt(out hour))
                return false;

            if (hour < this.MinValue || hour > this.MaxValue)
                return false;

            return true;
        }

        /// <summary>
        /// Overrides CanInsertCharAt to do context sensitive validation on hours.  This is necessary to prevent a character that
        /// makes the section a two digit integer out of range from being typed.  For example, if a time spans from 3pm to 4pm, then
        /// an input arrangement of 39 is illegal.
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        internal override bool CanInsertCharAt(int pos, char c)
        {
            if (!base.CanInsertCharAt(pos, c))
                return false;

            // special verification... If hourfield is using military time, then handle differently than AM/PM
            if (this.MaxValue > 12)
            {
                // validate the chars..
                // Allow ' ' to be inserted in case the user is entering in
                // a 1 digit hour (ie. just type ' ' to move to 1) EX. >23< to
                // ><13
                if (pos == 0)
                {
                    // With a ones digit above 3 the tens digit can be at most 1, so 24 to 29
                    // cannot be formed.
                    if (this.DisplayChars[1].Char > '3' && c > '1')
                        return false;
                    // With any ones digit present the tens digit can be at most 2.
                    if (this.DisplayChars[1].Char != '\0' && c > '2')
                        return false;
                }
                if (1 == pos)
                {
                    // At pos 1 the existing digit becomes the tens digit, so it must be 2 or less,
                    // and a 2 allows at most 3 after it.
                    if (this.DisplayChars[1].Char > '2')
                        return false;
                    if ('2' == this.DisplayChars[1].Char && c > '3')
                        return false;
                }
            }
            else
            {
                // validate the chars..
                // Allow ' ' to be inserted in case the user is entering in
                // a 1 digit hour (ie. just type ' ' to move to 1) EX. >12< to
                // ><02
                if (pos == 0)
                {
                    // With a ones digit above 2 only 0 may be typed as the tens digit, so 13 to 19
                    // cannot be formed.
                    if (this.DisplayChars[1].Char > '2' && c > '0')
                        return false;
                    if (this.DisplayChars[1].Char != '\0' && c > '1')
                        return false;
                }
                if (1 == pos)
                {
                    // At pos 1 the existing digit becomes the tens digit, so it must be 0 or 1,
                    // and a 1 allows at most 2 after it.
                    if (this.DisplayChars[1].Char > '1')
                        return false;
                    if ('1' == this.DisplayChars[1].Char && c > '2')
                        return false;
                }
            }

            return true;
        }

        internal override SectionBase InternalClone(SectionsCollection sections)
        {
            HourSection newSection = new HourSection();
            this.InternalCopy(newSection);

            newSection.InitSectionsCollection(sections);
            return newSection;
        }
    }

	/// <summary>
	/// A DisplayesCharsEditSection that supports specializing an AMPM section -- swapping them out with whatever else is sensible, such as international space or a date
	/// prompt thing.
	/// </summary>
	public sealed class AMPMSection : DisplayCharsEditSection
	{		
		#region Private Vars
		
		private string amValue = null;
		private string pmValue = null;
		
		#endregion // Private Vars

		#region Constructors

		internal AMPMSection(string amValue, string pmValue)
		{
			// Both strings are required because the display char count and every match read their
			// lengths.
			if (amValue == null)
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_85"), Shared.SR.GetString("LE_ArgumentNullException_86"));
			
			if (pmValue == null)
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_87"), Shared.SR.GetString("LE_ArgumentNullException_88"));

			this.amValue = amValue;
			this.pmValue = pmValue;

			this.CreateDisplayChars();
		}

        /// <summary>
        /// One char of the AM/PM text; it accepts a char only when it fits either designator at its
        /// index.
        /// </summary>
        private sealed class CustomDisplayChar : DisplayCharBase
        {
            private char inputChar = '\0';
            internal CustomDisplayChar(AMPMSection section)
                : base(section)
            {
                if (section == null)
                    throw new System.ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_90"), Shared.SR.GetString("LE_ArgumentNullException_89"));

                this.IncludeMethod = DisplayCharIncludeMethod.Always;
            }

            public override bool IsEditable
            {
                get { return true; }
            }

            public override bool MatchChar(char c)
            {
                // Normalize to casing of 'a' (as defined in the current culture)
                this.Filter(c);

                AMPMSection section = (AMPMSection)this.Section;
                DisplayCharsCollection chars = section.DisplayChars;

                // Get the index of this display char within the section
                int ndx = this.Index;

                // Now, find out if the char matches either the am or pm strings (adjusting for casing)
                bool matched = false;
                bool ampm_matching = false;

                // See if characters match for AM or PM (Always match the first character)
                char displayChar = char.ToLower(c, System.Globalization.CultureInfo.CurrentCulture);
                // Matching is case-insensitive in the current culture; an index past a
                // designator's length cannot match it.
                if (section.amValue.Length > ndx &&
                    displayChar == char.ToLower(section.amValue[ndx], System.Globalization.CultureInfo.CurrentCulture))
                    matched = true;
                if (section.pmValue.Length > ndx &&
                    displayChar == char.ToLower(section.pmValue[ndx], System.Globalization.CultureInfo.CurrentCulture))
                    ampm_matching = true;

                // The char must fit at least one designator at this index.
                if (!matched && !ampm_matching)
                    return false;

                // If we're at the first character we can't check the preceeding characters, so return true
                if (ndx == 0)
                    return true;

                // Now see if the strings would match at minimum of one character (0..n-1 matched and n unmatched)
                if (matched &&
                    this.PrevDisplayChar.MatchChar(section.amValue[ndx - 1]))
                    return true;
                else if (ampm_matching &&
                    this.PrevDisplayChar.MatchChar(section.pmValue[ndx - 1]))
                    return true;
                else
                    return false;
            }

            public override char Char
            {
                get
                {
                    // Just according to the spec... if the section is empty, then don't return the char
                    if (!this.MatchChar(this.inputChar))
                        return '\0';

                    return this.inputChar;
                }
                set
                {
                    // Filter the char in accordance with the mask chars and the CharValidForMask
                    char toSet = value;
                    // Null is always stored as null, which is how the section is blanked.
                    bool validForMask = ( toSet != '\0' && this.MatchChar(toSet) );
                    // Validation takes precedence over filtering, but filtering takes precendence over just not
                    // allowing the displaychar to be empty.
                    if (!validForMask)
                        toSet = '\0';

                    // Allow null chars into the section... they are how you blank out a section.
                    if (toSet != '\0')
                        toSet = this.Filter(toSet);

                    // The filtered value is stored, so casing follows the display char's filter
                    // rather than the typed char.
                    if (toSet != this.inputChar)
                        this.inputChar = toSet;
                }
            }

            internal override void InternalCopy(DisplayCharBase dest)
            {
                base.InternalCopy(dest);

                CustomDisplayChar destChar = (CustomDisplayChar)dest;

                // Only inputChar is copied here; the base copies the rest of the display char
                // state.
                destChar.inputChar = this.inputChar;
            }

            internal override DisplayCharBase InternalClone(SectionBase section)
            {
                CustomDisplayChar clone = new CustomDisplayChar((AMPMSection)section);
                this.InternalCopy(clone);
                return clone;
            }
        }
		#endregion // Constructors

		#region General Props

		internal string AMValue	{get{return this.amValue;}}
		
		internal string PMValue	{get{return this.pmValue;}}

		#endregion // General Props

		#region Funcs	
		internal override bool SupportsSpinning
		{
			get{ return true;}
		}

		internal override bool CanSpin(bool up)
		{
			// we can always spin... it just toggles...
			return true;
		}

		internal override bool Spin(bool up, bool setLimit)
		{
			// Both directions toggle the same way, and setLimit is ignored.
			this.ToggleAMPM();
			return true;
		}

		internal void ToggleAMPM()
		{
			string str = this.GetText(MaskMode.Raw);
			// Comparison ignores case in the current culture; any text that is neither designator
			// becomes the AM value.
			if (0 == string.Compare(str, this.amValue, true, CultureInfo.CurrentCulture))
				this.SetText(this.pmValue);
			else if (0 == string.Compare(str, this.pmValue, true, CultureInfo.CurrentCulture))
				this.SetText(this.amValue);
			else
				this.SetText(this.amValue);
		}

        internal override bool IsInputFull()
        {
            string str = this.GetText(MaskMode.Raw);
            // Full only when the whole text equals one designator, ignoring case.
            if (0 == string.Compare(this.amValue, str, true, CultureInfo.CurrentCulture)||
                0 == string.Compare(this.pmValue, str, true, CultureInfo.CurrentCulture))
                return true;

            return false;
        }
		
		private void CreateDisplayChars()
		{
            // Sized to the longer designator so both fit; the shorter one leaves trailing chars
            // empty.
            int length = Math.Max(amValue.Length, pmValue.Length);

            // Create DisplayChars for each character
            for (int i = 0; i < length; i++)
                DisplayChars.Add(new AMPMSection.CustomDisplayChar(this));
		}
		#endregion // Funcs

		#region Clone Funcs
		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			AMPMSection newSection = new AMPMSection(this.amValue,this.pmValue);
			this.InternalCopy(newSection);

			newSection.InitSectionsCollection(sections);
			return newSection;
		}
		#endregion // Clone Funcs
	}

    /// <summary>
    /// Exposes a masked edit's time section that is specialized to handling minutes.  That means its maximum and 
    /// minimum values are 0 and 59, respectively, and only two digits are exposed.
    /// </summary>
    public sealed class MinuteSection : NumberSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinuteSection"/> class.
        /// </summary>
        public MinuteSection()
            : base(2)
        {
            this.MinValue = 0;
            this.MaxValue = 59;
        }

        /// <summary>
        /// Test whether a string is a valid set of digits within the legal range of 0 through 59.
        /// </summary>
        /// <param name="str">The string to validate as a number.</param>
        /// <returns>True if the input string was an integer string between 0 and 59, false otherwise.</returns>
        public override bool ValidateString(ref string str)
        {
            str = NumberSection.StripOutPadPromptCharacters(str, this);

            int min = -1;
            try
            {
                min = int.Parse(str, System.Globalization.NumberStyles.None);
            }
            catch (Exception)
            {
                return false;
            }

            // Normalised without leading zeros; SetText pads it back to two digits.
            if (min >= 0 && min <= 59)
            {
                str = min.ToString();
                return true;
            }

            return false;
        }

        /// <summary>
        /// See base class implementation... this function just validate the section value against the minute specific range of 0 through 59.
        /// </summary>
        /// <param name="contentModificationsAllowed"></param>
        /// <returns></returns>
        public override bool ValidateSection(bool contentModificationsAllowed)
        {
            // Base class ValidateSection doesn't return a new string... so we don't care about content modifications being allowed...
            if (!base.ValidateSection(contentModificationsAllowed))
                return false;

            // Make sure we convert this to an int and do some date specific validation...
            decimal minute;
            if (!this.ParseToInt(out minute))
                return false;

            // Checks the fixed 0 to 59 range rather than MinValue and MaxValue, so mask limits do
            // not apply here.
            if (minute < 0 || minute >= 60)
                return false;

            return true;
        }

        /// <summary>
        /// This function overrides the base implementation of SetText, but ends up just padding the text of the passed in string
        /// and then passing it to the base class implementation.  The effect is to right-align the digits as that is the behavior we
        /// want for minutes.  Also, if there are not enough digits in the digit fields, the miniute string will then get lopped off at
        /// the front to leave only the ones digits of the minutes.
        /// </summary>
        /// <param name="text"></param>
        public override void SetText(string text)
        {
            // A value longer than the digit count keeps only its rightmost digits, since the base
            // fills from the right and drops the rest.
            base.SetText(text.PadLeft(this.NumberOfDigits, '0'));
        }

        internal override SectionBase InternalClone(SectionsCollection sections)
        {
            MinuteSection newSection = new MinuteSection();
            this.InternalCopy(newSection);

            newSection.InitSectionsCollection(sections);
            return newSection;
        }
    }
}
