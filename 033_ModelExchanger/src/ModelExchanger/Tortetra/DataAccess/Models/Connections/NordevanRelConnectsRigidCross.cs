/*
 * Cross-link between a master and a slave curve member, holding a link type, a hinge library type,
 * and a stiffness value with a stiffness type for each translation and rotation axis.
 * IsValidForExportToNordevan flags any nonlinear axis or a library hinge.
 * MessageForExportToNordevan builds export notes from the same checks, so the two methods must be
 * changed together when a case is added.
 */
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
    /// <summary>
    /// Cross-link between two curve members. Export is lossy for nonlinear stiffness types and
    /// library hinges; IsValidForExportToNordevan and MessageForExportToNordevan report those cases.
    /// </summary>
    [NordevanClass("0CE7AF12-7A9D-4DEC-B8D9-C81562C2DF9F")]
    [DependsOn(typeof(NordevanStructuralCurveMember))]
    public class NordevanRelConnectsRigidCross : NordevanBaseElement
    {
        /// <summary>
        /// The two member references carry no property attribute, unlike the link settings below,
        /// and start as null.
        /// </summary>
        public NordevanStructuralCurveMember Member1DMaster { get; set; }

        public NordevanStructuralCurveMember Member1DSlave { get; set; }

        /// <summary>
        /// Defaults to eCrossLinkFixed, which the enum also names StiffCross; the link type plays
        /// no part in the export checks.
        /// </summary>
        [NordevanProperty("0BFB273B-7466-47f9-9B3D-4E7864EF4814")]
        public CrossLinkType Type { get; set; } = CrossLinkType.eCrossLinkFixed;

        /// <summary>
        /// Defaults to the standard hinge; setting eCrossLinkFiLibrary (alias Hinge) is enough on
        /// its own to make the link invalid for export.
        /// </summary>
        [NordevanProperty("84D2B6F8-1A88-44b5-B829-3A61DC49435C", false)]
        public CrossLinkLibType HingeType { get; set; } = CrossLinkLibType.eCrossLinkFiStandard;

        /// <summary>
        /// Each axis pairs a stiffness value with a stiffness type. All six types default to
        /// eCrossLinkRigid and all values to 0, so a newly built link passes the export check.
        /// These properties use Low priority, which the enum also names AfterSetters.
        /// </summary>
        [NordevanProperty("A0C2EE3D-ECC5-4e17-85D5-3184F436FE78", NordevanPropertyPriority.Low)]
        public double TranslationX { get; set; }

        [NordevanProperty("641705AC-053D-47f7-ABEE-B64D81D76994", NordevanPropertyPriority.Low)]
        public CrossLinkStiffType TranslationTypeX { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

        [NordevanProperty("96A35A65-C02A-4058-9E4F-87C16D638414", NordevanPropertyPriority.Low)]
        public double TranslationY { get; set; }

        [NordevanProperty("F4F9CA00-B203-45b0-9309-54383DCA4117", NordevanPropertyPriority.Low)]
        public CrossLinkStiffType TranslationTypeY { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

        [NordevanProperty("6E3ABC10-4321-4925-B48E-A49A59D78B03", NordevanPropertyPriority.Low)]
        public double TranslationZ { get; set; }

        [NordevanProperty("1D4FBD5C-8DF0-467c-AF4A-9F5536C20E9A", NordevanPropertyPriority.Low)]
        public CrossLinkStiffType TranslationTypeZ { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

        [NordevanProperty("C0EB11B7-1695-46fd-A208-632FB2955FB0", NordevanPropertyPriority.Low)]
        public double RotationX { get; set; }

        [NordevanProperty("A603E7B6-2897-4ce1-88A6-8AFA3C4ACD79", NordevanPropertyPriority.Low)]
        public CrossLinkStiffType RotationTypeX { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

        [NordevanProperty("C30E3EDE-6238-4ef9-91FE-D3ADE65F5D44", NordevanPropertyPriority.Low)]
        public double RotationY { get; set; }

        [NordevanProperty("690BC077-C6F5-4f0b-8B9C-6081EF8C5165", NordevanPropertyPriority.Low)]
        public CrossLinkStiffType RotationTypeY { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

        [NordevanProperty("0EC592E5-F556-41eb-886D-8DCE3FA260D7", NordevanPropertyPriority.Low)]
        public double RotationZ { get; set; }

        [NordevanProperty("55A5C062-DD5A-4144-BAE3-91920B8E36FB", NordevanPropertyPriority.Low)]
        public CrossLinkStiffType RotationTypeZ { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

        /// <summary>
        /// Optional Guid of a parent element; null when there is none.
        /// </summary>
        public Guid? ParentId { get; set; }

        /// <summary>
        /// Returns false when any of the six axis types is eCrossLinkNonLinear or the hinge is the
        /// library type; Type and the numeric values are never consulted. Example: if only
        /// RotationTypeY is nonlinear, the result is false.
        /// </summary>
        public bool IsValidForExportToNordevan()
        {
            if (TranslationTypeX == CrossLinkStiffType.eCrossLinkNonLinear ||
                TranslationTypeY == CrossLinkStiffType.eCrossLinkNonLinear ||
                TranslationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear ||
                RotationTypeX == CrossLinkStiffType.eCrossLinkNonLinear ||
                RotationTypeY == CrossLinkStiffType.eCrossLinkNonLinear ||
                RotationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear ||
                HingeType == CrossLinkLibType.eCrossLinkFiLibrary)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends one line per unsupported setting, each ending in Environment.NewLine, in a fixed
        /// order: hinge, translation X, Y and Z, then rotation X, Y and Z. A header naming the link
        /// comes first. Every condition that appends a line also makes IsValidForExportToNordevan
        /// false, so a valid link gives an empty string. Example: a library hinge plus a nonlinear
        /// RotationTypeZ gives the header, the library-coupler line and the rotation cross-link
        /// line, three lines in all.
        /// </summary>
        public string MessageForExportToNordevan()
        {
            string message = string.Empty;
            // The header is added once, however many notes follow it.
            if (!IsValidForExportToNordevan())
            {
                message += $"NordevanRelConnectsRigidCross(Cross-link) {Name} is exported with following notes: {Environment.NewLine}";
            }

            if (HingeType == CrossLinkLibType.eCrossLinkFiLibrary)
            {
                message += $"Library couplers are not supported in SAF. Cross-link was exported as fixed{Environment.NewLine}";
            }

            // Translation X, Y and Z notes name member 1, member 2 and the cross-link in that
            // order; the rotation notes use the same mapping.
            if (TranslationTypeX == CrossLinkStiffType.eCrossLinkNonLinear)
            {
                message += $"Nonlinear functions are not supported in SAF. u member 1 exported as Rigid.{Environment.NewLine}";
            }

            if (TranslationTypeY == CrossLinkStiffType.eCrossLinkNonLinear)
            {
                message += $"Nonlinear functions are not supported in SAF. u member 2 exported as Rigid.{Environment.NewLine}";
            }

            if (TranslationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear)
            {
                message += $"Nonlinear functions are not supported in SAF. u member cross-link exported as Rigid.{Environment.NewLine}";
            }

            if (RotationTypeX == CrossLinkStiffType.eCrossLinkNonLinear)
            {
                message += $"Nonlinear functions are not supported in SAF. fi member 1 exported as Rigid.{Environment.NewLine}";
            }

            if (RotationTypeY == CrossLinkStiffType.eCrossLinkNonLinear)
            {
                message += $"Nonlinear functions are not supported in SAF. fi member 2 exported as Rigid.{Environment.NewLine}";
            }

            if (RotationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear)
            {
                message += $"Nonlinear functions are not supported in SAF. fi member cross-link exported as Rigid.{Environment.NewLine}";
            }

            return message;
        }
    }
}
