/*
 * Rigid link from a point connection to a surface member or an internal curve edge, on a first or
 * second side, with an optional edge index for each side. The first side wins everywhere: edge
 * lookup, edge validation and element lookup check the first-side references before the second.
 * SetElement and SetEdgeIndex fill only the first side.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.Attributes;
using GarveNor.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
    [NordevanClass("C11BF9CE-05F3-4900-9DE9-4603D6275CCE")]
    [DependsOn(
        typeof(NordevanStructuralCurveEdge),
        typeof(NordevanStructuralSurfaceMember),
        typeof(NordevanStructuralSurfaceMemberOpening),
        typeof(NordevanStructuralSurfaceMemberRegion),
        typeof(NordevanStructuralPointConnection),
        typeof(NordevanStructuralPointConnectionAsInternalNode)
    )]
    public class NordevanRelConnectsRigidMember : NordevanBaseElement
    {
        public NordevanStructuralPointConnection Node { get; set; }

        public NordevanStructuralSurfaceMember Member2DFirst { get; set; }

        public NordevanStructuralSurfaceMember Member2DSecond { get; set; }

        public NordevanStructuralCurveEdge InternalEdgeFirst { get; set; }

        public NordevanStructuralCurveEdge InternalEdgeSecond { get; set; }

        public int? EdgeFirst { get; set; }

        public int? EdgeSecond { get; set; }

        /// <summary>
        /// Returns true if Rel has valid structure:
        /// - Must have Node
        /// - Must have one reference on edge
        /// - This edge Has to have a valid index
        /// </summary>
        /// <returns></returns>
        public bool IsValidForImport()
        {
            // The expected reference count is 1, or 2 when InternalEdgeFirst is set. Example:
            // InternalEdgeFirst and Member2DFirst set, EdgeFirst 0 and Node set gives a count of
            // 2, which matches, so the link is valid. Member2DFirst and Member2DSecond both set
            // with no internal edge gives 2 against 1, which is invalid.
            long sum = 1;
            if (InternalEdgeFirst != null)
            {
                sum++;
            }

            if (Node == null || ReferenceCount() != sum || !EdgeValid())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// returns valid index of edge or 1 if not set
        /// </summary>
        /// <returns>index of edge</returns>
        public int GetEdgeForImport()
        {
            // When the link passes IsValidForImport, the chosen index has a value, so the default
            // of 1 applies only to links that fail that check.
            if (Member2DFirst != null || InternalEdgeFirst != null)
            {
                return EdgeFirst ?? 1;
            }

            return EdgeSecond ?? 1;
        }

        public void SetEdgeIndex(int edgeIndex)
        {
            EdgeFirst = edgeIndex;
        }
        
        /// <summary>
        /// Only a surface member or a curve edge is stored, in the first-side slot; other element
        /// types are ignored, and existing references are not cleared.
        /// </summary>
        public void SetElement(NordevanBaseElement nordevanBaseElement)
        {
            Guard.IsNotNull(nordevanBaseElement, nameof(nordevanBaseElement));

            if (nordevanBaseElement is NordevanStructuralSurfaceMember member)
            {
                Member2DFirst = member;
            }

            if (nordevanBaseElement is NordevanStructuralCurveEdge edge)
            {
                InternalEdgeFirst = edge;
            }
        }
        
        /// <summary>
        /// Returns the first non-null reference in the order internal edge first, member first,
        /// member second, internal edge second; returns null if none is set.
        /// </summary>
        public NordevanBaseElement GetElementForImport()
        {
            if (InternalEdgeFirst != null)
            {
                return InternalEdgeFirst;
            }

            if (Member2DFirst != null)
            {
                return Member2DFirst;
            }

            if (Member2DSecond != null)
            {
                return Member2DSecond;
            }

            return InternalEdgeSecond;
        }

        public long ReferenceCount()
        {
            long count = 0;
            if (Member2DFirst != null)
            {
                count++;
            }

            if (Member2DSecond != null)
            {
                count++;
            }

            if (InternalEdgeFirst != null)
            {
                count++;
            }

            if (InternalEdgeSecond != null)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Chooses the side the same way GetEdgeForImport does; an index counts as valid only when
        /// it is set and is zero or more.
        /// </summary>
        public bool EdgeValid()
        {
            if (Member2DFirst != null || InternalEdgeFirst != null)
            {
                return EdgeFirst.HasValue && EdgeFirst.Value >= 0;
            }

            return EdgeSecond.HasValue && EdgeSecond.Value >= 0;
        }
    }
}
