/*
 * Describes a load panel with its edges, curve members, local axis settings and load distribution
 * options, and decides how it can be exported. IsExportToNordevanError flags the one panel type
 * that cannot be exported, and ErrorMessageForExportToNordevan builds text only when that flag is
 * set. IsExportToNordevanWarning flags two kinds of setting that are exported in a changed form: a
 * transfer method other than tributary area, and any selection that IsValidTypeSelection rejects.
 * MessageForExportToNordevan adds a header when a warning applies, then a note for selections and
 * a note for the transfer method.
 */
using System;
using System.Collections.Generic;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("7B422CC0-6394-403b-8386-1584D5E5E4FD")]
    [DependsOn(typeof (NordevanStructuralCurveMemberRib), typeof(NordevanStructuralCurveEdge), typeof(NordevanStructuralSurfaceMemberOpening), typeof(NordevanStructuralSurfaceMemberRegion))]
    public sealed class NordevanStructuralSurfaceActionDistribution : NordevanBaseElement, IHasEdges, IHasLayer, IHasLCSAdjustment<Member2DLCSType>
    {
        /// <summary>
        /// Both collections start empty, not null.
        /// </summary>
        public IEnumerable<Curve> Edges { get; set; } = new List<Curve>();
        public IEnumerable<NordevanStructuralCurveMember> Members1D { get; set; } = new List<NordevanStructuralCurveMember>();

        [NordevanProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F", NordevanPropertyPriority.Low)]
        public Member2DLCSType LCSType { get; set; }

        [NordevanProperty("C118B81C-1220-4eb5-8E44-1E07C8E9FCFE", NordevanPropertyPriority.Low)]
        public double LCSRotation { get; set; }

        [NordevanProperty("B2A52058-32CC-490e-A29E-814A2EEB376F", NordevanPropertyPriority.Low)]
        public double LCSVectX { get; set; }

        [NordevanProperty("97A685A1-5C11-44e2-BA33-AE193439F393", NordevanPropertyPriority.Low)]
        public double LCSVectY { get; set; }

        [NordevanProperty("6BF4038A-2BF8-4d47-A85B-6A038F5ED063", NordevanPropertyPriority.Low)]
        public double LCSVectZ { get; set; }

        /// <summary>
        /// Shares its identifier with LCSType, but it is a double and passes false to the
        /// attribute.
        /// </summary>
        [NordevanProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F", false)]
        public double LCSTypeDefault { get; set; }

        [NordevanProperty("CF40AB76-1538-4aaa-9E12-A5590CCE6921")]
        public double SlabLocalAxis { get; set; }

        /// <summary>
        /// Defaults to eLoadToNodes, so a new panel raises no export error.
        /// </summary>
        [NordevanProperty("C8983825-6D71-48a4-9463-FFD8E34E7E9D")]
        public LoadPanelsTypeSurfaceActionDistribution LoadPanelsType { get; set; }= LoadPanelsTypeSurfaceActionDistribution.eLoadToNodes;

        [NordevanProperty("1BAB9B24-06D8-4534-9829-31C33A8414DC", NordevanPropertyPriority.Low)]
        public LoadDirectionSurfaceActionDistribution LoadDirection { get; set; } = LoadDirectionSurfaceActionDistribution.eDirX;

        /// <summary>
        /// All three selections default to eSelectionAll, which IsValidTypeSelection accepts, so
        /// the defaults raise no warning.
        /// </summary>
        [NordevanProperty("3E92C6E0-B199-4132-A489-1308AD7A76F6", NordevanPropertyPriority.Low)]
        public TypeSelectionSurfaceActionDistribution TypeSelectionNodes { get; set; }= TypeSelectionSurfaceActionDistribution.eSelectionAll;

        [NordevanProperty("0D503EFB-CE24-4cc5-A802-3722464AA5A1", NordevanPropertyPriority.Low)]
        public TypeSelectionSurfaceActionDistribution TypeSelectionEdges { get; set; } = TypeSelectionSurfaceActionDistribution.eSelectionAll;

        [NordevanProperty("45307C01-416A-4eb6-A4C5-185B77C9D9AA", NordevanPropertyPriority.Low)]
        public TypeSelectionSurfaceActionDistribution TypeSelectionBeams { get; set; } = TypeSelectionSurfaceActionDistribution.eSelectionAll;

        /// <summary>
        /// The default eGenerMethodTributaryArea is the only transfer method that raises no
        /// warning.
        /// </summary>
        [NordevanProperty("86690B53-5265-490D-B1A3-3E78304F32B2")]
        public LoadTransferMethodSurfaceActionDistribution LoadTransferMethod { get; set; } = LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea;

        [NordevanProperty("35E4A750-E358-11D4-AE4C-000000000000", NordevanPropertyPriority.Low)]
        public string Layer { get;  set; }

        /// <summary>
        /// True only for eLoadToOpeningEdges; every other panel type returns false.
        /// </summary>
        public bool IsExportToNordevanError()
        {
            if (LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when no error applies. Otherwise it returns a header naming the
        /// panel followed by the reason line, each ended with Environment.NewLine.
        /// </summary>
        public string ErrorMessageForExportToNordevan()
        {
            string errorMessage = string.Empty;
            if (!IsExportToNordevanError())
            {
                return errorMessage;
            }
            errorMessage += "NordevanStructuralSurfaceActionDistribution(Load panel) '" + Name + "' can not be exported to nordevan: " + Environment.NewLine;
            // This is the only error rule, so this branch is always taken once the header has been
            // added.
            if (LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges)
            {
                errorMessage += "Panel type 'to opening edges' is invalid." + Environment.NewLine;
            }
            return errorMessage;
        }

        public bool IsExportToNordevanWarning()
        {
            // For example, TypeSelectionEdges set to eSelectionByType with tributary area transfer
            // returns true, because IsValidTypeSelection returns false for the edges.
            if (LoadTransferMethod != LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea ||
                !IsValidTypeSelection(TypeSelectionNodes) ||
                !IsValidTypeSelection(TypeSelectionEdges)||
                !IsValidTypeSelection(TypeSelectionBeams) )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only eSelectionByType is rejected, and every other value counts as valid. Despite the
        /// parameter name, it is also called for edges and beams.
        /// </summary>
        public bool IsValidTypeSelection(TypeSelectionSurfaceActionDistribution typeSelectionNodes)
        {
            if(typeSelectionNodes == TypeSelectionSurfaceActionDistribution.eSelectionByType)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns empty when no warning applies. With TypeSelectionBeams set to by type and a
        /// non-tributary method, the result is the header, then the selection note, then the
        /// transfer note.
        /// </summary>
        public string MessageForExportToNordevan()
        {
            string messageExport = string.Empty;
            if (IsExportToNordevanWarning())
            {
                messageExport += "NordevanStructuralSurfaceActionDistribution(Load panel) '" + Name + "' is exported with following notes: " + Environment.NewLine;
            }
            // This check must match the one in IsExportToNordevanWarning, or notes could appear without
            // their header.
            if (!IsValidTypeSelection(TypeSelectionNodes) ||
                !IsValidTypeSelection(TypeSelectionEdges)||
                !IsValidTypeSelection(TypeSelectionBeams))
            {
                // Added once, even when several selections are set to by type.
                messageExport += TypeSelectionMsg();
            }
            if (LoadTransferMethod != LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea)
            {
                messageExport += "Load transfer method is not supported. Load transfer method exported as 'Tributary area'." + Environment.NewLine;
            }
            return messageExport;
        }

        public string TypeSelectionMsg()
        {         
            return "Selection of entities 'By type' is invalid. Selection exported as 'All' " + Environment.NewLine;
        }
    }
}
