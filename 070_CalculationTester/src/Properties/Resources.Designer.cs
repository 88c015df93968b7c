namespace CalculationTester.Properties {
    /// <summary>A strongly-typed resource class, for looking up localized strings, etc.</summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("CalculationTester.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Add", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BitmapComparer {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BitmapComparer", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteHS {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DeleteHS", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FormRunHS {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FormRunHS", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewCardHS {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NewCardHS", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ShowAllCommentsHS {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShowAllCommentsHS", resourceCulture))); }
        }
    }
}
