using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Represents a parsed Input Mask
    /// </summary>
    public class ParsedMask
    {
		
		#region Members

        private string mask = null;
        private IFormatProvider formatProvider = null;
		
		#endregion //Members	
    
		#region CTor

        /// <summary>
        /// Creates a new instance of a ParsedMask object.
        /// </summary>
        /// <param name="mask">Input mask to use for parsing</param>
        public ParsedMask(string mask)
        {
            this.mask = mask;
        }

        /// <summary>
        /// Creates a new instance of a ParsedMask object.
        /// </summary>
        /// <param name="mask">Input mask to use for parsing</param>
        /// <param name="formatProvider">IFormatProvider for culture specific information</param>
        public ParsedMask(string mask, IFormatProvider formatProvider)
        {
            this.mask = mask;
            this.formatProvider = formatProvider;
        }
		#endregion //CTor
		
		#region Public Properties

        /// <summary>
        /// The mask with which the ParsedMask instance was created
        /// </summary>
        public string Mask 
        { 
            get { return this.mask; } 
        }
		
		#endregion //Public Properties

		#region Public Methods
		
		/// <summary>
		/// Parses the input string specified with the options specified.
		/// </summary>
		/// <param name="str">Input string to parse</param>
		/// <param name="maskMode">Determines the display behavior of the string.</param>
		/// <param name="promptChar">The prompt character to use in the return string</param>
		/// <param name="padChar">The character to use when padding characters not specified in the string.</param>
		/// <returns>Parsed and formatted string based on the mask and display information specified</returns>
        public string ApplyMask(string str, MaskMode maskMode, char promptChar, char padChar)
        {
            // Same as the overload below, with the match count discarded.
            return ApplyMask(str, maskMode, promptChar, padChar, out int i);
        }
		
		/// <summary>
		/// Parses the input string specified with the options specified.
		/// </summary>
		/// <param name="str">Input string to parse</param>
		/// <param name="maskMode">Determines the display behavior of the string.</param>
		/// <param name="promptChar">The prompt character to use in the return string</param>
		/// <param name="padChar">The character to use when padding characters not specified in the string.</param>
		/// <param name="numberOfCharsMatched">Contains the number of required and optional characters matched in the source input mask.</param>
		/// <returns>Parsed and formatted string based on the mask and display information specified</returns>
        public string ApplyMask(string str, MaskMode maskMode, char promptChar, char padChar, out int numberOfCharsMatched)
        {
            // A new MaskInfo is built on every call. Parsed sections still come from the parse
            // cache of the new EditorWithMask, keyed by mask and format provider.
            MaskInfo maskInfo =
                new MaskInfo(new EditorWithMask(), new MaskEmbeddableOwner(this.mask, this.formatProvider), null);

            // The input is loaded into the sections first, and the text is then built in the
            // requested mode. numberOfCharsMatched is whatever SetText returns.
            numberOfCharsMatched = EditorWithMask.SetText(maskInfo.Sections, str, promptChar, padChar);
            return EditorWithMask.GetText(maskInfo.Sections, maskMode, promptChar, padChar);
        }

		#endregion // Public Methods	

	}
}
