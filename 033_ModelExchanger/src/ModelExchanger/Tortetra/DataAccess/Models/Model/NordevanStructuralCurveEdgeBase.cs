using System;
using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <inheritdoc />
    /// <summary> NORDEVAN code 4FCA60AD-9308-468B-BD02-3D4E17830029 </summary>
    public abstract class NordevanStructuralCurveEdgeBase<TReference> : Base.NordevanBaseElement, IHasCurvesAutoCreation
        where TReference : Base.NordevanBaseElement
    {
        /// <summary>Reference to the NordevanStructuralSurfaceMember.</summary>
        [NordevanGeomReference]
        public TReference Member2D { get; set; }

        //Curve
        /// <summary>Set of curve segments</summary>
        public IEnumerable<Curve> Segments { get; set; }

        /// <inheritdoc />
        public AutoCreation CreationType()
        {
            // This is the same fixed Curve1D answer as the non-generic edge class.
            return AutoCreation.Curve1D;
        }

        /// <inheritdoc />
        public bool IsAutoCreation()
        {
            // This is always true, so every derived edge is auto-created.
            return true;
        }

        /// <inheritdoc />
        public IEnumerable<Curve> GetCurves()
        {
            // This may return null, because Segments has no default.
            return Segments;
        }

        /// <inheritdoc />
        public void SetCurves(IEnumerable<Curve> curves)
        {
            // The enumerable is stored by reference, with no materialisation.
            Segments = curves;
        }

        /// <summary> Store the parent Id </summary>
        public Guid? ParentId { get; set; }
    }
}
