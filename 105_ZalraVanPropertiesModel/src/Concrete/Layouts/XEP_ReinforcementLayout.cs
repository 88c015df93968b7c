/*
 * Holds one reinforcement layout: its key, managers for free bars and stirrups, computed
 * reinforcement positions, and two sets of longitudinal and shear data, one for a named layout and
 * one for a free layout. The Set…Change2FreeLayout methods write the chosen data's name into Key
 * and switch IsFreeLayoutActive. Named data goes into the …4Layout properties, while the …4Free
 * setters accept only free-layout data. Key is not set by the constructor and must be assigned
 * before those methods or RecalculatePositions run.
 */
using System;
using PrideLor.Exceptions;
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators;
using ZalraVanProperties.Model.Infrastructure;
using ZalraVanProperties.Model.ResTrans;

namespace ZalraVanProperties.Model.Concrete.Layouts
{
    internal class XEP_ReinforcementLayout : IXEP_ReinforcementLayout
    {
        private readonly IXEP_FreeBarsPreparator m_freeBarMaker;
        private readonly IXEP_FreeStirrupsPreparator m_freeStirrupsMaker;
        private readonly IXEP_ReinfPositionsCalculator m_positionCalculator;
        private IXEP_LongitudinalLayoutData m_longData4Free;
        private IXEP_ShearReinforcementLayoutData m_shearData4Free;

        public XEP_ReinforcementLayout(IXEP_ReinfPositionsCalculator positionCalculator, IXEP_FreeStirrupsPreparator freeStirrupsMaker,
                                       IXEP_FreeBarsPreparator freeBarMaker, IXEP_LayoutReinfPositions positions)
        {
            m_positionCalculator = positionCalculator;
            m_freeBarMaker = freeBarMaker;
            m_freeStirrupsMaker = freeStirrupsMaker;

            // Both managers come from the preparators' resolvers at construction, so they are
            // available before any data is set.
            FreeBarsManager = m_freeBarMaker.FreeBarRes.Resolve();
            FreeStirrupsManager = m_freeStirrupsMaker.FreeStirrupsRes.Resolve();
            IsFreeLayoutActive = false;
            ReinfPositions = positions;
        }


        public IXEP_FreeBarsPropertiesManager FreeBarsManager { get; set; }

        public IXEP_FreeStirrupsPropertiesManager FreeStirrupsManager { get; set; }

        public IXEP_LayoutKey Key { get; set; }

        public IXEP_LayoutReinfPositions ReinfPositions { get; set; }

        public IXEP_LongitudinalLayoutData LongData4Layout { get; set; }

        public IXEP_LongitudinalLayoutData LongData4Free
        {
            get => m_longData4Free;

            set
            {
                // Only data whose LayoutType is eFreeLayout may be stored here; any other type
                // raises an ArgumentException.
                XEP_Exceptions.CheckBool<ArgumentException>(Language.NO_ACTIVELAYOUT_LONGDATA,
                                                            value.LayoutType != XEP_eLayoutType.eFreeLayout);
                m_longData4Free = value;
            }
        }

        public IXEP_ShearReinforcementLayoutData ShearData4Layout { get; set; }

        public IXEP_ShearReinforcementLayoutData ShearData4Free
        {
            get => m_shearData4Free;

            set
            {
                XEP_Exceptions.CheckBool<ArgumentException>(Language.NO_ACTIVELAYOUT_SHEARDATA,
                                                            value.LayoutType != XEP_eLayoutType.eFreeLayout);
                m_shearData4Free = value;
            }
        }

        public bool IsFreeLayoutActive { get; set; }

        public void SetLongData4Change2FreeLayout(IXEP_LongitudinalLayoutData actualData)
        {
            // Null data is rejected before Key is touched.
            XEP_Exceptions.CheckNull<ArgumentException>(Language.NO_ACTIVELAYOUT_LONGDATA, actualData);
            Key.LongitudinalLayoutName = actualData.Name;
            // Both setters share this flag, so the latest call decides it. For example, free
            // longitudinal data followed by named shear data leaves it false.
            IsFreeLayoutActive = actualData.LayoutType == XEP_eLayoutType.eFreeLayout;
            // Free data does not replace LongData4Layout, so the last named longitudinal data
            // stays stored.
            if (IsFreeLayoutActive)
                return;
            LongData4Layout = actualData;
        }

        public void SetShearData4Change2FreeLayout(IXEP_ShearReinforcementLayoutData actualData)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(Language.NO_ACTIVELAYOUT_SHEARDATA, actualData);
            // The shear data must also implement IXEP_IHaveName, or this cast throws
            // InvalidCastException.
            Key.ShearLayoutName = ((IXEP_IHaveName)actualData).Name;
            IsFreeLayoutActive = actualData.LayoutType == XEP_eLayoutType.eFreeLayout;
            if (IsFreeLayoutActive)
                return;
            ShearData4Layout = actualData;
        }

        public void RecalculatePositions(IXEP_ShapeManager shapeManager)
        {
            // With an unrecognized section type, the existing ReinfPositions are kept unchanged.
            // Otherwise the calculator receives this whole layout along with the shape manager.
            if (Key.CrossSectionType != XEP_SectionCheckInterfaces.Infrastructure.XEP_eCrossSectionType.eUnrecognized)
                ReinfPositions = m_positionCalculator.RecalculateLayoutPositions(this, shapeManager);
        }
    }
}
