// Stand-in for Infragistics.Shared's component licensing (UltraLicenseProvider, UltraLicense, UltraLicenseAttribute,
// IUltraLicensedComponent) and the AssemblyRef constants the pieces' assembly attributes read.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>Names the product a licensed component belongs to.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class UltraLicenseAttribute : Attribute
	{
		private readonly string productName;

		public UltraLicenseAttribute(string productName)
		{
			this.productName = productName;
		}

		public string ProductName { get { return productName; } }
	}

	/// <summary>The licence a component was granted.</summary>
	public class UltraLicense : License
	{
		private readonly Type componentType;
		private readonly string productName;

		public UltraLicense(Type componentType, string productName)
		{
			this.componentType = componentType;
			this.productName = productName;
		}

		public Type ComponentType { get { return componentType; } }
		public string ProductName { get { return productName; } }
		public override string LicenseKey { get { return productName; } }
		public override void Dispose() { }
	}

	/// <summary>A component that keeps the licence it was granted.</summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>
	/// Grants a run-time licence to a component class that names its product with UltraLicenseAttribute;
	/// a class without one gets none.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			UltraLicenseAttribute attr = (UltraLicenseAttribute)Attribute.GetCustomAttribute(type, typeof(UltraLicenseAttribute));
			if (attr != null && !string.IsNullOrEmpty(attr.ProductName))
				return new UltraLicense(type, attr.ProductName);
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
