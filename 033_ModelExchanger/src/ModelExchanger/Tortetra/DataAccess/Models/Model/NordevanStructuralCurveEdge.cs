/*
 * Describes one 1D edge of a surface member as a list of curve segments, and marks it as an
 * automatically created curve through IHasCurvesAutoCreation. The DependsOn attribute names the
 * surface member and internal point-connection types this element relies on.
 */
using System;
using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary> NORDEVAN code 4FCA60AD-9308-468B-BD02-3D4E17830029 </summary>
    [NordevanClass("4FCA60AD-9308-468B-BD02-3D4E17830029")]
    [GarveNor.Attributes.DependsOn(typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralPointConnectionAsInternalNode))]
    public class NordevanStructuralCurveEdge : Base.NordevanBaseElement, IHasCurvesAutoCreation
    {
        /// <summary>Reference to the NordevanStructuralSurfaceMember.</summary>
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        //Curve
        /// <summary>Set of curve segments</summary>
        public IEnumerable<Curve> Segments { get; set; }

        /// <summary>
        /// Returns the same value, Curve1D, for every instance.
        /// </summary>
        public AutoCreation CreationType()
        {
            return AutoCreation.Curve1D;
        }

        public bool IsAutoCreation()
        {
           // Returns true for every instance, whatever the segments hold.
           return true;
        }

        public IEnumerable<Curve> GetCurves()
        {
            // Returns the stored sequence as is; it stays null until Segments or SetCurves assigns
            // it.
            return Segments;
        }

        public void SetCurves(IEnumerable<Curve> curves)
        {
            // Replaces the whole segment sequence with the one passed in.
            Segments = curves;
        }

        /// <summary> Store the parent Id </summary>
        public Guid? ParentId { get; set; }
    }
}
