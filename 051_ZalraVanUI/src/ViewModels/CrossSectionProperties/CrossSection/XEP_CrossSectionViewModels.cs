using System;
using System.Collections.Generic;
using System.Linq;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.UI.Events.Internal;
using ZalraVan.UI.ViewModels.Shared;
using XEP_Prism.Extension;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.UI.ViewModels.CrossSectionProperties.CrossSection
{
    /// <summary>
    /// Chooses the panel of the section's type; the view swaps to it whenever the panels reload.
    /// </summary>
    public class XEP_CrossSectionTypeSwapperViewModel : XEP_ObservableObject
    {
        private readonly IXEP_ViewModelNeeds m_needs;

        public XEP_CrossSectionTypeSwapperViewModel(IXEP_ViewModelNeeds needs)
        {
            m_needs = needs;
            ViewNames = new Dictionary<XEP_eCrossSectionType, string>();
            m_needs.EventReloadAllViews.Subscribe4Action(() => SwitchViewCallBack?.Invoke(), m_needs.AplicationInfo);
        }

        public Dictionary<XEP_eCrossSectionType, string> ViewNames { get; }

        public Action SwitchViewCallBack { get; set; }

        /// <summary>
        /// The panel of the section's type; a type without a panel of its own gets that of an
        /// unrecognized section.
        /// </summary>
        public string GetViewName()
        {
            string name;
            return ViewNames.TryGetValue(m_needs.Manager.ShapeManager.CrossSectionType, out name)
                ? name : ViewNames[XEP_eCrossSectionType.eUnrecognized];
        }
    }

    /// <summary>
    /// Base of the dimension panels: the section's first shape of type T, rebuilt and published as
    /// a model change when a dimension is set.
    /// </summary>
    public abstract class XEP_CrossSectionShapeViewModel<T> : XEP_ObservableObject where T : class, IXEP_Shape
    {
        protected readonly IXEP_ViewModelNeeds m_needs;
        private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChanged;

        protected XEP_CrossSectionShapeViewModel(IXEP_ViewModelNeeds needs, IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resModelChange)
        {
            m_needs = needs;
            m_pubModelChanged = resModelChange.Resolve();
            m_needs.EventReloadAllViews.Subscribe4Action(RaisePropertyChangedBase, m_needs.AplicationInfo);
        }

        protected T Shape => m_needs.Manager.ShapeManager.Items.Values.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Lets the shape take the new dimension, then recalculates, writes and redraws the model.
        /// </summary>
        protected void Change(double value, double actual, Action<T> recreate, string propertyName)
        {
            T shape = Shape;
            if (shape == null || value == actual)
            {
                return;
            }
            recreate(shape);
            RaisePropertyChanged(propertyName);
            m_pubModelChanged.PublishDoAll();
        }
    }

    public class XEP_CrossSectionRectanglesViewModel : XEP_CrossSectionShapeViewModel<IXEP_ShapeRectangle>
    {
        public XEP_CrossSectionRectanglesViewModel(IXEP_ViewModelNeeds needs, IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resModelChange)
            : base(needs, resModelChange)
        {
        }

        public double Width
        {
            get { return Shape?.Width ?? 0; }
            set { Change(value, Width, shape => shape.Create(shape.Center, value, shape.Height, shape.Material), nameof(Width)); }
        }

        public double Height
        {
            get { return Shape?.Height ?? 0; }
            set { Change(value, Height, shape => shape.Create(shape.Center, shape.Width, value, shape.Material), nameof(Height)); }
        }
    }

    public class XEP_CrossSectionCirclesViewModel : XEP_CrossSectionShapeViewModel<IXEP_ShapeCircle>
    {
        public XEP_CrossSectionCirclesViewModel(IXEP_ViewModelNeeds needs, IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resModelChange)
            : base(needs, resModelChange)
        {
        }

        public double Diameter
        {
            get { return Shape?.Diameter ?? 0; }
            set { Change(value, Diameter, shape => shape.Create(shape.Center, value, shape.PartsCount, shape.Material), nameof(Diameter)); }
        }
    }
}
