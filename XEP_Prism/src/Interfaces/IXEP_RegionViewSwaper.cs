using XEP_Prism.Interfaces.UserControlHelp;

namespace XEP_Prism.Interfaces.RegionHelp
{
    /// <summary>
    /// Shows one of several named views in one region at a time.
    /// </summary>
    public interface IXEP_RegionViewSwaper
    {
        string RegionName { get; set; }

        object ActiveView { get; }

        void AddUserControlProxy(string viewName, IXEP_ViewProxy proxy);

        void ToggleView(string viewName);

        void UserControl_Loaded(string viewName);
    }
}
