/*
 * Offers a fixed list of section types and exposes the type that the shape manager currently
 * holds. Choosing a different type stores nothing here; it publishes a type-change event with the
 * new value. The reload-all-views event is wired to RaisePropertyChangedBase, so the binding reads
 * SelectedCrossSectionType again on every reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using ZalraVan.UI.Events.Internal;
using ZalraVan.UI.ViewModels.Shared;
using XEP_Prism.Extension;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.UI.ViewModels.CrossSectionProperties.Selection
{
    /// <summary>
    /// The type of the section; choosing another publishes the type change that rebuilds it.
    /// </summary>
    public class XEP_CrossSectionSelectionViewModel : XEP_ObservableObject
    {
        private readonly IXEP_ViewModelNeeds m_needs;
        private readonly XEP_ConSecPropCrossSectionTypeChangeInternalEvent m_pubTypeChange;

        public XEP_CrossSectionSelectionViewModel(IXEP_ViewModelNeeds needs, IXEP_EventResolver<XEP_ConSecPropCrossSectionTypeChangeInternalEvent> resTypeChange)
        {
            m_needs = needs;
            m_pubTypeChange = resTypeChange.Resolve();
            // Subscribe4Action is given RaisePropertyChangedBase and m_needs.AplicationInfo, so
            // each reload-all-views event calls RaisePropertyChangedBase.
            m_needs.EventReloadAllViews.Subscribe4Action(RaisePropertyChangedBase, m_needs.AplicationInfo);
        }

        /// <summary>
        /// A new array is built on every read, always in the order rectangle, circle, unrecognized.
        /// </summary>
        public IEnumerable<XEP_eCrossSectionType> CrossSectionTypes => new[]
        {
            XEP_eCrossSectionType.eRectangle, XEP_eCrossSectionType.eCircle, XEP_eCrossSectionType.eUnrecognized
        };

        public XEP_eCrossSectionType SelectedCrossSectionType
        {
            // No backing field: after Publish this getter still returns the manager's type, so the
            // shown selection changes only once ShapeManager's type changes.
            get { return m_needs.Manager.ShapeManager.CrossSectionType; }
            set
            {
                // Choosing the type already held, e.g. Rectangle again, publishes nothing.
                if (value != SelectedCrossSectionType)
                {
                    m_pubTypeChange.Publish(new XEP_ConSecPropCrossSectionTypeChangeInternalEventPayload { CrosssectionType = value });
                }
            }
        }
    }
}
