// The program's messages (the resource class was missing); the texts are in Messages.resx.
namespace User.Strings
{
    internal class Messages
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new global::System.Resources.ResourceManager("User.Strings.Messages", typeof(Messages).Assembly);
                return resourceMan;
            }
        }

        internal static string DefValuesSaveError { get { return ResourceManager.GetString("DefValuesSaveError"); } }
        internal static string ER_IOLoadError { get { return ResourceManager.GetString("ER_IOLoadError"); } }
        internal static string ER_IOSaveError { get { return ResourceManager.GetString("ER_IOSaveError"); } }
        internal static string Dialog { get { return ResourceManager.GetString("Dialog"); } }
        internal static string LicenceError { get { return ResourceManager.GetString("LicenceError"); } }
        internal static string OutputText_Main { get { return ResourceManager.GetString("OutputText_Main"); } }
        internal static string OutputText_Next { get { return ResourceManager.GetString("OutputText_Next"); } }
        internal static string Project3Error { get { return ResourceManager.GetString("Project3Error"); } }
        internal static string SaveProjectPropsAsDefault { get { return ResourceManager.GetString("SaveProjectPropsAsDefault"); } }
        internal static string User_HelpAddress { get { return ResourceManager.GetString("User_HelpAddress"); } }
    }
}
