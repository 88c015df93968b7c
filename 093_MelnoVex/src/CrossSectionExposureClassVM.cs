/*
 * Groups cross-section edges by exposure class. Each edge is addressed by part id, opening id and
 * edge index, and each group pairs one class string with its edges. The section holds the groups
 * plus an optional second edge list.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class CssEdgeVM
    {
        public CssEdgeVM(int partId,int openingId, int edgeIndex)
        {
            PartId = partId;
            OpeningId = openingId;
            EdgeIndes = edgeIndex;
        }
        public int PartId { get; set; }
        public int OpeningId { get; set; }

        public int EdgeIndes { get; set; }
    }

    public class EdgesExposureClassVM
    {
        public EdgesExposureClassVM()
        {
            ExposureClass = "";
            Edges = new List<CssEdgeVM>();
        }
        public string ExposureClass { get; set; }

        public IList<CssEdgeVM> Edges { get; set; }
    }
    public class CrossSectionExposureClassVM
    {
        public CrossSectionExposureClassVM()
        {
            EdgesExpClass = new List<EdgesExposureClassVM>();
            NonExistedEdges = null;
        }
        public CrossSectionExposureClassVM(CrossSectionExposureClassVM source)
        {
            EdgesExpClass = new List<EdgesExposureClassVM>(source.EdgesExpClass);
            // Null stays null in the copy, which keeps the difference between no list and an empty
            // one. The group objects themselves are shared with the source.
            NonExistedEdges = source.NonExistedEdges != null? new List<CssEdgeVM>(source.NonExistedEdges):null;
        }
        public IList<EdgesExposureClassVM> EdgesExpClass { get; set; }

        public IList<CssEdgeVM> NonExistedEdges { get; set; }
    }
}
