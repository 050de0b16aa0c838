using System;
using System.ComponentModel;
using Microsoft.Win32;
using DynoScan;

namespace RegLicense
{
	/// <summary>
	/// Licence provider for types registered through ProductKey: the type's key is the registry
	/// value named after its GUID under the product keys location, and it is valid when the
	/// licence check accepts it.
	/// </summary>
	public class RegistryLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			string productKey = ProductRegistrationKeys.GetProductKey(type.GUID.ToString());

			ushort minorVersion = 0, majorVersion = 0;
			DynoScanCommon.LorraliaLicense license = new DynoScanCommon.LorraliaLicense();
			if (productKey != null && productKey.Length == 20 &&
				license.ValidateProductKeyWin(productKey, ref minorVersion, ref majorVersion))
			{
				return new RegistryLicense(productKey);
			}

			if (allowExceptions)
			{
				throw new LicenseException(type, instance,
					DynoScanStrings.Strings.GetString("IDS_PRODUCT_KEY_ERROR_MESSAGE"));
			}
			return null;
		}

		/// <summary>
		/// A licence granted from a stored key.
		/// </summary>
		private class RegistryLicense : License
		{
			private string licenseKey;

			public RegistryLicense(string licenseKey)
			{
				this.licenseKey = licenseKey;
			}

			public override string LicenseKey
			{
				get { return licenseKey; }
			}

			public override void Dispose()
			{
			}
		}
	}
}
