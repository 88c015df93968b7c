/*
 * Builds the view models of a general section's panels: a list of shape wrappers refilled from the
 * shape manager each time the panels reload, and a view model that shows one shape's outline
 * points.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.UI.ViewModels.Shared;
using XEP_Prism.Extension;
using XEP_Prism.Infrastructure;

namespace ZalraVan.UI.ViewModels.CrossSectionProperties.GeneralShape
{
    /// <summary>
    /// One shape of a general section.
    /// </summary>
    public class XEP_ShapeViewModel : XEP_ObservableObject
    {
        public XEP_ShapeViewModel(IXEP_Shape model)
        {
            Model = model;
        }

        public IXEP_Shape Model { get; }

        public string Material => Model.Material;
    }

    /// <summary>
    /// The shapes of a general section, reloaded with the panels.
    /// </summary>
    public class XEP_GeneralCrossSectionsViewModel : XEP_ObservableObject
    {
        private readonly IXEP_ViewModelNeeds m_needs;

        public XEP_GeneralCrossSectionsViewModel(IXEP_ViewModelNeeds needs)
        {
            m_needs = needs;
            Shapes = new ObservableCollection<XEP_ShapeViewModel>();
            // Fills the list once here, because the reload event only refills it on later reloads.
            Reload();
            m_needs.EventReloadAllViews.Subscribe4Action(Reload, m_needs.AplicationInfo);
        }

        public ObservableCollection<XEP_ShapeViewModel> Shapes { get; }

        private void Reload()
        {
            // Every reload creates new wrappers, in key order rather than the dictionary's own
            // order.
            Shapes.Clear();
            foreach (IXEP_Shape shape in m_needs.Manager.ShapeManager.Items.OrderBy(item => item.Key).Select(item => item.Value))
            {
                Shapes.Add(new XEP_ShapeViewModel(shape));
            }
        }
    }

    /// <summary>
    /// The outline points of the shape that its view shows.
    /// </summary>
    public class XEP_PointsInShapeViewModel : XEP_ObservableObject
    {
        private IXEP_Shape m_model;

        public IXEP_Shape Model
        {
            get { return m_model; }
            // Passes the name of Points as well as Model, since Points is computed from the model;
            // the same instance counts as no change.
            set { SetMember(ref value, ref m_model, ReferenceEquals(m_model, value), nameof(Model), nameof(Points)); }
        }

        /// <summary>
        /// Each read builds a new collection; with no model it is empty.
        /// </summary>
        public ObservableCollection<Point> Points => new ObservableCollection<Point>(m_model?.Polygon.Points ?? Enumerable.Empty<Point>());
    }
}
