using System;
using System.Collections.Generic;
using SlimDX;

namespace Dormebex.NUtilLibrary
{
    public partial class CTessellation
    {
        /// <summary>
        /// Cuts every face of the polyhedron into triangles with the GLU tessellator. A face is a list of signed,
        /// 1-based edge numbers; its edges form one or more closed loops (the outer contour and its holes, odd winding
        /// rule). Every face gets its own vertices, carrying the face normal (flat shading); colours are left to the
        /// caller.
        /// </summary>
        public unsafe CVertexIndex Tesselate(CElementPolyeder polyeder)
        {
            if (this.tessobj == null)
                this.tessobj = GLU.gluNewTess();
            List<CustomVertex.PositionNormalColored> vertices = new List<CustomVertex.PositionNormalColored>();
            List<int> indices = new List<int>();
            GLU.gluTessCallback(this.tessobj, vertexData => indices.Add(vertexData));
            double* coords = stackalloc double[3];
            foreach (CElementFace face in polyeder.face)
            {
                List<List<CElementPoint>> contours = GetContours(polyeder, face);
                Vector3 normal = GetNormal(contours);
                GLU.gluTessNormal(this.tessobj, normal.X, normal.Y, normal.Z);
                GLU.gluTessBeginPolygon(this.tessobj);
                foreach (List<CElementPoint> contour in contours)
                {
                    GLU.gluTessBeginContour(this.tessobj);
                    foreach (CElementPoint point in contour)
                    {
                        CustomVertex.PositionNormalColored vertex = new CustomVertex.PositionNormalColored();
                        vertex.Position = new Vector3((float)point.X, (float)point.Y, (float)point.Z);
                        vertex.Normal = normal;
                        coords[0] = point.X;
                        coords[1] = point.Y;
                        coords[2] = point.Z;
                        GLU.gluTessVertex(this.tessobj, coords, vertices.Count);
                        vertices.Add(vertex);
                    }
                    GLU.gluTessEndContour(this.tessobj);
                }
                GLU.gluTessEndPolygon(this.tessobj);
            }
            CVertexIndex vertexIndex = new CVertexIndex(vertices.Count, indices.Count);
            vertices.CopyTo(vertexIndex.vertex);
            indices.CopyTo(vertexIndex.index);
            return vertexIndex;
        }

        /// <summary>
        /// Walks the face's edges (a negative number walks the edge backwards); a loop is closed when an edge ends at
        /// the point the loop began with, and the next edge begins a new loop.
        /// </summary>
        private static List<List<CElementPoint>> GetContours(CBaseElementPolyeder polyeder, CElementFace face)
        {
            List<List<CElementPoint>> contours = new List<List<CElementPoint>>();
            List<CElementPoint> contour = null;
            int first = 0;
            for (int i = 0; i < face.Count; ++i)
            {
                int number = face[i];
                CElementEdge edge = polyeder.edge[Math.Abs(number) - 1];
                int begin = number > 0 ? edge.begin : edge.end;
                int end = number > 0 ? edge.end : edge.begin;
                if (contour == null)
                {
                    contour = new List<CElementPoint>();
                    first = begin;
                }
                contour.Add(polyeder.point[begin - 1]);
                if (end == first)
                {
                    contours.Add(contour);
                    contour = null;
                }
            }
            if (contour != null)
                contours.Add(contour);
            return contours;
        }

        /// <summary>Newell's normal of the face, of unit length (zero for a degenerate face).</summary>
        private static Vector3 GetNormal(List<List<CElementPoint>> contours)
        {
            double x = 0, y = 0, z = 0;
            foreach (List<CElementPoint> contour in contours)
            {
                for (int i = 0; i < contour.Count; ++i)
                {
                    CElementPoint a = contour[i];
                    CElementPoint b = contour[(i + 1) % contour.Count];
                    x += (a.Y - b.Y) * (a.Z + b.Z);
                    y += (a.Z - b.Z) * (a.X + b.X);
                    z += (a.X - b.X) * (a.Y + b.Y);
                }
            }
            double length = Math.Sqrt(x * x + y * y + z * z);
            if (length == 0)
                return new Vector3(0, 0, 0);
            return new Vector3((float)(x / length), (float)(y / length), (float)(z / length));
        }
    }
}
