/*
 * Copies a properties manager's active layout into the model manager that the section model works
 * on, and sets its selections. FillModelData checks its input and clears the model. It then sets
 * the mode context and takes a clone of the shape manager. Next it fills longitudinal bars and
 * stirrups into separate free and layout managers, and finally recalculates grid lines.
 * FillSelection clears every selection and then stores each selection that is not null under key
 * 0.
 */
using PrideLor.Exceptions;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Selection;
using ZalraVan.Model.Abstract.Shared;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.ResTrans;
using XEP_SectionCheckInterfaces.Infrastructure;

using System;

namespace ZalraVanProperties.Model.Concrete.ModelSetter
{
    internal class ZalraVanModelSetter : IZalraVanModelSetter
    {
        private readonly IXEP_LongReinfFiller m_longReinfFiller;
        private readonly IXEP_ShearReinfFiller m_shearReinfFiller;
        private readonly IZalraVanManager m_modelManager;

        public ZalraVanModelSetter(IXEP_LongReinfFiller longReinfFiller, IXEP_ShearReinfFiller shearReinfFiller, IZalraVanManager modelManager)
        {
            m_longReinfFiller = longReinfFiller;
            m_shearReinfFiller = shearReinfFiller;
            m_modelManager = modelManager;
        }

        /// <summary>
        /// After this call each selection kind holds at most one entry, under key 0. A null
        /// argument leaves that kind empty.
        /// </summary>
        public void FillSelection(IXEP_SelectionPoint pointSelection, IXEP_FreeStirrupSelection stirrupSelection, IXEP_LayerSelection layerSelection, IXEP_StirrupLayoutSelection layoutStirrupSelection)
        {
            m_modelManager.SelectionManager.Clear();

            if (pointSelection != null)
                m_modelManager.SelectionManager.PointSelection.Items.Add(0, pointSelection);

            if (stirrupSelection != null)
                m_modelManager.SelectionManager.FreeStirrupSelection.Items.Add(0, stirrupSelection);

            if (layerSelection != null)
                m_modelManager.SelectionManager.LayerSelection.Items.Add(0, layerSelection);

            if (layoutStirrupSelection != null)
                m_modelManager.SelectionManager.LayoutStirrupSelection.Items.Add(0, layoutStirrupSelection);
        }

        public void FillModelData(IZalraVanPropertiesManager propManager)
        {
            // The condition covers a null manager, a null layout manager and a null active layout.
            // All three are dereferenced below.
            XEP_Exceptions.CheckBool<ArgumentException>(Language.FILL_MANAGER_IS_NULL, propManager == null || propManager.LayoutManager == null || propManager.LayoutManager.ActiveLayout == null);
            // Clearing first means nothing from an earlier fill remains in the model.
            m_modelManager.Clear();

            FillMode(propManager);
            // The model gets the result of Clone rather than the properties manager's own shape
            // manager reference.
            m_modelManager.ShapeManager = propManager.ShapeManager.Clone() as IXEP_ShapeManager;
            m_longReinfFiller.Fill(m_modelManager.Manager4BarsFree, m_modelManager.Manager4BarsLayout, propManager.LayoutManager.ActiveLayout);
            // The stirrup filler also receives the model's Cover object, alongside the free and
            // layout stirrup managers.
            m_shearReinfFiller.Fill(m_modelManager.Manager4StirrupFree, m_modelManager.Manager4StirrupsLayout, m_modelManager.Cover, propManager.LayoutManager.ActiveLayout);

            // This runs after all fills, so the grid lines are calculated from the bounds of the
            // fully filled model.
            m_modelManager.GridLines.Calculate(m_modelManager.Bounds);
        }

        private void FillMode(IZalraVanPropertiesManager manager)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(Language.CONCRETE_SECTION_MODEL_SETTER_MANAGER_NULL, manager);
            var activeLayout = manager.LayoutManager.ActiveLayout;

            m_modelManager.ModeContext.IsFreeLayoutActive = activeLayout.IsFreeLayoutActive;
            m_modelManager.ModeContext.CrossSectionType = activeLayout.Key.CrossSectionType;
            // Missing longitudinal or shear data overrides the key's cross-section type, which was
            // set just above, with unrecognized.
            if (activeLayout.LongData4Layout == null || activeLayout.ShearData4Layout == null)
            {
                m_modelManager.ModeContext.CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
            }
        }
    }
}
