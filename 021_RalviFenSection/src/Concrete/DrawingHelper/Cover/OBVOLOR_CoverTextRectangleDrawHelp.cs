/*
 * Binds the rectangular cover text entity to the shared drawing helper base. The constructor
 * forwards the three services to the base and adds the entity to the inherited m_drawingObjects
 * list. RegistrDrawingObjects then registers it under the cover rectangle-text key.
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

    internal class OBVOLOR_CoverTextRectangleDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_CoverTextRectangleDrawHelp
    {

        #region Constructor
        //***********************************************************
    public OBVOLOR_CoverTextRectangleDrawHelp(IXEP_DialogService dialogService,
                                            IXEP_Resolver<IXEP_VisualObjectData> resData,
                                                IZalraVanManager modelManager,
                                                IXEP_CoverTextRectangleEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
        {
            // This helper holds a single entity, and it is stored only in the base list.
            m_drawingObjects.Add(drawringObject);
        }
        #endregion

        #region IXEP_DrawingHelper members
        //***********************************************************
        public override void RegistrDrawingObjects()
        {
            // Matches the circular cover text helper in every argument except the key, including
            // the DrawInternal method.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawCoverRectangleText, 100, 0, DrawInternal);
        }

        #endregion
    }
}
