/*
 * Binds the entity for the concrete shape's points to the shared drawing helper base. The
 * constructor forwards the three services and adds the entity to the inherited m_drawingObjects
 * list. RegistrDrawingObjects then registers it under the shape-points key.
 */
using PrideLor.Extensions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.CrossSection;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.CrossSection
{
     internal class OBVOLOR_ConcreteShapePointsDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_ConcreteShapePointsDrawHelp
    {
          #region Constructor
        //***********************************************************
        public OBVOLOR_ConcreteShapePointsDrawHelp(IXEP_DialogService dialogService,
                                        IXEP_Resolver<IXEP_VisualObjectData> resData,
                                         IZalraVanManager modelManager,
                                        IXEP_ConcreteShapePointsEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
        {
            // Only this entity is added to the base list.
            m_drawingObjects.Add(drawringObject);
        }
	    #endregion

        #region Public methods
        //***********************************************************
        public override void RegistrDrawingObjects()
        {
            // The tooltip service uses this same shape-points key to find the shape-point tooltip
            // view model.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawCssShapePoints, 3, 0);
        }
        #endregion

    }
}
