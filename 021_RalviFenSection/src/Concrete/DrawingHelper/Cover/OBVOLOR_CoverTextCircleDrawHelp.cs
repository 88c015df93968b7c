/*
 * Binds the circular cover text entity to the shared drawing helper base. The constructor forwards
 * the three services to the base and adds the entity to the inherited m_drawingObjects list.
 * RegistrDrawingObjects then registers it under the cover circle-text key.
 */
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.Cover;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.BarsInLayer;
using RalviFen.Section.Abstract.DrawingHelper.Cover;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.Cover
{
    internal class OBVOLOR_CoverTextCircleDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_CoverTextCircleDrawHelp
    {

        #region Constructor
        //***********************************************************
         public OBVOLOR_CoverTextCircleDrawHelp(IXEP_DialogService dialogService,
                                            IXEP_Resolver<IXEP_VisualObjectData> resData,
                                                IZalraVanManager modelManager,
                                                IXEP_CoverTextCircleEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
        {
            // There is one entity per helper, and the base list is the only place it is kept.
            m_drawingObjects.Add(drawringObject);
        }
        #endregion

        #region IXEP_DrawingHelper members
        //***********************************************************
        public override void RegistrDrawingObjects()
        {
            // Passes the base's DrawInternal, as the other text helpers do, together with the same
            // 100 and 0 as the rectangular cover text helper.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawCoverCircleText, 100, 0, DrawInternal);
        }

        #endregion
    }
}
