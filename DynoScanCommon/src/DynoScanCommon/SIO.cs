namespace DynoScanCommon
{
	/// <summary>
	/// The link to the OBD adapter: one instance, and the vehicle protocol the detection found
	/// on it (NONE until then). The vehicle-communication engine adds the rest in its own part.
	/// </summary>
	public partial class SIO
	{
		static SIO instance = new SIO();
		InterfaceType currentInterface = InterfaceType.NONE;

		public static SIO Instance()
		{
			return instance;
		}

		public InterfaceType CurrentInterface
		{
			get { return currentInterface; }
			set { currentInterface = value; }
		}
	}
}
