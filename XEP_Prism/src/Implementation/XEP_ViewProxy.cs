using System.Collections.Generic;
using PrideLor.Exceptions;
using XEP_Prism.Interfaces;
using XEP_Prism.Interfaces.RegionHelp;
using XEP_Prism.Interfaces.UserControlHelp;

namespace XEP_Prism.Implementation
{
    /// <summary>
    /// Resolves the view once, when it is first asked for.
    /// </summary>
    public class XEP_ViewProxy<T> : IXEP_ViewProxy<T> where T : class
    {
        private readonly IXEP_Resolver<T> m_resolver;
        private T m_view;

        public XEP_ViewProxy(IXEP_Resolver<T> resolver)
        {
            m_resolver = resolver;
        }

        public object View => m_view ?? (m_view = m_resolver.Resolve());
    }

    /// <summary>
    /// Keeps the named view proxies of one region; toggling makes the named view the active one.
    /// </summary>
    public class XEP_RegionViewSwaper : IXEP_RegionViewSwaper
    {
        private readonly Dictionary<string, IXEP_ViewProxy> m_proxies = new Dictionary<string, IXEP_ViewProxy>();

        public string RegionName { get; set; }

        public object ActiveView { get; private set; }

        public void AddUserControlProxy(string viewName, IXEP_ViewProxy proxy)
        {
            m_proxies[viewName] = proxy;
        }

        public void ToggleView(string viewName)
        {
            XEP_Exceptions.CheckBool<KeyNotFoundException>(viewName, !m_proxies.ContainsKey(viewName));
            ActiveView = m_proxies[viewName].View;
        }

        public void UserControl_Loaded(string viewName)
        {
            ToggleView(viewName);
        }
    }
}
