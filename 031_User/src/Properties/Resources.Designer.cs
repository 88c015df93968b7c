// The program's image resources (the resource class was missing): blank placeholders, see Resources.resx.
namespace User.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new global::System.Resources.ResourceManager("User.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        static System.Drawing.Bitmap Get(string Name) { return (System.Drawing.Bitmap)ResourceManager.GetObject(Name); }

        internal static System.Drawing.Bitmap @add { get { return Get("add"); } }
        internal static System.Drawing.Bitmap AlignCenter { get { return Get("AlignCenter"); } }
        internal static System.Drawing.Bitmap AlignLeft { get { return Get("AlignLeft"); } }
        internal static System.Drawing.Bitmap AlignObjectsBottomHS { get { return Get("AlignObjectsBottomHS"); } }
        internal static System.Drawing.Bitmap AlignObjectsLeftHS { get { return Get("AlignObjectsLeftHS"); } }
        internal static System.Drawing.Bitmap AlignObjectsRightHS { get { return Get("AlignObjectsRightHS"); } }
        internal static System.Drawing.Bitmap AlignObjectsTopHS { get { return Get("AlignObjectsTopHS"); } }
        internal static System.Drawing.Bitmap AlignRight { get { return Get("AlignRight"); } }
        internal static System.Drawing.Bitmap Concept { get { return Get("Concept"); } }
        internal static System.Drawing.Bitmap DeleteHS { get { return Get("DeleteHS"); } }
        internal static System.Drawing.Bitmap Export1 { get { return Get("Export1"); } }
        internal static System.Drawing.Bitmap FitPage { get { return Get("FitPage"); } }
        internal static System.Drawing.Bitmap FitPageWidth { get { return Get("FitPageWidth"); } }
        internal static System.Drawing.Bitmap Help { get { return Get("Help"); } }
        internal static System.Drawing.Bitmap Image { get { return Get("Image"); } }
        internal static System.Drawing.Bitmap NavBack { get { return Get("NavBack"); } }
        internal static System.Drawing.Bitmap NavForward { get { return Get("NavForward"); } }
        internal static System.Drawing.Bitmap NewFolderHS { get { return Get("NewFolderHS"); } }
        internal static System.Drawing.Bitmap OK { get { return Get("OK"); } }
        internal static System.Drawing.Bitmap Open { get { return Get("Open"); } }
        internal static System.Drawing.Bitmap OptionsHS { get { return Get("OptionsHS"); } }
        internal static System.Drawing.Bitmap Page { get { return Get("Page"); } }
        internal static System.Drawing.Bitmap Print1 { get { return Get("Print1"); } }
        internal static System.Drawing.Bitmap RenameFolderHS { get { return Get("RenameFolderHS"); } }
        internal static System.Drawing.Bitmap Save { get { return Get("Save"); } }
        internal static System.Drawing.Bitmap SetHF { get { return Get("SetHF"); } }
        internal static System.Drawing.Bitmap TableHS { get { return Get("TableHS"); } }
        internal static System.Drawing.Bitmap Tools { get { return Get("Tools"); } }
        internal static System.Drawing.Bitmap Word { get { return Get("Word"); } }
        internal static System.Drawing.Bitmap saveHS { get { return Get("saveHS"); } }
    }
}
