namespace DynoScanCommon
{
	/// <summary>
	/// Summary description for SupportedFormulas.
	/// </summary>
	public class SupportedFormulas
	{
		/// <summary>
		/// Shared static instance; any change to its collection is seen by every user.
		/// </summary>
		public static SupportedFormulas LiveDataFile = new SupportedFormulas();
		private FormulaCollection formulas;

		public SupportedFormulas()
		{
			formulas = new FormulaCollection();
		}

		public  FormulaCollection FormulaCollection
		{
			get
			{
				return formulas;
			}
			// Replaces the collection; references taken earlier keep pointing at the old one.
			set
			{
				formulas = value;
			}
		}
	} // end of class SupportedFormulas
} // end of namespace DynoScanCommon
