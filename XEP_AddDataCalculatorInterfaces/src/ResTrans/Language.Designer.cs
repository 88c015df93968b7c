namespace XEP_AddDataCalculatorInterfaces.ResTrans {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Language {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Language() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("XEP_AddDataCalculatorInterfaces.ResTrans.Language", typeof(Language).Assembly);
                }
                return resourceMan;
            }
        }

        public static string AppWillBeTerminated {
            get {
                return ResourceManager.GetString("AppWillBeTerminated");
            }
        }

        public static string BRIEF {
            get {
                return ResourceManager.GetString("BRIEF");
            }
        }

        public static string DETAILED {
            get {
                return ResourceManager.GetString("DETAILED");
            }
        }

        public static string INVALID_ARGUMENT {
            get {
                return ResourceManager.GetString("INVALID_ARGUMENT");
            }
        }

        public static string NotValidLicentAppWillBeTerminated {
            get {
                return ResourceManager.GetString("NotValidLicentAppWillBeTerminated");
            }
        }

        public static string STANDARD {
            get {
                return ResourceManager.GetString("STANDARD");
            }
        }

        public static string VERSION {
            get {
                return ResourceManager.GetString("VERSION");
            }
        }

        public static string XML_DOES_NOT_CONTAIN_ELEM_FOR_READ {
            get {
                return ResourceManager.GetString("XML_DOES_NOT_CONTAIN_ELEM_FOR_READ");
            }
        }

        public static string XML_INPUT_FILE_VERSION_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("XML_INPUT_FILE_VERSION_NOT_SUPPORT");
            }
        }

        public static string XML_INVALID_ELEM_NAME {
            get {
                return ResourceManager.GetString("XML_INVALID_ELEM_NAME");
            }
        }
    }
}
