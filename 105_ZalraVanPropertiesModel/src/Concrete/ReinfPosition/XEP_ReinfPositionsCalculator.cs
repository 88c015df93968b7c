/*
 * Turns a reinforcement layout and its cross-section shapes into bar and stirrup positions.
 * RecalculateLayoutPositions returns an empty resolved result when the layout or either data part
 * is null, sends circular sections to the injected circle calculator and routes all other sections
 * down the rectangular path. That path stores the shape manager in a field that GetCssShape and
 * the bar helper then read, so it must be set first. It then resolves a bars calculator and a
 * stirrups calculator for each calculation and fills the result from them. XEP_Rectangle is the
 * corner-and-size struct that both calculators work on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.ResTrans;

namespace ZalraVanProperties.Model.Concrete.ReinfPosition
{
    public class XEP_ReinfPositionsCalculator : IXEP_ReinfPositionsCalculator
    {
        /// <summary>
        /// The resolvers are asked for a result object or a calculator once per calculation; the
        /// circle calculator is injected directly.
        /// </summary>
        private readonly IXEP_ReinfPositionCalculatorCircle m_circleCalculator;
        private readonly IXEP_Resolver<IXEP_LayoutReinfPositions> m_resReinfPositions;
        private readonly IXEP_Resolver<IXEP_StirrupsPositionsCalculator> m_resStirrupsPositionCalculator;
        private readonly IXEP_Resolver<IXEP_BarsPositionsCalculator> m_resBarsPositionCalculator;

        public XEP_ReinfPositionsCalculator(IXEP_ReinfPositionCalculatorCircle circleCalculator,
            IXEP_Resolver<IXEP_LayoutReinfPositions> resReinfPositions,
            IXEP_Resolver<IXEP_StirrupsPositionsCalculator> resStirrupsPositionCalculator,
            IXEP_Resolver<IXEP_BarsPositionsCalculator> resBarsPositionCalculator)
        {
            m_resReinfPositions = resReinfPositions;
            m_resStirrupsPositionCalculator = resStirrupsPositionCalculator;
            m_resBarsPositionCalculator = resBarsPositionCalculator;
            m_circleCalculator = circleCalculator;
        }

        /// <summary>
        /// Set by RecalculateLayoutPositionsRectangle and read by GetCssShape and
        /// CalculateBarsPositions; it keeps the last manager between calls.
        /// </summary>
        private IXEP_ShapeManager m_cssShapeManager;

        //Calculates reinforcement positions IXEP_LayoutReinfPositions based on cross-section acquires
        public IXEP_LayoutReinfPositions RecalculateLayoutPositions(IXEP_ReinforcementLayout layout,
            IXEP_ShapeManager cssShapeManager)
        {
            //Not all layout data are available -> return empty positions
            if (layout == null
                || layout.LongData4Layout == null
                || layout.ShearData4Layout == null)
                return m_resReinfPositions.Resolve();
            
            //circle cross-section
            if (layout.Key.CrossSectionType == XEP_eCrossSectionType.eCircle)
                return RecalculateLayoutPositionsCircle(layout, cssShapeManager);
            else
                //standard cross-section - not circle
                return RecalculateLayoutPositionsRectangle(layout.LongData4Layout,
                    layout.ShearData4Layout,
                    cssShapeManager);
        }

        private IXEP_LayoutReinfPositions RecalculateLayoutPositionsCircle(IXEP_ReinforcementLayout layout, 
            IXEP_ShapeManager cssShapeManager)
        {
            // An empty layer collection passes 0 bars of diameter 0; only the first layer and the
            // first stirrup entry are read.
            int numberOfBars = 0;
            double barDiameter = 0.0;
            if (layout.LongData4Layout.Layers.Items.Count != 0)
            {
                IXEP_LayerData layerData = layout.LongData4Layout.Layers.Items.First().Value;
                numberOfBars = layerData.NumberOfBars;
                barDiameter = layerData.BarDiameter;
            }
            // Circular sections use the single uniform cover instead of separate top, bottom and
            // side values.
            double cover = layout.ShearData4Layout.Cover.UniformEdgeCover;
            double stirrupDiameter = 0.0;
            if (layout.ShearData4Layout.Stirrups.Items.Count != 0)
                stirrupDiameter = layout.ShearData4Layout.Stirrups.Items.First().Value.StirrupsDiameter;
            
            //get circle cross-section data
            IXEP_ShapeCircle circle = cssShapeManager.Items.First().Value as IXEP_ShapeCircle;
            // The first shape is read as a circle, and its diameter and centre are passed on with
            // the bar, cover and stirrup data.
            double circleDiameter = circle.Diameter;
            Point circleCenter = circle.Center;
            
            return m_circleCalculator.Calculate(numberOfBars, cover, stirrupDiameter, barDiameter, circleDiameter, circleCenter);
        }

        //XEP_Shapes - most commonly rectangle
        private IXEP_LayoutReinfPositions RecalculateLayoutPositionsRectangle(IXEP_LongitudinalLayoutData longData,
        IXEP_ShearReinforcementLayoutData shearData, IXEP_ShapeManager cssShapeManager)
        {
            // Stored before anything else because the bar and stirrup helpers read this field, not
            // a parameter.
            m_cssShapeManager = cssShapeManager;

            // The null check runs before any shape is read from the manager.
            XEP_Exceptions.CheckNull<NullReferenceException>(Language.REINF_POS_CALC_NULL_CSSSHAPEMAN, m_cssShapeManager);

            //Empty result - will be filled
            IXEP_LayoutReinfPositions resReinfPositions = m_resReinfPositions.Resolve();

            //Calculates bar positions
            resReinfPositions.BarsPositions.CreateFrom(CalculateBarsPositions(longData, shearData));

            //Fill stirrups positions
            if (shearData.Stirrups.Items.Count != 0)
            {
                // Branch index 0 receives two point sets, one with rounded corners and one
                // without, each from its own calculator run.
                resReinfPositions.StirrupsPositions.PrepareBranchesFromPoints(0, CalculateStirrupsPositions(shearData, true));
                resReinfPositions.StirrupsPositionsNoRounding.PrepareBranchesFromPoints(0, CalculateStirrupsPositions(shearData, false));
            }

            return resReinfPositions;
        }

        //calculate stirrups positions and converts It to Lists
        private IList<List<Point>> CalculateStirrupsPositions(IXEP_ShearReinforcementLayoutData shearData, bool bRoundedCorners)
        {
            //get calculator
            IXEP_StirrupsPositionsCalculator posCalculator = m_resStirrupsPositionCalculator.Resolve();
            //convert XEP_Shape to XEP_Rectangle
            posCalculator.Init(XEP_PositionsCalcHelp.CreateRectFromPoints(GetCssShape()), shearData.Cover);
            // Init gives the stirrup calculator the rectangle and cover, and bRoundedCorners then
            // chooses the corner form.
            return posCalculator.CalculateStirrupsPositions(shearData.Stirrups, bRoundedCorners);
        }

        //calculate bars positions and converts It to Lists
        private IList<List<Point>> CalculateBarsPositions(IXEP_LongitudinalLayoutData longData, IXEP_ShearReinforcementLayoutData shearData)
        {
            //get calculator
            IXEP_BarsPositionsCalculator posCalculator = m_resBarsPositionCalculator.Resolve();

            // Init must precede the calculation; the bars calculator builds its own rectangle from
            // the stored manager.
            posCalculator.Init(m_cssShapeManager);

            return posCalculator.CalculateBarsPositions(longData, shearData);
        }

        private IXEP_Shape GetCssShape()
        {
            // First() throws when the manager holds no shapes.
            return m_cssShapeManager.Items.First().Value;
        }

        /// <summary>
        /// Section corners and sizes as built by XEP_PositionsCalcHelp.CreateRectFromPoints; the
        /// bars calculator takes X from BottomLeft to BottomRight, Y from BottomLeft to TopLeft,
        /// Width along X and Height along Y.
        /// </summary>
        public struct XEP_Rectangle
        {
            public Point TopLeft { get; set; }
            public Point TopRight { get; set; }
            public Point BottomLeft { get; set; }
            public Point BottomRight { get; set; }

            public double Height { get; set; }

            public double Width { get; set; }
        }
    }
}
