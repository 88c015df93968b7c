namespace XEP_SectionCheckServices.ResTrans
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    public class Language
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Language()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("XEP_SectionCheckServices.ResTrans.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string BEAM_DIR_NO_EXISTS
        {
            get
            {
                return ResourceManager.GetString("BEAM_DIR_NO_EXISTS", resourceCulture);
            }
        }

        public static string EMD_DIR_NO_EXISTS
        {
            get
            {
                return ResourceManager.GetString("EMD_DIR_NO_EXISTS", resourceCulture);
            }
        }

        public static string INVALID_ARGUMENT_NULL
        {
            get
            {
                return ResourceManager.GetString("INVALID_ARGUMENT_NULL", resourceCulture);
            }
        }

        public static string INVALID_DOCUMENT_CREATION
        {
            get
            {
                return ResourceManager.GetString("INVALID_DOCUMENT_CREATION", resourceCulture);
            }
        }

        public static string INVALID_DOCUMENT_PICTURES_CREATION
        {
            get
            {
                return ResourceManager.GetString("INVALID_DOCUMENT_PICTURES_CREATION", resourceCulture);
            }
        }

        public static string XML_DOES_NOT_CONTAIN_ELEM_FOR_READ
        {
            get
            {
                return ResourceManager.GetString("XML_DOES_NOT_CONTAIN_ELEM_FOR_READ", resourceCulture);
            }
        }
    }
}
