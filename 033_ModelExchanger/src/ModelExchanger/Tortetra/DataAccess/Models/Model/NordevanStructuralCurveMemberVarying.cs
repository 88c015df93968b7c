/*
 * Describes a curve member built from a list of segments, each with a begin and an end
 * cross-section, and linked to a parent beam by ParentBeamId. IsValidForImport rejects a null or
 * empty list and any segment that lacks either cross-section.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("88B256F1-527E-4CC8-B78F-87BE44CF2E04")]
    [DependsOn(typeof(NordevanStructuralCrossSection))]
    public sealed class NordevanStructuralCurveMemberVarying : NordevanBaseElement
    {
        /// <summary>
        /// Starts as an empty list, so IsValidForImport returns false until segments are assigned.
        /// </summary>
        public IReadOnlyList<NordevanArbitraryDefinitionSegment> Segments { get; set; } = new List<NordevanArbitraryDefinitionSegment>();

        /// <summary>
        /// Stays Guid.Empty until a parent beam id is assigned.
        /// </summary>
        public Guid ParentBeamId { get; set; } = Guid.Empty;

        /// <summary>
        /// Importable when it has segments and each segment has both of its cross-sections.
        /// </summary>
        public bool IsValidForImport() => Segments != null && Segments.Count > 0 && Segments.All(segment => segment.CrossSectionBegin != null && segment.CrossSectionEnd != null);
    }
}
