/*
 * Collects every internal node held by model objects that support internal nodes into one flat
 * list for import. Each node's name, id and X, Y, Z are copied, and the owning object is recorded
 * as Parent. When there is nothing to scan, an empty list is returned instead of null.
 */
using GarveNor.Mappers;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils
{
  public class NordevanInternalNodesHelper : INordevanInternalNodesHelper
  {
    /// <summary>
    /// There is no other way to do this than to go through all the structural elements and look for internal nodes for the structural elements.
    /// </summary>
    public IReadOnlyList<NordevanStructuralPointConnectionAsInternalNode> CreateInternalNodesForImport(NordevanModel nordevanModel)
    {
      var nordevanStructuralPointConnectionAsInternalNodes = new List<NordevanStructuralPointConnectionAsInternalNode>();
      // The null-conditional chain makes a null model, a null AllObjects and an empty AllObjects
      // all end here with the empty list.
      if (nordevanModel?.AllObjects?.Any() != true)
      {
        return nordevanStructuralPointConnectionAsInternalNodes;
      }

      // Only objects that implement the internal-node interface are scanned, and the rest are
      // skipped.
      var internalNodeAllowed = nordevanModel.AllObjects.OfType<INordevanIHasInternalNodes>().ToList();
      
      if(internalNodeAllowed?.Any() != true)
      {
        return nordevanStructuralPointConnectionAsInternalNodes;
      }

      foreach (var nordevanStructuralElement in internalNodeAllowed)
      {
        // Each node adds one entry, so an element with two nodes gives two entries that share the
        // same Parent. The output follows the order of AllObjects, then the order of each
        // element's nodes.
        foreach (var nordevanStructuralPointConnection in nordevanStructuralElement.InternalNodes)
        {
          nordevanStructuralPointConnectionAsInternalNodes.Add(new NordevanStructuralPointConnectionAsInternalNode()
          {
            Name = nordevanStructuralPointConnection.Name,
            Id = nordevanStructuralPointConnection.Id,
            X = nordevanStructuralPointConnection.X,
            Y = nordevanStructuralPointConnection.Y,
            Z = nordevanStructuralPointConnection.Z,
            Parent = nordevanStructuralElement
          });
        }
      }

      return nordevanStructuralPointConnectionAsInternalNodes;
    }
  }
}
