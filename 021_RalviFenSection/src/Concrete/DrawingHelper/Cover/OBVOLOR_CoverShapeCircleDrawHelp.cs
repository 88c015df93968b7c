/*
 * Binds the circular cover entity to the shared drawing helper base. The constructor hands the
 * dialog service, resolver and model manager to the base and adds the entity to the inherited
 * m_drawingObjects list. RegistrDrawingObjects then registers it under the cover-circle key.
 */
using PrideLor.Extensions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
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
    internal class OBVOLOR_CoverShapeCircleDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_CoverShapeCircleDrawHelp
    {

        #region Constructor
        //***********************************************************
        public OBVOLOR_CoverShapeCircleDrawHelp(IXEP_DialogService dialogService,
                                            IXEP_Resolver<IXEP_VisualObjectData> resData,
                                                IZalraVanManager modelManager,
                                                IXEP_CoverCircleEntity4Draw drawringObject)
                                                : base(dialogService, resData, modelManager)
        {
            // The entity is kept only through the base list; this class has no field of its own.
            m_drawingObjects.Add(drawringObject);
        }
        #endregion

        #region IXEP_DrawingHelper members
        //***********************************************************


        public override void RegistrDrawingObjects()
        {
            // Passes the same 30 and 0 as the rectangular cover helper and no draw method, unlike
            // the cover text helpers.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawCoverCircle, 30, 0);
        }
        #endregion
    }
}
