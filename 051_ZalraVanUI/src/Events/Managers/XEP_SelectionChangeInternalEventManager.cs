/*
 * Turns view-level selection actions into Prism events for drawing and table clearing. The
 * constructor resolves the two events once and keeps them. Each publish method then resolves a
 * selection model from the matching resolver, copies its arguments into it and publishes a payload
 * naming the target view. In every payload built here, that model is the only filled selection
 * slot, or none is filled.
 */
using Microsoft.Practices.Prism.Events;
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.Selection;
using ZalraVan.UI.Events.Internal;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using XEP_Prism.Interfaces;

namespace ZalraVan.UI.Events.Managers
{
    internal class XEP_SelectionChangeInternalEventManager : IXEP_SelectionChangeInternalEventManager
    {
        /// <summary>
        /// Model resolvers are called on each publish, not in the constructor, so each payload gets
        /// whatever instance the resolver returns at that moment.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_StirrupLayoutSelection> m_resStirrupLayoutSelection;
        private readonly IXEP_Resolver<IXEP_SelectionPoint> m_resPointSelection;
        private readonly IXEP_Resolver<IXEP_FreeStirrupSelection> m_resStirrupSelection;
        private readonly IXEP_Resolver<IXEP_LayerSelection> m_resLayerSelection;

        #region Constructor
        public XEP_SelectionChangeInternalEventManager(
             IXEP_Resolver<IXEP_SelectionPoint> resPointSelection,
             IXEP_Resolver<IXEP_FreeStirrupSelection> resStirrupSelection,
             IXEP_Resolver<IXEP_LayerSelection> resLayerSelection,
             IXEP_Resolver<IXEP_StirrupLayoutSelection> resStirrupLayoutSelection,
             IXEP_EventResolver<XEP_ConSecPropClearSelectionInTablesInternalEvent> resClearSelectionInTables,
             IXEP_EventResolver<XEP_ConSecPropSelection4DrawChangeInternalEvent> resSelection4DrawChange)
        {
            
            m_resStirrupLayoutSelection = resStirrupLayoutSelection;

            // The event resolvers stay reachable as public properties, but the publish methods
            // only use the events resolved from them below.
            ResSelection4DrawChange = resSelection4DrawChange;
            ResClearSelectionInTables = resClearSelectionInTables;
            m_resPointSelection = resPointSelection;
            m_resStirrupSelection = resStirrupSelection;
            m_resLayerSelection = resLayerSelection;

         
            // Resolved once here; all publish methods reuse these two instances rather than
            // resolving per call.
            Selection4DrawChange = ResSelection4DrawChange.Resolve();
            ClearSelectionInTables = ResClearSelectionInTables.Resolve();
        }
        #endregion

        #region Properties


        public IXEP_EventResolver<XEP_ConSecPropSelection4DrawChangeInternalEvent> ResSelection4DrawChange
        {
            get;
            private set;
        }

        public IXEP_EventResolver<XEP_ConSecPropClearSelectionInTablesInternalEvent> ResClearSelectionInTables
        {
            get;
            private set;
        }

        public XEP_ConSecPropSelection4DrawChangeInternalEvent Selection4DrawChange
        {
            get;
            private set;
        }

        public XEP_ConSecPropClearSelectionInTablesInternalEvent ClearSelectionInTables
        {
            get;
            private set;
        }

        #endregion

        #region IXEP_SelectionChangeInternalEvent

        public void PublishClearSelectionInTables(params string[] notClearedViews)
        {
            // The payload copies the names into its own list; with no arguments, no view is
            // exempt.
            ClearSelectionInTables.Publish(new XEP_ConSecPropClearSelectionInTablesInternalEventPayload(notClearedViews));

        }

        public void PublishEmptySelection4Draw(string viewName)
        {
            // Only ViewName is set, so all four selection slots are null; PublishStirrupSelection
            // also routes a null stirrup here.
            Selection4DrawChange.Publish(new XEP_ConSecPropSelection4DrawChangeInternalEventPayload() { ViewName = viewName});
        }

        

        public void PublishPointSelection(string viewName, int index, string nameID, double posY, double posZ, double diam)
        {
            // Arguments map as index to ID, nameID to Name, posY and posZ to the two positions and
            // diam to Diameter; e.g. ("v", 3, "B3", 0.1, -0.2, 0.016) publishes point ID 3 at Y
            // 0.1, Z -0.2 for view v.
            var selectionModel = this.m_resPointSelection.Resolve();

            selectionModel.ID = index;
            selectionModel.Name = nameID;
            selectionModel.PositionY = posY;
            selectionModel.PositionZ = posZ;
            selectionModel.Diameter = diam;

            Selection4DrawChange.Publish(new XEP_ConSecPropSelection4DrawChangeInternalEventPayload() { ViewName = viewName, PointSelection = selectionModel });
        }

        public void PublishStirrupSelection(string viewName, int index, IXEP_FreeStirrupProperties stirrup)
        {
            // A null stirrup publishes an empty selection for the same view instead of reaching
            // CreateModel4Draw on a null reference.
            if (stirrup == null)
            {
                PublishEmptySelection4Draw(viewName);
            }
            else
            {
                var selectionModel = this.m_resStirrupSelection.Resolve();

                selectionModel.BranchDrawIndex = index;
                // The payload gets the stirrup's draw model from CreateModel4Draw, not the
                // properties object, and index becomes BranchDrawIndex.
                selectionModel.FreeStirrup = stirrup.CreateModel4Draw();

                Selection4DrawChange.Publish(new XEP_ConSecPropSelection4DrawChangeInternalEventPayload() { ViewName = viewName, FreeStirrupSelection = selectionModel });
            }
        }

        public void PublishBarLayerSelection(string viewName, int index)
        {
            // Only the index is copied, so LayerDrawIndex is the sole data set on the layer model.
            var selectionModel = this.m_resLayerSelection.Resolve();

            selectionModel.LayerDrawIndex = index;

            Selection4DrawChange.Publish(new XEP_ConSecPropSelection4DrawChangeInternalEventPayload() { ViewName = viewName, LayerSelection = selectionModel });
        }

        public void PublishStirrupLayoutSelection(string viewName, int index)
        {
            // Same pattern as layers: index becomes StirrupDrawIndex and only the layout-stirrup
            // slot is filled.
            var selectionModel = this.m_resStirrupLayoutSelection.Resolve();

            selectionModel.StirrupDrawIndex = index;

            Selection4DrawChange.Publish(new XEP_ConSecPropSelection4DrawChangeInternalEventPayload() { ViewName = viewName, LayoutStirrupSelection = selectionModel });
        }
        #endregion

        
    }
}
