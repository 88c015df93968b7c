/*
 * Sets branch spacing on shear reinforcement stirrups from the size of the cross-section. For
 * layouts whose cross-section type matches the shape manager's, it makes two passes, one for
 * horizontal and one for vertical branch orientation, each with a width taken from the first
 * shape: rectangle width or height, web width for T and L shapes, or diameter for a circle. Each
 * matching stirrup gets a branch distance of 0.6 times that width and a maximum branch distance
 * width equal to it. A width of zero or less leaves the stirrups unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using PrideLor.Math; 
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Infrastructure;
using ZalraVanProperties.Model.Abstract.LayoutActualizer;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Infrastructure;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.LayoutActualizer
{
    /// <summary>
    /// Defines the <see cref="XEP_LayoutActualizer4BranchDistance" />
    /// </summary>
    public class XEP_LayoutActualizer4BranchDistance : IXEP_LayoutActualizer4BranchDistance
    {
        /// <summary>
        /// Fraction of the width used as the branch distance; set once in the constructor.
        /// </summary>
        private readonly double m_widthPortion4Rectangle;
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_LayoutActualizer4BranchDistance"/> class.
        /// </summary>
        public XEP_LayoutActualizer4BranchDistance()
        {
            m_widthPortion4Rectangle = 0.6;
        }
        #region Public
        /// <summary>
        /// The Actualize
        /// </summary>
        /// <param name="shapeManager">The shapeManager<see cref="IXEP_ShapeManager"/></param>
        /// <param name="shearLayouts">The shearLayouts<see cref="IEnumerable{IXEP_ShearReinforcementLayoutData}"/></param>
        public void Actualize(IXEP_ShapeManager shapeManager, IEnumerable<IXEP_ShearReinforcementLayoutData> shearLayouts)
        {
            // Both arguments are checked for null before anything is read from them.
            XEP_Exceptions.CheckNull<ArgumentException>(new object[] { shapeManager, shearLayouts });
            // The type check runs first, so an unlisted cross-section type throws
            // NotImplementedException even when the manager is empty; an empty manager of a listed
            // type simply skips all work.
            if (!IsCssType4Actualize(shapeManager.CrossSectionType) || shapeManager.Items.Count == 0)
            {
                return;
            }
            // Where is deferred, so this filter runs again in each of the two passes below.
            IEnumerable<IXEP_ShearReinforcementLayoutData> layouts4Job = shearLayouts.Where(item => item.CrossSectionType == shapeManager.CrossSectionType);

            //Actualize for horizontal stirrups
            double width4Job = FindWidth(shapeManager, true);
            // For a rectangle 0.3 wide and 0.5 high, horizontal stirrups get a branch distance of
            // 0.18 and a maximum width of 0.3.
            Actualize(layouts4Job, width4Job, HorizontalFilter);


            //Actualize for vertical stirrups
            width4Job = FindWidth(shapeManager, false);
            // In the same example vertical stirrups get 0.3 and 0.5; T, L and circle shapes use
            // the same width in both passes.
            Actualize(layouts4Job, width4Job, VerticalFilter);
        }
        #endregion

        #region Private
        private bool IsCssType4Actualize(XEP_eCrossSectionType eCssType)
        {
            switch (eCssType)
            {
                case XEP_eCrossSectionType.eUnrecognized:
                case XEP_eCrossSectionType.eRectangle:
                case XEP_eCrossSectionType.eCircle:
                case XEP_eCrossSectionType.eTShape:
                case XEP_eCrossSectionType.eLShape:
                    // All five listed types pass, including eUnrecognized, whose width later comes
                    // out as 0 so nothing is changed.
                    return true;
            }
            // Any other type ends here with NotImplementedException.
            XEP_Exceptions.Throw<NotImplementedException>("");
            return false;
        }

        private void Actualize(IEnumerable<IXEP_ShearReinforcementLayoutData> layouts4Job, double width4Job, Func<IXEP_StirrupData, bool> stirrupsFilter)
        {
            // Zero comes from an unrecognized type or from a first shape that is missing or of an
            // unexpected kind, so such sections keep their stirrup values.
            if (XEP_MathUtils.IsLessOrEqual(width4Job, 0))
            {
                return;
            }
            foreach (IXEP_ShearReinforcementLayoutData layout in layouts4Job)
            {
                // The filter passed in selects the branch orientation handled in this pass.
                IEnumerable<IXEP_StirrupData> horizontalStirrups = layout.Stirrups.Items.Values.Where(stirrupsFilter);
                foreach (IXEP_StirrupData stirrup in horizontalStirrups)
                {
                    // With width 0.5 the branch distance becomes 0.6 × 0.5 = 0.3.
                    stirrup.BranchDistance = m_widthPortion4Rectangle * width4Job; //width 4 rectangle
                    // The full width is stored as the maximum branch distance width.
                    stirrup.MaxBranchDistanceWidth = width4Job;
                }
            }
        }

        private bool HorizontalFilter(IXEP_StirrupData stirrupData)
        {
            return stirrupData.BranchOrientation == XEP_eBranchOrientation.eHorizontal;
        }

        private bool VerticalFilter(IXEP_StirrupData stirrupData)
        {
            return stirrupData.BranchOrientation == XEP_eBranchOrientation.eVertical;
        }

        /// <summary>
        /// The orientation flag matters only for rectangles.
        /// </summary>
        private double FindWidth(IXEP_ShapeManager shapeManager, bool isHorizontalStirrup)
        {
            double width = 0.0;
            switch (shapeManager.CrossSectionType)
            {
                case XEP_eCrossSectionType.eRectangle:
                    width = FindWidthRectangle(shapeManager, isHorizontalStirrup);
                    break;
                case XEP_eCrossSectionType.eTShape:
                    width = FindWidthT(shapeManager);
                    break;
                case XEP_eCrossSectionType.eLShape:
                    width = FindWidthL(shapeManager);
                    break;
                case XEP_eCrossSectionType.eCircle:
                    width = FindWidthCircle(shapeManager);
                    break;
                case XEP_eCrossSectionType.eUnrecognized:
                    // No width is defined for an unrecognized type, so 0 is returned.
                    break;
            }
            return width;
        }

        private double FindWidthRectangle(IXEP_ShapeManager shapeManager, bool isHorizontalStirrup)
        {
            double width = 0.0;
            // Only the first shape in the manager's enumeration is measured; any further shapes
            // are ignored.
            IXEP_Shape shape = shapeManager.Items.Values.FirstOrDefault();
            if (shape == null)
            {
                return width;
            }
            // A shape whose kind does not match the cross-section type yields 0, which the caller
            // treats as nothing to do.
            if (!(shape is IXEP_ShapeRectangle rectangle))
            {
                return width;
            }
            // Horizontal stirrups take the rectangle width, vertical ones its height.
            width = isHorizontalStirrup ? rectangle.Width : rectangle.Height;
            return width;
        }

        private double FindWidthT(IXEP_ShapeManager shapeManager)
        {
            double width = 0.0;
            IXEP_Shape shape = shapeManager.Items.Values.FirstOrDefault();
            if (shape == null)
            {
                return width;
            }
            if (!(shape is IXEP_ShapeT shapeT))
            {
                return width;
            }
            // The web width is used for both branch orientations.
            width = shapeT.WidthWeb;
            return width;
        }

        private double FindWidthL(IXEP_ShapeManager shapeManager)
        {
            double width = 0.0;
            IXEP_Shape shape = shapeManager.Items.Values.FirstOrDefault();
            if (shape == null)
            {
                return width;
            }
            if (!(shape is IXEP_ShapeL shapeL))
            {
                return width;
            }
            // The web width is used for both branch orientations, as for the T shape.
            width = shapeL.WidthWeb;
            return width;
        }

        private double FindWidthCircle(IXEP_ShapeManager shapeManager)
        {
            double width = 0.0;
            IXEP_Shape shape = shapeManager.Items.Values.FirstOrDefault();
            if (shape == null)
            {
                return width;
            }
            if (!(shape is IXEP_ShapeCircle shapeCircle))
            {
                return width;
            }
            // The full diameter serves as the width for both orientations.
            width = shapeCircle.Diameter;
            return width;
        }
        #endregion
    }
}
