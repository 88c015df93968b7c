/*
 * Binds the rectangular cover entity to the shared drawing helper base. The constructor hands the
 * dialog service, resolver and model manager to the base and adds the entity to the inherited
 * m_drawingObjects list. RegistrDrawingObjects then registers it under the cover-rectangle key.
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
    internal class OBVOLOR_CoverShapeRectangleDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_CoverShapeRectangleDrawHelp
    {

        #region Constructor
        //***********************************************************
        public OBVOLOR_CoverShapeRectangleDrawHelp(IXEP_DialogService dialogService,
                                               IXEP_Resolver<IXEP_VisualObjectData> resData,
                                               IZalraVanManager modelManager,
                                               IXEP_CoverRectangleEntity4Draw drawringObject)
                                                : base(dialogService, resData, modelManager)
        {
            // As in the circular variant, the single entity lives only in the base list.
            m_drawingObjects.Add(drawringObject);

        }
        #endregion

        #region IXEP_DrawingHelper members
        //***********************************************************


        public override void RegistrDrawingObjects()
        {
            // Differs from the circular cover helper only in the key; the numeric arguments and
            // the absence of a draw method match it.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawCoverRectangle, 30, 0);
        }
        #endregion
    }
}
