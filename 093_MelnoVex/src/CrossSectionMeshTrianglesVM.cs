/*
 * Splits mesh elements into triangles and gathers nodal results by result type. The constructor
 * that takes a CrossSectionMeshVM walks every element once. For each element it builds eight
 * triangles around the element's ninth point id. It then stores each node's point in Points and
 * the node's value in Results, both keyed by point id. The copy constructor gives the copy its own
 * triangle list, point dictionary and inner result dictionaries.
 */
using System;
using System.Collections.Generic;

namespace MelnoVex
{
    public class CrossSectionMeshTrianglesVM
	{
        public CrossSectionMeshTrianglesVM()
        {
            Triangles = new List<Triangle2D>();
            Points = new Dictionary<int, Point2D>();
            Results = new Dictionary<EElementNodeResultType, Dictionary<int, double>>();
        }
        public CrossSectionMeshTrianglesVM(CrossSectionMeshVM crossSectionMeshVM)
        {
            Triangles = new List<Triangle2D>();
            Points = new Dictionary<int, Point2D>();
            Results = new Dictionary<EElementNodeResultType, Dictionary<int, double>>();
            CreateCrossSectionMeshTriangles(crossSectionMeshVM);
        }

        public CrossSectionMeshTrianglesVM(CrossSectionMeshTrianglesVM source)
        {
            // Point objects are shared with the source, but each inner result dictionary is
            // rebuilt, so changing values in the copy leaves the source untouched.
            Triangles = new List<Triangle2D>(source.Triangles);
            Points = new Dictionary<int, Point2D>(source.Points);
            Results = new Dictionary<EElementNodeResultType, Dictionary<int, double>>();
            foreach (var item in source.Results)
            {
                Results.Add(item.Key, new Dictionary<int, double>(item.Value));
            }
        }

        public List<Triangle2D> Triangles { get; set;}
        public Dictionary<int, Point2D> Points { get; set; }

        public Dictionary<EElementNodeResultType, Dictionary<int, double>> Results { get; set; }

        void CreateCrossSectionMeshTriangles(CrossSectionMeshVM mesh)
        {
            foreach (var el in mesh.Elements)
            {
                // Ids 0 to 7 form the ring and id 8 the shared apex. For ids [10..17, 18] this
                // gives (10,11,18) through (16,17,18), and the next line closes the ring with
                // (17,10,18). A PointsIds list with fewer than nine entries throws
                // ArgumentOutOfRangeException.
                for (int i = 0; i < 7; i++)
                    Triangles.Add(new Triangle2D(el.PointsIds[i], el.PointsIds[i + 1], el.PointsIds[8]));
                Triangles.Add(new Triangle2D(el.PointsIds[7], el.PointsIds[0], el.PointsIds[8]));
                foreach (var resultsforEachType in el.ElementNodeData)
                {
                    // Each result type gets its inner dictionary the first time it appears, and
                    // later elements add to that same dictionary.
                    if (!Results.ContainsKey(resultsforEachType.Type))
                    {
                        Results.Add(resultsforEachType.Type, new Dictionary<int, double>());
                    }
                    foreach (var nodeData in resultsforEachType.Values)
                    {
                        // Nodes shared by neighbouring elements reach this point more than once.
                        // Indexer assignment lets the last occurrence win instead of throwing as
                        // Add would.
                        Points[nodeData.Point.Id] = nodeData.Point;
                        Results[resultsforEachType.Type][nodeData.Point.Id] = nodeData.Value;
                    }
                }
            }
        }

    }

    public class ElementNodeResult
    {
        public ElementNodeResult(double x, double y,int id, double value)
        {
            this.Point = new Point2D(x, y, id);
            this.Value = value;
        }

        public Point2D Point { get; set; }
        public double Value {get; set;}

    }

    public class ElementNodeResults
    {
        public ElementNodeResults(EElementNodeResultType type)

        {
            this.Type = type;
            this.Values = new List<ElementNodeResult>();
        }

        public EElementNodeResultType Type { get; set; }

        public List<ElementNodeResult> Values { get; set; }
    }

    public class MeshElementVM
    {
        public MeshElementVM(int id, List<int> partIds)
        {
            Id = id;
            PartIds = partIds;
            Points = null;
            ElementNodeData = new List<ElementNodeResults>();
            PointsIds = new List<int>();
        }
        public int Id { get; set; }
        public List<int> PartIds{ get; set; }
        public Points2dArrayVM Points { get; set; }
        public List<ElementNodeResults> ElementNodeData { get; set; }

        public List<int> PointsIds { get; set; }
    }

    public class CrossSectionMeshVM
    {
        public CrossSectionMeshVM()
        {
            Elements = new List<MeshElementVM>();
        }
        public List<MeshElementVM> Elements { get; set; }
    }
}
