/*
 * Shared base for curve-member transformations, whose ReverseNodes flips a member's direction by
 * reversing both its curve order and each curve's node order.
 */
using System.Linq;

using DataModelDataAccess.Subtypes;

using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public abstract class NordevanStructuralCurveMemberBaseTransformation<T> : NordevanObjectBaseTransformation<T>
        where T : NordevanStructuralCurveMemberBase
    {
        protected void ReverseNodes(NordevanStructuralCurveMemberBase member)
        {
            // Both levels must be reversed to keep the chain connected: curves [A(n1,n2),
            // B(n2,n3)] become [B(n3,n2), A(n2,n1)], running n3 to n1.
            var curves = member.Curves.Reverse().ToList();
            foreach (var curve in curves)
            {
                var reversedNodeList = curve.Nodes.Reverse();
                curve.Nodes = reversedNodeList;
            }

            member.Curves = curves;
        }
    }
}
