namespace Builder.Properties {
    /// <summary>A strongly-typed resource class, for looking up localized strings, etc.</summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Builder.Properties.Resources", typeof(Resources).Assembly);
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
        internal static System.Drawing.Bitmap AddTable {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AddTable", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Delete {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Delete", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewDocumentHS {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NewDocumentHS", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Open {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Open", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OptionsHS {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OptionsHS", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Save {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Save", resourceCulture))); }
        }
    }
}
