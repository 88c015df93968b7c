// Stand-in for Prism 4's regions (Microsoft.Practices.Prism.Regions), which NuGet does not serve: it records which
// views belong to which named region; composing them into a window is left to the host, which is not rebuilt here.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }

    public class RegionManager : IRegionManager
    {
        private readonly Dictionary<string, List<Func<object>>> m_views = new Dictionary<string, List<Func<object>>>();

        public IRegionManager RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
        {
            if (!m_views.TryGetValue(regionName, out var views))
            {
                m_views[regionName] = views = new List<Func<object>>();
            }
            views.Add(getContentDelegate);
            return this;
        }
    }

    public static class RegionManagerExtensions
    {
        /// <summary>
        /// Registers a view type; each view is created by the bootstrapper's container when asked for.
        /// </summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            return regionManager.RegisterViewWithRegion(regionName, () => ViewFactory(viewType));
        }

        /// <summary>
        /// Creates a view of the given type; the bootstrapper points it at its container.
        /// </summary>
        public static Func<Type, object> ViewFactory { get; set; } = Activator.CreateInstance;
    }
}
