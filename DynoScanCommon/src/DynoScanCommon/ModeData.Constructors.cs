namespace DynoScanCommon
{
	/// <summary>The mode 05, 06, 08 and 09 records come with their parts allocated, ready for the
	/// parser to fill.</summary>
	public partial class Mode5Data
	{
		/// <summary>
		/// Array sizes are fixed here: 4-byte supported masks, 4 binary bytes for mode 5, and 5
		/// data bytes for mode 8. Filling code must stay within them.
		/// </summary>
		public Mode5Data()
		{
			binary = new byte[4];
			data = new Data();
			data.supported = new byte[4];
			data.testResult = new Data.TestResult();
		}
	}

	public partial class Mode6Data
	{
		public Mode6Data()
		{
			data = new Data();
			data.supported = new byte[4];
			data.testResult = new Data.TestResult();
			data.testResult.english = new Data.TestResult.English();
			data.testResult.metric = new Data.TestResult.Metric();
		}
	}

	public partial class Mode8Data
	{
		public Mode8Data()
		{
			data = new Data();
			data.supported = new byte[4];
			data.dataBytes = new byte[5];
		}
	}

	public partial class Mode9Data
	{
		public Mode9Data()
		{
			data = new Data();
			data.supported = new byte[4];
			data.info = new Data.Info();
		}
	}
}
