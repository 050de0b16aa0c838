using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Infragistics.UltraChart.Resources {

	internal sealed class SR {

		private ResourceManager resources = null;

        /// <summary>
        /// Strings and bitmaps come from the Strings resource of this assembly.
        /// </summary>
        private SR () { // private to disallow instantiation outside, only accessible through helpers as defined below
			String resourceLocation = "Infragistics.UltraChart.Resources.Strings";
			resources = new ResourceManager(resourceLocation, this.GetType().Assembly);
        }

        private static SR loader = null;
        /// <summary>
        /// Double-checked locking creates the single loader once on first use; the field is not
        /// volatile.
        /// </summary>
        private static SR GetLoader() {
            if (loader == null ) {
                lock ( typeof(SR) ) {
                    if (loader == null ) {
                        loader = new SR();
                    }
                }
            }

            return loader;
        }


        public static string GetString(string name) {
			return GetString(null, name);
        }

        public static string GetString(string name, params object[] args) {
			return GetString(null, name, args);
        }

        public static string GetString(CultureInfo culture, string name) {
            return GetString(culture, name, (object[]) null);
        }

        /// <summary>
        /// A null culture makes the ResourceManager use the current UI culture.
        /// </summary>
        public static string GetString(CultureInfo culture, string name, params object[] args) {
            SR sys = GetLoader();
            if (sys == null) {
                return null;
            }

            // A missing name gives null; String.Format then throws when args are given.
            string res = sys.resources.GetString(name, culture);
            if (args != null && args.Length > 0) {
                return String.Format (res, args);
            } else {
                return res;
            }
        }

		public static Bitmap GetBitmap(string name)
		{
			SR sys = GetLoader();
			if (sys == null) 
			{
				return null;
			}

			// The cast throws if the named resource exists but is not a Bitmap, and a missing name
			// gives null.
			Bitmap retVal = (Bitmap)sys.resources.GetObject(name);

			return retVal;
		}

		
    }

	//
	// ******** Localization-related attributes ********
	//
	// By default an attribute in System.ComponentModel will get its text from the resource
	// manager for the assembly of the component being bound against (eg, our controls).  
	// These subtypes delay load this resource, and look up in the correct one in a dynamically
	// loaded "ResourceManager".
		
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute {
		public LocalizedCategoryAttribute(string category)
			: base(category) {
		}
		/// <summary>
		/// The category text passed to the constructor is used as the resource key.
		/// </summary>
		protected override string GetLocalizedString(string value) {
			return SR.GetString(value);
		}
	}

    [System.AttributeUsage(System.AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute {
        private bool loaded = false;
		public LocalizedDescriptionAttribute(string description)
			: base(description) {
        }
        /// <summary>
        /// The resource key passed to the constructor is swapped for its localized text on first
        /// read; a missing key leaves the description null.
        /// </summary>
        public override string Description {
            get {
                if (!loaded) {
                    loaded = true;
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
	}
}
