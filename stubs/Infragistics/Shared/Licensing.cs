// Stand-in for Infragistics.Shared's component licensing (UltraLicenseProvider, UltraLicense, UltraLicenseAttribute,
// IUltraLicensedComponent) and the AssemblyRef constants the pieces' assembly attributes read. The library's licensing
// is not here, so this provider always refuses: no component is ever granted a licence.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>Names the product a licensed component belongs to.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class UltraLicenseAttribute : Attribute
	{
		public UltraLicenseAttribute(string productName)
		{
		}
	}

	/// <summary>The licence a component was granted.</summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>A component that keeps the licence it was granted.</summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>Refuses every licence.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance);
			return null;
		}
	}

	/// <summary>Version and title constants used in the pieces' assembly attributes.</summary>
	public static class AssemblyRef
	{
		public const string WinEditors = "0";
		public const string KeyPath = "";
		public const string WinEditorsAssemblyTitle = "UltraWinEditors";
		public const string WinEditorsAssemblyDescription = "Numeric editor control";
		public const string WinEditorsAssemblyCompany = "";
		public const string WinEditorsAssemblyProduct = "UltraWinEditors";
		public const string WinEditorsCopyright = "";
		public const string WinEditorsTrademark = "";
	}
}
