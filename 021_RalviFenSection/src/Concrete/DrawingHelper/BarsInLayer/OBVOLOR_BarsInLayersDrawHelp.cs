/*
 * Binds the bars-in-layer entity to the shared drawing helper base. The constructor forwards the
 * three services to the base and adds the entity to the inherited m_drawingObjects list.
 * RegistrDrawingObjects then registers it under the bar-layer key.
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
    internal class OBVOLOR_BarsInLayersDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_BarsInLayersDrawHelp
    {
        #region Constructor
        //***********************************************************
        public OBVOLOR_BarsInLayersDrawHelp(IXEP_DialogService dialogService,
                                        IXEP_Resolver<IXEP_VisualObjectData> resData,
                                        IZalraVanManager modelManager,
                                        IXEP_BarsInLayersEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
        {
            // Only this one entity is added; the tooltip service finds the bar tooltip view model
            // through the same bar-layer key used at registration.
            m_drawingObjects.Add(drawringObject);
        }
        #endregion

        #region Public methods
        //***********************************************************
        public override void RegistrDrawingObjects()
        {
            // No draw method is passed here, unlike the circle-text helper for the same layers.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawBarLayers, 51, 0);
        }
        #endregion

    }
}
