// Stand-in for Infragistics.Shared's string loader (SR) and its localized attributes: texts come from Strings.resx.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>Localized texts by key; null for a key the table lacks.</summary>
	public static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.Shared.Strings", typeof(SR).Assembly);

		public static string GetString(string name)
		{
			return resources.GetString(name, CultureInfo.CurrentUICulture);
		}

		/// <summary>The text for name with args put in its {0}, {1}... places.</summary>
		public static string GetString(string name, params object[] args)
		{
			string text = GetString(name);
			return text == null || args == null || args.Length == 0 ? text : string.Format(text, args);
		}
	}

	/// <summary>A property-grid category named by a key of SR.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category) { }

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	/// <summary>A description named by a key of SR; the key itself when the table lacks it.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute(string description) : base(description) { }

		public override string Description
		{
			get
			{
				if (!loaded)
				{
					loaded = true;
					DescriptionValue = SR.GetString(base.Description) ?? base.Description;
				}
				return base.Description;
			}
		}
	}
}
