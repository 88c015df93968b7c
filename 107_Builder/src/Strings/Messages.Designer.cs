namespace Builder.Strings {
    /// <summary>A strongly-typed resource class, for looking up localized strings, etc.</summary>
    internal class Messages {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Builder.Strings.Messages", typeof(Messages).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some values do not fit the type of their column (marked red); the library is not saved.
        /// </summary>
        internal static string CLE_IncorrectData {
            get { return ResourceManager.GetString("CLE_IncorrectData", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save the changes of {0}?.
        /// </summary>
        internal static string CLE_New {
            get { return ResourceManager.GetString("CLE_New", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom library editor.
        /// </summary>
        internal static string CustomLibraryEditor {
            get { return ResourceManager.GetString("CustomLibraryEditor", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No valid licence of Design Forms Builder was found.
        /// </summary>
        internal static string LicenceError {
            get { return ResourceManager.GetString("LicenceError", resourceCulture); }
        }
    }
}
