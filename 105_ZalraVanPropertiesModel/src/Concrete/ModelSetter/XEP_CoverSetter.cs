/*
 * Writes the concrete cover of a reinforcement layout into the member data of an EMD directory.
 * Run stores the layout's cross-section type and then calls FillCover. FillCover returns early
 * when the layout has no shear data. Otherwise it builds one longitudinal IO and adds one named
 * item per cover edge, where the edges depend on the member type. Each item is marked as user
 * cover for a free layout and as auto cover for any other layout. The IO is stored under the
 * member type's EMD string.
 */
using System;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Infrastructure;
using ZalraVanProperties.Model.ResTrans;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.Infrastructure;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.ModelSetter
{
    /// <summary>
    /// The cover setter, that sets the cover data of the active layout into IXEP_EmdDirectory
    /// </summary>
    public class XEP_CoverSetter : IXEP_CoverSetter, IXEP_EmdItemSetter
    {
        /// <summary>
        /// Set only by Run and read by GetColumnCoverValue, so it always holds the type of the
        /// layout currently being filled.
        /// </summary>
        private XEP_eCrossSectionType m_cssType;

        protected readonly IXEP_EmdDirectory m_emdDir;

        public XEP_CoverSetter(IXEP_EmdDirectory emdDir)
        {
            m_emdDir = emdDir;
        }

        public void Run(IXEP_ReinforcementLayout activeLayout)
        {
            // This must come before FillCover, because the column branch chooses its cover value
            // from this field.
            m_cssType = activeLayout.Key.CrossSectionType;
            FillCover(activeLayout);
        }

        private void FillCover(IXEP_ReinforcementLayout activelayout)
        {
            if (activelayout.ShearData4Layout == null) // no shear data, no cover
            {
                // Nothing is written to the directory in this case.
                return;
            }

            IXEP_CoverData cover = activelayout.ShearData4Layout.Cover;
            IXEP_LongitudinalIO coverIO = XEP_EmdFactory.CreateLongitudinalIO();

            // A layout whose longitudinal layout type is free gets user cover, and every other
            // layout type gets auto cover. All items of one call share this value.
            XEP_eTypeOfCover coverType = IsFreeLayout(activelayout) ? XEP_eTypeOfCover.eUser : XEP_eTypeOfCover.eAuto;
            // Beam and wall get three items, column gets one, and beam as slab gets two. Any other
            // member type throws, so SetLongitudinal is not reached.
            switch (activelayout.Key.MemberType)
            {
                case XEP_eMemberType.eBeam:
                case XEP_eMemberType.eWall:
                    FillCoverBeam(coverIO, cover, coverType);
                    break;

                case XEP_eMemberType.eColumn:
                    FillCoverColumn(coverIO, cover, coverType);
                    break;

                case XEP_eMemberType.eBeamAsSlab:
                    FillCoverBeamSlab(coverIO, cover, coverType);
                    break;

                default:
                    XEP_Exceptions.Throw<NotImplementedException>(Language.MEMBER_TYPE_TO_METHOD);
                    break;
            }

            // The helper turns the member type into the EMD string, and that string decides where
            // the cover items are stored.
            m_emdDir.MemberDataFromSetupFile.SetLongitudinal(coverIO, Recognizer.Helpers.XEP_RecognizeHelper.GetMemberTypeEmdString(activelayout.Key.MemberType));
        }

        private bool IsFreeLayout(IXEP_ReinforcementLayout activelayout)
        {
            if (activelayout.LongData4Layout.LayoutType == XEP_eLayoutType.eFreeLayout)
                return true;

            return false;
        }

        /// <summary>
        /// Items are added in the order Upper, Lower, Side, and they take the top, bottom and side
        /// edge covers.
        /// </summary>
        private void FillCoverBeam(IXEP_LongitudinalIO coverIO, IXEP_CoverData cover, XEP_eTypeOfCover coverType)
        {
            coverIO.LongItems.Add(CreateLongitudinalItem("Upper", cover.TopEdgeCover, coverType));
            coverIO.LongItems.Add(CreateLongitudinalItem("Lower", cover.BottomEdgeCover, coverType));
            coverIO.LongItems.Add(CreateLongitudinalItem("Side", cover.SideEdgeCover, coverType));
        }

        private void FillCoverColumn(IXEP_LongitudinalIO coverIO, IXEP_CoverData cover, XEP_eTypeOfCover coverType)
        {
            coverIO.LongItems.Add(CreateLongitudinalItem("Main", GetColumnCoverValue(cover), coverType));
        }

        /// <summary>
        /// Like the beam case, but without the Side item.
        /// </summary>
        private void FillCoverBeamSlab(IXEP_LongitudinalIO coverIO, IXEP_CoverData cover, XEP_eTypeOfCover coverType)
        {
            coverIO.LongItems.Add(CreateLongitudinalItem("Upper", cover.TopEdgeCover, coverType));
            coverIO.LongItems.Add(CreateLongitudinalItem("Lower", cover.BottomEdgeCover, coverType));
        }

        /// <summary>
        /// A circular section uses the uniform cover. Any other section, for example a rectangular
        /// column, uses the top edge cover as its single Main value.
        /// </summary>
        private double GetColumnCoverValue(IXEP_CoverData cover)
        {
            if (m_cssType == XEP_eCrossSectionType.eCircle)
            {
                return cover.UniformEdgeCover;
            }
            else
            {
                return cover.TopEdgeCover;
            }
        }

        /// <summary>
        /// The cover type enum is stored as an integer produced by the recognize helper, not as the
        /// enum itself.
        /// </summary>
        private static IXEP_LongitudinalItemIO CreateLongitudinalItem(string name, double cover, XEP_eTypeOfCover coverType)
        {
            IXEP_LongitudinalItemIO lineItemIO = XEP_EmdFactory.CreateLongitudinalItemIO();
            lineItemIO.Name = name;
            lineItemIO.Cover = cover;
            lineItemIO.TypeOfCover = Recognizer.Helpers.XEP_RecognizeHelper.GetIntFromCoverType(coverType);
            return lineItemIO;
        }
    }
}
