// The product-key algorithm is not known: every ValidateProductKey* check below
// refuses every key.
namespace DynoScanCommon
{
	/// <summary>
	/// Product-key checks of the base key (Win) and the enhanced per-make keys; without the key
	/// algorithm each refuses the key and leaves the versions untouched.
	/// </summary>
	public partial class LorraliaLicense
	{
		public bool ValidateProductKeyWin(string productKey, ref ushort minorVersion, ref ushort majorVersion)
		{
			return false;
		}

		public bool ValidateProductKeyToyota(string productKey, string customId, ref ushort minorVersion, ref ushort majorVersion)
		{
			return false;
		}

		public bool ValidateProductKeyGm(string productKey, string customId, ref ushort minorVersion, ref ushort majorVersion)
		{
			return false;
		}

		public bool ValidateProductKeyNissan(string productKey, string customId, ref ushort minorVersion, ref ushort majorVersion)
		{
			return false;
		}

		public bool ValidateProductKeyHonda(string productKey, string customId, ref ushort minorVersion, ref ushort majorVersion)
		{
			return false;
		}

		public bool ValidateProductKeyFord(string productKey, string customId, ref ushort minorVersion, ref ushort majorVersion)
		{
			return false;
		}

		public bool ValidateProductKeyMazda(string productKey, string customId, ref ushort minorVersion, ref ushort majorVersion)
		{
			return false;
		}
	}
}
