/*
 * Bundles the dependencies shared by the section view models into a single constructor argument,
 * which the concrete section service reads for its application info, manager, dialog service and
 * selection resolver. Most values are stored as given. The reload-all-views event is resolved at
 * once, while the selection-for-draw resolver is kept unresolved for the consumer to resolve
 * itself. Constructor failures are recorded and shown, as in the base view model.
 */
namespace ZalraVan.UI.ViewModels.Shared
{
    using System;
    using System.Windows;
    using PrideLor.Info;
    using PrideLor.Services;
    using ZalraVan.UI.Events.Internal;
    using ZalraVanProperties.Model.Abstract.Shared;
    using XEP_Prism.Interfaces;
    using PrideLor.Exceptions;

    public class XEP_ViewModelNeeds : IXEP_ViewModelNeeds
    {
        public XEP_ViewModelNeeds(IXEP_EventResolver<XEP_ConSecPropReloadAllViewsInternalEvent> resEventAll, IXEP_EventResolver<XEP_ConSecPropSelection4DrawChangeInternalEvent> resSelection4DrawChange, IXEP_AplicationInfo appInfo, IZalraVanPropertiesManager manager, IXEP_DialogService diaSer)
        {
            try
            {
                this.AplicationInfo = appInfo;
                this.DialogService = diaSer;
                this.Manager = manager;
                // Resolved after DialogService is assigned, so the catch below can still show an
                // error raised by Resolve.
                this.EventReloadAllViews = resEventAll.Resolve();
                this.ResSelection4DrawChange = resSelection4DrawChange;
            }
            catch (Exception e)
            {
                Application.Current.Properties["AplicationStartException"] = e;
                this.DialogService.ShowException(e, OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #region IXEP_ViewModelNeeds Members
        public IXEP_AplicationInfo AplicationInfo { get; private set; }

        public IXEP_DialogService DialogService { get; private set; }

        public IZalraVanPropertiesManager Manager { get; private set; }

        public XEP_ConSecPropReloadAllViewsInternalEvent EventReloadAllViews { get; private set; }

        /// <summary>
        /// Kept as a resolver rather than a resolved event; the concrete section service calls
        /// Resolve on it itself.
        /// </summary>
        public IXEP_EventResolver<XEP_ConSecPropSelection4DrawChangeInternalEvent> ResSelection4DrawChange
        {
            get;
            private set;
        }
        #endregion
    }
}
