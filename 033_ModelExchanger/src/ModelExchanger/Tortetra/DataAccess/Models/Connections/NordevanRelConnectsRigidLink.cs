/*
 * Rigid link between two point connections held in one list, where index 0 is Master and index 1
 * is Slave. The constructor fills both slots so that Master and Slave work at once, and assigning
 * Nodes replaces the list with a copy.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.Attributes;
using GarveNor.CodeContracts;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
    [NordevanClass("5A3B44E9-D820-4539-B52E-A2230C78495B")]
    [DependsOn(
        typeof(NordevanStructuralCurveMember),
        typeof(NordevanStructuralCurveMemberRib),
        typeof(NordevanStructuralSurfaceMember),
        typeof(NordevanStructuralSurfaceMemberOpening),
        typeof(NordevanStructuralSurfaceMemberRegion),
        typeof(NordevanStructuralPointConnection),
        typeof(NordevanStructuralPointSupportNode),
        typeof(NordevanStructuralPointConnectionAsInternalNode)
    )]
    public class NordevanRelConnectsRigidLink : NordevanBaseElement
    {
        public HingesPosition HingesPosition { get; set; } = default(HingesPosition);

        /// <summary>
        /// Backing list shared by Nodes, Master and Slave. Nodes returns a read-only wrapper over
        /// this list, so a later Master or Slave assignment shows through a Nodes view obtained
        /// earlier.
        /// </summary>
        private List<NordevanStructuralPointConnection> nodes;
        public IReadOnlyList<NordevanStructuralPointConnection> Nodes
        {
            get => nodes.AsReadOnly();
            // The value is checked for at least two elements and copied with ToList, so the
            // caller's collection is not shared; any elements past index 1 are kept, but nothing
            // here reaches them.
            set => nodes = Guard.HasAtLeastNElements(value, 2, "Nodes have to have 2 items").ToList();
        }

        public NordevanStructuralPointConnection Master
        {
            get => nodes.ElementAt(0);
            set => nodes[0] = value;
        }

        public NordevanStructuralPointConnection Slave
        {
            get => nodes.ElementAt(1);
            set => nodes[1] = value;
        }

        public NordevanRelConnectsRigidLink()
        {
            nodes = new List<NordevanStructuralPointConnection>();
            nodes.Add(new NordevanStructuralPointConnection());
            nodes.Add(new NordevanStructuralPointConnection());
        }
    }
}
