/*
 * Binds one bars-in-layer circle text entity to the shared drawing helper base. The constructor
 * hands the dialog service, visual-data resolver and model manager to the base and adds the entity
 * to the inherited m_drawingObjects list. RegistrDrawingObjects then registers it under the
 * circle-text key.
 */
using PrideLor.Extensions;
using PrideLor.Services;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BarsInLayer;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.BarsInLayer;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.BarsInLayer
{
    internal class OBVOLOR_BarsInLayersCircleTextDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_BarsInLayersCircleTextDrawHelp
    {
          #region Constructor
        //***********************************************************
        public OBVOLOR_BarsInLayersCircleTextDrawHelp(IXEP_DialogService dialogService,
                                        IXEP_Resolver<IXEP_VisualObjectData> resData,
                                        IZalraVanManager modelManager,
                                        IXEP_BarsInLayerCircleTextEntity4Draw drawringObject)
                                        : base(dialogService, resData, modelManager)
        {
            // This helper stores only this single entity, and the list that holds it belongs to
            // the base.
            m_drawingObjects.Add(drawringObject);
        }
 
	    #endregion

        #region Public methods
        //***********************************************************

        public override void RegistrDrawingObjects()
        {
            // Like the other text helpers, this also passes the base's DrawInternal method,
            // whereas the shape and bar helpers pass only three arguments.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawBarLayersCircleText, 102, 0, DrawInternal);
        }
        #endregion

    }
}
