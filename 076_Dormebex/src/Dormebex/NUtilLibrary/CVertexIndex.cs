/*
 * Holds the render-side data for building elements: Direct3D 9 vertex layouts, collision records,
 * a triangle mesh container (CVertexIndex) and a polyhedron (CElementPolyeder) that turns its
 * points, edges and faces into such a mesh. GetVertexIndex builds the mesh on first use and caches
 * it in the vertexIndex field. Faced geometry goes through CTessellation, edge-only tubes go
 * through Geometry_Functions, and flagged or open shells get a reversed copy of every triangle.
 * The cached mesh is shared state: the coloring, texture, matrix and offset methods write straight
 * into it, and SetBasePolyeder drops it. CElementText carries a positioned text label that ==
 * compares with a tolerance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using SlimDX;

namespace Dormebex.NUtilLibrary
{
    public class NativeSettings
    {
        public NativeSettings()
        {
        }
    }

    public class CustomVertex
    {
        public CustomVertex()
        {
        }

        /// <summary>
        /// Position plus a packed ARGB color; Format gives Direct3D 9 the matching flag set, and
        /// the field order follows the order those flags lay out in a vertex.
        /// </summary>
        public struct PositionColored
        {
            public SlimDX.Vector3 Position;
            public int Color;
            public static SlimDX.Direct3D9.VertexFormat Format = SlimDX.Direct3D9.VertexFormat.Position | SlimDX.Direct3D9.VertexFormat.Diffuse;
        };

        /// <summary>
        /// The layout CVertexIndex stores for every mesh vertex; Color receives the int from
        /// Color.ToArgb written by SetCurrentColor and SetColor.
        /// </summary>
        public struct PositionNormalColored
        {
            public SlimDX.Vector3 Position;
            public SlimDX.Vector3 Normal;
            public int Color;
            public static SlimDX.Direct3D9.VertexFormat Format = SlimDX.Direct3D9.VertexFormat.Position | SlimDX.Direct3D9.VertexFormat.Normal | SlimDX.Direct3D9.VertexFormat.Diffuse;
        };

        /// <summary>
        /// Tu and Tv are the single texture coordinate pair that the Texture1 flag announces.
        /// </summary>
        public struct PositionNormalTextured
        {
            public SlimDX.Vector3 Position;
            public SlimDX.Vector3 Normal;
            public float Tu;
            public float Tv;
            public static SlimDX.Direct3D9.VertexFormat Format = SlimDX.Direct3D9.VertexFormat.Position | SlimDX.Direct3D9.VertexFormat.Normal | SlimDX.Direct3D9.VertexFormat.Texture1;
        };
    }

    /// <summary>
    /// Records where two elements meet; the constructor keeps the given CElementPoint reference
    /// rather than copying it.
    /// </summary>
    public class CollisionPoint
    {
        /// <summary>
        ///center of the collision 
        /// </summary>
        public CElementPoint m_Point;

        /// <summary>
        ///first contained element
        /// </summary>
        public Guid m_IdElement1;

        /// <summary>
        ///second contained element
        /// </summary>
        public Guid m_IdElement2;

        /// <summary>
        ///Constructor
        /// </summary>
        /// <param name="point">center of the intersection</param>
        /// <param name="Id1">id of contained element 1</param>
        /// <param name="Id2">id of contained element 2</param>
        public CollisionPoint(CElementPoint point, Guid Id1, Guid Id2)
        {
            m_Point = point;
            m_IdElement1 = Id1;
            m_IdElement2 = Id2;
        }
    }

    public class CollisionResult
    {
        /// <summary>
        ///id of contained element 1
        /// </summary>
        public Guid m_element1;

        /// <summary>
        ///id of contained element 2
        /// </summary>
        public Guid m_element2;

        /// <summary>
        ///volume of intersection
        /// </summary>
        public double m_volume;

        /// <summary>
        ///list of points of intersection region
        /// </summary>
        public List<CElementPoint> m_listVectorValues;

        /// <summary>
        ///list of collisions
        /// </summary>
        public List<CollisionPoint> m_centerPoints;


        /// <summary>
        ///Constructor
        /// </summary>
        /// <param name="centerPoints">list of collisions</param>
        /// <param name="element1">id of contained element 1</param>
        /// <param name="element2">id of contained element 2</param>
        /// <param name="listVectorValues">list of values of vectors of intersection</param>
        public CollisionResult(List<CollisionPoint> centerPoints, Guid element1, Guid element2, List<CElementPoint> listVectorValues)
        {
            // Both lists are kept by reference, so later changes to the caller's lists show here.
            m_centerPoints = centerPoints;
            m_element1 = element1;
            m_element2 = element2;
            m_listVectorValues = listVectorValues;
        }
    }

    /// <summary>
    /// Vertex and index-arrays for building our mesh
    /// </summary>
    public class CVertexIndex
    {
        /// <summary>
        /// Filled by tessellation or from tube points; each entry's Color is overwritten whenever
        /// SetCurrentColor or SetColor runs on the owning polyhedron.
        /// </summary>
        public CustomVertex.PositionNormalColored[] vertex;
        /// <summary>
        /// Triangle list: every three consecutive entries are positions in this object's vertex
        /// array, so GetVertexIndex reads index.Length / 3 triangles.
        /// </summary>
        public int[] index;
        public string texture;

        public int startPositionOfVertex; //Position of the first Vertex of the Element on the VertexDataBuffer
        public int startPositionOfIndex;  //Position of the first Index of the Element on the IndexDataBuffer

        public CVertexIndex(int vertexCount, int indexCount)
        {
            // Array.CreateInstance yields zero-filled arrays of the requested sizes; a negative
            // count throws ArgumentOutOfRangeException.
            this.vertex = (CustomVertex.PositionNormalColored[])System.Array.CreateInstance(typeof(CustomVertex.PositionNormalColored), vertexCount);
            this.index = (int[])System.Array.CreateInstance(typeof(int), indexCount);
            this.texture = null;
            this.startPositionOfVertex = 0;
            this.startPositionOfIndex = 0;
        }
        public CVertexIndex()
        {
            // Empty arrays rather than null, so Length reads and Array.Resize calls elsewhere need
            // no null check.
            this.vertex = (CustomVertex.PositionNormalColored[])System.Array.CreateInstance(typeof(CustomVertex.PositionNormalColored), 0);
            this.index = (int[])System.Array.CreateInstance(typeof(int), 0);
            this.texture = null;
            this.startPositionOfVertex = 0;
            this.startPositionOfIndex = 0;
        }
    }


    public partial class CTessellation : IDisposable
    {
        /// <summary>
        /// Native GLU tessellator handle released in ReleaseTessellator.
        /// </summary>
        unsafe global::GLUtesselator* tessobj;

        private unsafe void ReleaseTessellator()
        {
            // Hands the handle to gluDeleteTess; GetVertexIndex disposes each CTessellation right
            // after its single Tesselate call.
            global::Module1.gluDeleteTess(this.tessobj);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.ReleaseTessellator();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }


    /// <summary>
    /// Adding some extra parameters to the base polyhedron
    /// </summary>
    [Serializable]
    public class CElementPolyeder : CBaseElementPolyeder, ICloneable
    {
        /// <summary>
        /// Cached mesh; null means it is not built yet. Because it is not serialized, a
        /// deserialized polyhedron starts with null and gets a new mesh on the next GetVertexIndex.
        /// </summary>
        [NonSerialized]
        public CVertexIndex vertexIndex; // The vertexIndex-structure

        /// <summary>
        /// color and currentColor hold the ARGB value that SetColor and SetCurrentColor last wrote
        /// to the vertices, alpha included; selectedColor is only stored here and copied by Clone.
        /// </summary>
        public System.Drawing.Color color,
                                    specialColor,
                                    currentColor,
                                    selectedColor;
        /// <summary>
        /// Alpha applied to every vertex color; it defaults to 255 and is replaced by
        /// setSpecialColorAndTransparency when a special color is defined.
        /// </summary>
        public byte specialTransparency;

        /// <summary>
        /// Texture path, not serialized; it reaches the mesh only through SetTexture, which
        /// GetVertexIndex calls on every call.
        /// </summary>
        [NonSerialized]
        public string texture;
        [NonSerialized]
        public Guid materialSurfId;

        /// <summary>
        /// Runs the parameterless constructor first for the default colors, then clones the base
        /// geometry into this instance.
        /// </summary>
        public CElementPolyeder(CBaseElementPolyeder baseElementPolyeder)
            : this()
        {
            this.SetBasePolyeder(baseElementPolyeder);
        }

        /// <summary>
        /// Defaults: no mesh, gray color, opaque transparency 255, empty special and current
        /// colors, dark red selection color, no texture and an empty material surface id.
        /// </summary>
        public CElementPolyeder()
        {
            this.vertexIndex = null;
            this.color = System.Drawing.Color.Gray;
            this.specialColor = Color.Empty;
            this.specialTransparency = 255;
            this.currentColor = Color.Empty;
            this.selectedColor = Color.DarkRed;
            this.materialSurfId = Guid.Empty;
            this.texture = null;
        }

        /// <summary>
        ///	Creates a vertex- and index-array for this polyhedron
        /// </summary>
        /// <returns></returns>
        public CVertexIndex GetVertexIndex()
        {
            // The mesh is built once; later calls only reapply colors and texture to the cached
            // arrays. Edits to the point lists are therefore not reflected until vertexIndex is
            // null again, which SetBasePolyeder does.
            if (this.vertexIndex == null)
            { // Excecutedonce for performance
                // Edge-only elements (no faces, at least one edge) become tubes; anything with
                // faces, and an element with neither faces nor edges, goes to tessellation
                // instead.
                if (this.face.Count == 0 && this.edge.Count > 0)
                {
                    // Defaults for the tube path: loadPart 4, maxcount 5 and loadIntervall 1, all
                    // passed to Create_3D_VertexBuffer_for_Tube.
                    int loadPart = 4;
                    int maxcount = 5;
                    int loadIntervall = 1;
                    int bendingCount = 0;
                    // bendingCount stays 0 when Bendingrolle or its m_Counter is null.
                    if ((object)this.Bendingrolle != null && this.Bendingrolle.m_Counter != null)
                        bendingCount = this.Bendingrolle.m_Counter.Count;
                    // Type bit 65536 raises loadPart to 6 and sizes the buffer with
                    // Check_3D_VertexBuffer_for_Tube; other edge-only elements first get
                    // AddRadius(0, 1.5f) and keep loadPart 4.
                    if (((int)this.type & 65536) != 0)
                    {
                        loadPart = 6;
                        int vertexCount = Dormebex.Functions.Geometry_Functions.Check_3D_VertexBuffer_for_Tube(this, 6, 5);
                        while (vertexCount > int.MaxValue && loadPart > 3)
                        {
                            --loadPart;
                            vertexCount = Dormebex.Functions.Geometry_Functions.Check_3D_VertexBuffer_for_Tube(this, loadPart, 5);
                        }
                        if (vertexCount > int.MaxValue)
                        {
                            if (this.point.Count >= 100 && bendingCount != 0)
                                loadPart = 4;
                            else
                                loadPart = 6;
                            maxcount = 1;
                            vertexCount = Dormebex.Functions.Geometry_Functions.Check_3D_VertexBuffer_for_Tube(this, loadPart, 1);
                            while (vertexCount > int.MaxValue && loadPart > 3)
                            {
                                --loadPart;
                                vertexCount = Dormebex.Functions.Geometry_Functions.Check_3D_VertexBuffer_for_Tube(this, loadPart, 1);
                            }
                            if (vertexCount > int.MaxValue)
                                loadIntervall = vertexCount / int.MaxValue + 1;
                        }
                    }
                    else
                        this.AddRadius(0, 1.5f);
                    // This branch leaves this.vertexIndex to whatever
                    // Create_3D_VertexBuffer_for_Tube does; if it stays null, the color and
                    // texture calls below skip it and null is returned.
                    Dormebex.Functions.Geometry_Functions.Create_3D_VertexBuffer_for_Tube(this, loadPart, maxcount, loadIntervall);
                }
                else
                {
                    // A fresh tessellator is used for each build; Tesselate's result becomes the
                    // cached mesh and the tessellator is disposed at once.
                    CTessellation tessellation = new CTessellation();
                    this.vertexIndex = tessellation.Tesselate(this);
                    ((IDisposable)tessellation).Dispose();
                    // Type bit 134217728, or a false IsEveryEdgeInTwoFaces result, makes the mesh
                    // double-sided by appending each triangle again with its corners in reverse
                    // order.
                    if (((int)this.type & 134217728) != 0 || !this.IsEveryEdgeInTwoFaces())
                    {
                        CVertexIndex vertexIndex = this.vertexIndex;
                        int vertexCount = vertexIndex.vertex.Length;
                        int indexCount = vertexIndex.index.Length;
                        int doubledVertexCount = vertexCount * 2;
                        // When both doubled counts stay under int.MaxValue, the reversed triangles
                        // use a second copy of the vertices; otherwise they reuse the original
                        // vertices.
                        if (doubledVertexCount < int.MaxValue && indexCount * 2 < int.MaxValue)
                        {
                            System.Array.Resize(ref vertexIndex.vertex, doubledVertexCount);
                            System.Array.Resize(ref this.vertexIndex.index, indexCount * 2);
                            // Example: with 4 vertices and triangle (0,1,2) at indices 0-2 of a
                            // 6-entry list, the copy goes to indices 6-8 as (6,5,4), the original
                            // corners reversed and shifted into the copied vertices.
                            int triangleCount = indexCount / 3;
                            for (int triangle = 0; triangle < triangleCount; ++triangle)
                            {
                                int source = triangle * 3;
                                int target = indexCount + source;
                                this.vertexIndex.index[target] = this.vertexIndex.index[source + 2] + vertexCount;
                                this.vertexIndex.index[target + 1] = this.vertexIndex.index[source + 1] + vertexCount;
                                this.vertexIndex.index[target + 2] = this.vertexIndex.index[source] + vertexCount;
                            }
                            // The copied vertices sit 0.1 further along each axis than their
                            // originals, e.g. (1,2,3) becomes (1.1,2.1,3.1); only Position is set
                            // here, and colors come from SetCurrentColor below.
                            for (int index = 0; index < vertexCount; ++index)
                            {
                                Vector3 position = this.vertexIndex.vertex[index].Position;
                                Vector3 vector3 = new Vector3(position.X + 0.1f, position.Y + 0.1f, position.Z + 0.1f);
                                this.vertexIndex.vertex[index + vertexCount].Position = vector3;
                            }
                        }
                        else
                        {
                            // Only the index array grows: triangle (0,1,2) gets a partner (2,1,0)
                            // on the same vertices.
                            System.Array.Resize(ref vertexIndex.index, indexCount * 2);
                            int triangleCount = indexCount / 3;
                            for (int triangle = 0; triangle < triangleCount; ++triangle)
                            {
                                int source = triangle * 3;
                                int target = indexCount + source;
                                this.vertexIndex.index[target] = this.vertexIndex.index[source + 2];
                                this.vertexIndex.index[target + 1] = this.vertexIndex.index[source + 1];
                                this.vertexIndex.index[target + 2] = this.vertexIndex.index[source];
                            }
                        }
                    }
                }
            }
            // Runs on every call, cached or not: it updates the special color and transparency,
            // rewrites every vertex color as Color.Empty with that alpha (ARGB 0xFF000000 at alpha
            // 255), and pushes the texture field into the mesh.
            this.setSpecialColorAndTransparency();
            this.SetCurrentColor(Color.Empty);
            this.SetTexture(this.texture);
            return this.vertexIndex;
        }

        /// <summary>
        ///	set minimal offset to improve z-buffer-results
        /// </summary>
        /// <returns></returns>
        public void SetMinimalVertexOffset()
        {
            // Moves every mesh vertex 0.1 along each axis, so (1,2,3) becomes (1.1,2.1,3.1);
            // repeated calls add up, and a null vertexIndex throws NullReferenceException.
            CVertexIndex vertexIndex = this.vertexIndex;
            for (int index = 0; index < vertexIndex.vertex.Length; ++index)
            {
                var position = vertexIndex.vertex[index].Position;
                var vector3 = new Vector3(position.X + .1f, position.Y + .1f, position.Z + .1f);
                this.vertexIndex.vertex[index].Position = vector3;
                vertexIndex = this.vertexIndex;
            }                
        }

        public List<CBaseElementPolyeder> GetReinforcementBars()
        {
            // Only elements with type bit 65536 yield bars, built with 6 as the second argument;
            // callers get null for all others.
            if (((int)this.type & 65536) != 0)
                return Dormebex.Functions.Geometry_Functions.Create_3D_ReinforcementBars(this, 6);
            else
                return null;
        }

        //Adding the points of the tube together with the rolls of the base polyeder
        unsafe public void AddTubePointsToVertexIndex(int LineCount, int EdgeCount, double* OutPoints, int iOutPoints)
        {
            // OutPoints holds iOutPoints x,y,z triples laid out as LineCount + 1 rings of
            // EdgeCount points. They become vertices of a closed tube mesh: a fan over the first
            // ring, two triangles per ring segment and a fan over the last ring.
            int vertexOffset = 0;
            int indexPosition = 0;

            // Side quads give LineCount * EdgeCount * 6 entries and the two caps give 2 *
            // (EdgeCount - 2) * 3, which sums to this; e.g. LineCount 2 and EdgeCount 4 give 48 +
            // 12 = 60.
            int indexCount = ((LineCount + 1) * EdgeCount - 2) * 6;
            CVertexIndex vertexIndex = this.vertexIndex;
            // Without a mesh, a new one is sized exactly; otherwise both arrays grow and the new
            // vertices and indices are appended after vertexOffset and indexPosition.
            if (vertexIndex == null)
            {
                this.vertexIndex = new CVertexIndex(iOutPoints, indexCount);
            }
            else
            {
                vertexOffset = vertexIndex.vertex.Length;
                indexPosition = vertexIndex.index.Length;
                // If the summed vertex count wraps past int.MaxValue to a negative value, nothing
                // is added.
                if (iOutPoints + vertexOffset < 0)
                    return;
                System.Array.Resize(ref vertexIndex.vertex, iOutPoints + vertexOffset);
                System.Array.Resize(ref this.vertexIndex.index, indexCount + indexPosition);
            }

            double* pointData = OutPoints;
            for (int pointIndex = 0; pointIndex < iOutPoints; ++pointIndex)
            {
                // Coordinates are narrowed from double to float for the vertex position.
                Vector3 vector3 = new Vector3((float)pointData[0], (float)pointData[1], (float)pointData[2]);
                this.vertexIndex.vertex[pointIndex + vertexOffset].Position = vector3;
                pointData += 3;
            }

            // First-ring fan anchored at the ring's first vertex with corners in descending order;
            // with EdgeCount 4 and offset 0 this adds (0,2,1) and (0,3,2).
            for (int capIndex = 0, capVertex = vertexOffset + 1; capIndex < EdgeCount - 2; ++capIndex, ++capVertex)
            {
                this.vertexIndex.index[indexPosition++] = vertexOffset;
                this.vertexIndex.index[indexPosition++] = capVertex + 1;
                this.vertexIndex.index[indexPosition++] = capVertex;
            }

            // ringStart is relative to vertexOffset and ringVertex is absolute; both advance by
            // EdgeCount per ring.
            int ringStart = 0;
            for (int lineIndex = 0, ringVertex = vertexOffset; lineIndex < LineCount; ++lineIndex)
            {
                for (int circleIndex = 0; circleIndex < EdgeCount; ++circleIndex)
                {
                    int nextInRing;
                    // The last point of a ring connects back to the ring's first point to close
                    // the circle.
                    if (circleIndex == EdgeCount - 1)
                        nextInRing = ringStart;
                    else
                        nextInRing = circleIndex + ringVertex + 1 - vertexOffset;
                    int upperVertex = EdgeCount + circleIndex + ringVertex;

                    // Two triangles per quad, (current, next, upper) and (next, next upper,
                    // upper); with EdgeCount 4, offset 0, ring 0 and circleIndex 3 they are
                    // (3,0,7) and (0,4,7).
                    this.vertexIndex.index[indexPosition++] = circleIndex + ringVertex;
                    this.vertexIndex.index[indexPosition++] = nextInRing + vertexOffset;
                    this.vertexIndex.index[indexPosition++] = upperVertex;

                    this.vertexIndex.index[indexPosition++] = nextInRing + vertexOffset;
                    this.vertexIndex.index[indexPosition++] = EdgeCount + vertexOffset + nextInRing;
                    this.vertexIndex.index[indexPosition++] = upperVertex;
                }
                ringStart += EdgeCount;
                ringVertex += EdgeCount;
            }

            // Last-ring fan with ascending corners, the opposite order of the first cap; with
            // LineCount 1 and EdgeCount 4 it adds (4,5,6) and (4,6,7).
            int lastRingVertex = vertexOffset + ringStart;
            for (int capIndex = 0; capIndex < EdgeCount - 2; ++capIndex)
            {
                this.vertexIndex.index[indexPosition++] = lastRingVertex;
                this.vertexIndex.index[indexPosition++] = lastRingVertex + capIndex + 1;
                this.vertexIndex.index[indexPosition++] = lastRingVertex + capIndex + 2;
            }
        }

        /// <summary>
        /// Appends the tube's topology to selectPolyeder: its points, one closed edge loop per
        /// ring, an end face on the first and last ring, and a four-edge side face per ring
        /// segment. Edge endpoints and face entries are one-based numbers, and a negative face
        /// entry is taken as that edge reversed; the numbering assumes iOutPoints equals (LineCount
        /// + 1) * EdgeCount.
        /// </summary>
        unsafe public void AddTubeEdgesToSelectPolyeder(int LineCount, int EdgeCount, double* OutPoints, int iOutPoints, CElementPolyeder selectPolyeder)
        {
            // Existing counts offset every point and edge number written below.
            int NumSelPoint = selectPolyeder.point.Count;
            int NumSelEdge = selectPolyeder.edge.Count;
            double* pointData = OutPoints;
            for (int pointIndex = 0; pointIndex < iOutPoints; ++pointIndex)
            {
                selectPolyeder.point.Add(new CElementPoint(pointData[0], pointData[1], pointData[2]));
                pointData += 3;
            }

            for (int lineIndex = 0; lineIndex <= LineCount; ++lineIndex)
            {
                int indexP0 = lineIndex * EdgeCount + NumSelPoint;
                for (int circleIndex = 1; circleIndex <= EdgeCount; ++circleIndex)
                {
                    // The last edge of a ring closes it: with EdgeCount 4 and no prior points,
                    // ring 0 gets edges (1,2), (2,3), (3,4) and (4,1).
                    int endPoint = circleIndex < EdgeCount ? indexP0 + circleIndex + 1 : indexP0 + 1;
                    selectPolyeder.edge.Add(new CElementEdge(circleIndex + indexP0, endPoint));
                }

                // Face edges are read right after the current ring's edges were added, so
                // edgeCount - EdgeCount + 1 through edgeCount are exactly that ring's edge
                // numbers.
                if (lineIndex == 0 || lineIndex == LineCount)
                {
                    int edgeCount = selectPolyeder.edge.Count;
                    CElementFace newFace = new CElementFace();
                    // Example with no prior edges, EdgeCount 4 and LineCount 2: the first face is
                    // -4, -3, -2, -1 (ring 0 reversed) and the last is 9, 10, 11, 12. With
                    // LineCount 0 only the reversed face is made.
                    int reversedEdge = -edgeCount;
                    int forwardEdge = edgeCount - EdgeCount + 1;
                    for (int circleIndex = 0; circleIndex < EdgeCount; ++circleIndex)
                    {
                        if (lineIndex == 0)
                            newFace.Add(reversedEdge);
                        else
                            newFace.Add(forwardEdge);
                        ++reversedEdge;
                        ++forwardEdge;
                    }
                    selectPolyeder.face.Add(newFace);
                }
            }

            // Side edges are numbered after all ring edges; the first one is NumSelEdge +
            // (LineCount + 1) * EdgeCount + 1.
            if (0 < LineCount)
            {
                int lowerPoint = NumSelPoint + 1;
                int longEdge = NumSelEdge + LineCount * EdgeCount + 2;
                int lowerRingEdge = -1 - NumSelEdge - EdgeCount;
                int upperRingEdge = -1 - (LineCount + 1) * EdgeCount - NumSelEdge;
                for (int lineIndex = 0; lineIndex < LineCount; ++lineIndex)
                {
                    int lastCircle = EdgeCount - 1;
                    int vertexU = lowerPoint;
                    int edgeU0 = upperRingEdge;
                    int edgeL0 = lowerRingEdge;
                    int delta = NumSelEdge - NumSelPoint;
                    for (int circleIndex = 0; circleIndex < EdgeCount; ++circleIndex)
                    {
                        // Joins each point to the same position on the next ring.
                        selectPolyeder.edge.Add(new CElementEdge(vertexU, vertexU + EdgeCount));
                        CElementFace face = new CElementFace();
                        int nextLongEdge;
                        if (circleIndex < lastCircle)
                            nextLongEdge = EdgeCount + longEdge + circleIndex;
                        else
                            nextLongEdge = circleIndex + longEdge;
                        // Face order is next side edge, next ring edge reversed, this side edge
                        // reversed, this ring edge; with nothing prior, EdgeCount 4 and LineCount
                        // 1, the first face is 10, -5, -9, 1, walking points 2, 6, 5, 1.
                        face.Add(nextLongEdge);
                        face.Add(edgeL0);
                        face.Add(edgeU0);
                        face.Add(delta + vertexU);
                        selectPolyeder.face.Add(face);
                        ++vertexU;
                        --edgeL0;
                        --edgeU0;
                    }
                    upperRingEdge -= EdgeCount;
                    lowerRingEdge -= EdgeCount;
                    longEdge += EdgeCount;
                    lowerPoint += EdgeCount;
                }
            }
        }

        /// <summary>
        /// Gets this polyeder with base-point-array-only
        /// </summary>
        /// <returns></returns>
        public virtual CBaseElementPolyeder GetBasePolyeder()
        {
            // Deep copy of geometry, type, ID, Radius and Bendingrolle into a plain
            // CBaseElementPolyeder; colors, texture, material id and mesh are left behind.
            CBaseElementPolyeder returnPolyeder = new CBaseElementPolyeder();
            returnPolyeder.point.Capacity = this.point.Count;
            int index;
            for (index = 0; index < this.point.Count; ++index)
                returnPolyeder.point.Add((CElementPoint)this.point[index].Clone());
            returnPolyeder.edge.Capacity = this.edge.Count;
            for (index = 0; index < this.edge.Count; ++index)
                returnPolyeder.edge.Add((CElementEdge)this.edge[index].Clone());
            returnPolyeder.face.Capacity = this.face.Count;
            for (index = 0; index < this.face.Count; ++index)
                returnPolyeder.face.Add((CElementFace)this.face[index].Clone());
            returnPolyeder.type = this.type;
            returnPolyeder.ID = this.ID;
            if (this.Radius != null)
                returnPolyeder.Radius = (CountArray)this.Radius.Clone();
            if (this.Bendingrolle != null)
                returnPolyeder.Bendingrolle = (CountArray)this.Bendingrolle.Clone();
            return returnPolyeder;
        }

        /// <summary>
        /// Sets this polyeder up to be equal to another base polyeder
        /// </summary>
        /// <param name="baseElementPolyeder"></param>
        public virtual void SetBasePolyeder(CBaseElementPolyeder baseElementPolyeder)
        {
            // Clones are appended to the current lists without clearing them, then type, ID,
            // Radius and Bendingrolle are copied.
            this.point.Capacity = baseElementPolyeder.point.Count;
            int index;
            for (index = 0; index < baseElementPolyeder.point.Count; ++index)
                this.point.Add((CElementPoint)baseElementPolyeder.point[index].Clone());
            this.edge.Capacity = baseElementPolyeder.edge.Count;
            for (index = 0; index < baseElementPolyeder.edge.Count; ++index)
                this.edge.Add((CElementEdge)baseElementPolyeder.edge[index].Clone());
            this.face.Capacity = baseElementPolyeder.face.Count;
            for (index = 0; index < baseElementPolyeder.face.Count; ++index)
                this.face.Add((CElementFace)baseElementPolyeder.face[index].Clone());
            this.type = baseElementPolyeder.type;
            this.ID = baseElementPolyeder.ID;
            if (baseElementPolyeder.Radius != null)
                this.Radius = (CountArray)baseElementPolyeder.Radius.Clone();
            if (baseElementPolyeder.Bendingrolle != null)
                this.Bendingrolle = (CountArray)baseElementPolyeder.Bendingrolle.Clone();
            // Dropping the mesh makes the next GetVertexIndex rebuild it from the new geometry;
            // MinPoint and MaxPoint are cleared too.
            this.vertexIndex = (CVertexIndex)null;
            this.MinPoint = (CElementPoint)null;
            this.MaxPoint = (CElementPoint)null;
        }

        /// <summary>
        /// Deep-copies geometry, colors, texture path, material id, ID, Radius and Bendingrolle.
        /// </summary>
        public override object Clone()
        {
            int indexEntry;
            int edgeOrFaceIndex;
            CElementPolyeder elementPolyeder1 = new CElementPolyeder();
            elementPolyeder1.point.Capacity = this.point.Count;
            for (int pointIndex = 0; pointIndex < this.point.Count; ++pointIndex)
                elementPolyeder1.point.Add((CElementPoint)this.point[pointIndex].Clone());
            elementPolyeder1.edge.Capacity = this.edge.Count;
            for (edgeOrFaceIndex = 0; edgeOrFaceIndex < this.edge.Count; ++edgeOrFaceIndex)
                elementPolyeder1.edge.Add((CElementEdge)this.edge[edgeOrFaceIndex].Clone());
            elementPolyeder1.face.Capacity = this.face.Count;
            for (edgeOrFaceIndex = 0; edgeOrFaceIndex < this.face.Count; ++edgeOrFaceIndex)
                elementPolyeder1.face.Add((CElementFace)this.face[edgeOrFaceIndex].Clone());
            elementPolyeder1.type = this.type;
            elementPolyeder1.color = this.color;
            elementPolyeder1.specialColor = this.specialColor;
            elementPolyeder1.currentColor = this.currentColor;
            elementPolyeder1.specialTransparency = this.specialTransparency;
            elementPolyeder1.selectedColor = this.selectedColor;
            elementPolyeder1.materialSurfId = this.materialSurfId;
            elementPolyeder1.texture = this.texture;
            elementPolyeder1.ID = this.ID;
            if (this.Radius != null)
                elementPolyeder1.Radius = (CountArray)this.Radius.Clone();
            if (this.Bendingrolle != null)
                elementPolyeder1.Bendingrolle = (CountArray)this.Bendingrolle.Clone();
            // The mesh copy takes only positions and indices; the copy's normals and start
            // positions stay at defaults, and its vertex colors and texture stay unset until
            // GetVertexIndex or a color setter runs on it.
            CVertexIndex vertexIndex = this.vertexIndex;
            if (vertexIndex != null)
            {
                elementPolyeder1.vertexIndex = new CVertexIndex(vertexIndex.vertex.Length, vertexIndex.index.Length);
                for (int vertexNumber = 0; vertexNumber < vertexIndex.vertex.Length; ++vertexNumber)
                    elementPolyeder1.vertexIndex.vertex[vertexNumber].Position = vertexIndex.vertex[vertexNumber].Position;
                for (indexEntry = 0; indexEntry < vertexIndex.index.Length; ++indexEntry)
                    elementPolyeder1.vertexIndex.index[indexEntry] = vertexIndex.index[indexEntry];
            }
            else
                elementPolyeder1.vertexIndex = (CVertexIndex)null;
            elementPolyeder1.MinPoint = (CElementPoint)null;
            elementPolyeder1.MaxPoint = (CElementPoint)null;
            return (object)elementPolyeder1;
        }


        /// <summary>
        /// Sets the current color of this object
        /// </summary>
        /// <param name="colorToSet"></param>
        public virtual void SetCurrentColor(System.Drawing.Color colorToSet)
        {
            int index;
            // The alpha of colorToSet is replaced by specialTransparency: Color.Red with
            // transparency 128 gives ARGB 0x80FF0000, which is written to every vertex and to
            // currentColor.
            System.Drawing.Color colorToSet1 = System.Drawing.Color.FromArgb((int)this.specialTransparency, colorToSet);
            int argb = colorToSet1.ToArgb();
            CVertexIndex vertexIndex = this.vertexIndex;
            if (vertexIndex != null)
            {
                for (index = 0; index < vertexIndex.vertex.Length; ++index)
                    vertexIndex.vertex[index].Color = argb;
            }
            this.currentColor = System.Drawing.Color.FromArgb(argb);
        }

        public virtual void SetColor(System.Drawing.Color colorToSet)
        {
            // Same alpha rule as SetCurrentColor, but the result is stored in color; both methods
            // overwrite the same vertex colors, so the later call wins.
            int index;
            System.Drawing.Color colorToSet1 = System.Drawing.Color.FromArgb((int)this.specialTransparency, colorToSet);
            int argb = colorToSet1.ToArgb();
            CVertexIndex vertexIndex = this.vertexIndex;
            if (vertexIndex != null)
            {
                for (index = 0; index < vertexIndex.vertex.Length; ++index)
                    vertexIndex.vertex[index].Color = argb;
            }
            this.color = System.Drawing.Color.FromArgb(argb);
        }

        /// <summary>
        /// Set the texture-path for this polyeder
        /// </summary>
        /// <param name="txt"></param>
        public virtual void SetPolyederTexture(string txt)
        {
            // Stores the path only; it reaches the mesh on the next GetVertexIndex, or directly
            // through SetTexture.
            this.texture = txt;
        }
        public virtual void SetMatSurfaceId(Guid matid)
        {
            this.materialSurfId = matid;
        }

        /// <summary>
        /// Set the special-color an transparency from the basepolyeder.special-color 
        /// </summary>
        public virtual void setSpecialColorAndTransparency()
        {
            // Applies only when a special color is defined and type bit 256 is clear; otherwise
            // specialColor and specialTransparency keep their values.
            if (this.IsSpecialColorDefined() && ((int)this.type & 256) == 0)
            {
                this.specialColor = System.Drawing.Color.FromArgb((int)this.GetSpecialColor());
                // An alpha of 0 from the special color means fully opaque, 255, not invisible.
                this.specialTransparency = this.specialColor.A == (byte)0 ? byte.MaxValue : this.specialColor.A;
            }
        }

        public virtual void SetTexture(string texture)
        {
            // Writes to the mesh only; with no mesh yet it does nothing, and the texture field is
            // not changed.
            CVertexIndex vertexIndex = this.vertexIndex;
            if (vertexIndex == null)
                return;
            vertexIndex.texture = texture;
        }

        /// <summary>
        /// values is a row-major 3x4 affine matrix whose first 12 entries are read: x' = m11*x +
        /// m12*y + m13*z + m14, and likewise for y and z. Null leaves everything unchanged; fewer
        /// than 12 entries throw IndexOutOfRangeException.
        /// </summary>
        public override void MultiplyWithMatrix(double[] values)
        {
            if (values == null)
                return;
            double m11 = values[0];
            double m12 = values[1];
            double m13 = values[2];
            double m14 = values[3];
            double m21 = values[4];
            double m22 = values[5];
            double m23 = values[6];
            double m24 = values[7];
            double m31 = values[8];
            double m32 = values[9];
            double m33 = values[10];
            double m34 = values[11];
            for (int index = 0; index < this.point.Count; ++index)
            {
                CElementPoint point = this.point[index];
                double x = point.X;
                double y = point.Y;
                double z = point.Z;
                // Example: the identity with m14 = 5 moves (1,2,3) to (6,2,3).
                point.X = y * m12 + x * m11 + z * m13 + m14;
                point.Y = y * m22 + x * m21 + z * m23 + m24;
                point.Z = y * m32 + x * m31 + z * m33 + m34;
            }
            CVertexIndex vertexIndex = this.vertexIndex;
            if (vertexIndex != null)
            {
                // The cached mesh positions get the same transform in float, keeping them in step
                // with the points without a rebuild.
                for (int index = 0; index < vertexIndex.vertex.Length; ++index)
                {
                    Vector3 position = vertexIndex.vertex[index].Position;
                    double x = (double)position.X;
                    double y = (double)position.Y;
                    double z = (double)position.Z;
                    position.X = (float)(y * m12 + x * m11 + z * m13 + m14);
                    position.Y = (float)(y * m22 + x * m21 + z * m23 + m24);
                    position.Z = (float)(y * m32 + x * m31 + z * m33 + m34);
                    vertexIndex.vertex[index].Position = position;
                }
            }
            this.MinPoint = (CElementPoint)null;
            this.MaxPoint = (CElementPoint)null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Defers entirely to CBaseElementPolyeder.Equals; no field declared in this class is
            // compared here.
            return base.Equals(obj);
        }
    }

    [Serializable]
    public class CElementText : ICloneable
    {

        public enum TextAlignHorizontal
        {
            Left,
            Center,
            Right
        }

        public enum TextAlignVertical
        {
            Top,
            Center,
            Bottom
        }

        /// <summary>
        /// Text label placed at point; height, depth and deviation take part in == with a
        /// tolerance, and matrix is compared with the Matrix == operator.
        /// </summary>
        public System.Drawing.Font font;
        public string text;
        public CElementPoint point;
        public TextAlignHorizontal textAlignHorizontal;
        public TextAlignVertical textAlignVertical;
        public double height, depth, deviation;
        public SlimDX.Matrix matrix;

        /// <summary>
        /// Bounds, not serialized and not copied by Clone.
        /// </summary>
        [NonSerialized]
        public CElementPoint MinPoint;

        [NonSerialized]
        public CElementPoint MaxPoint;

        public System.Drawing.Color color,
                                    selectedColor;

        public Guid ID;

        /// <summary>
        /// Stores every argument as given, including the font and point references; selectedColor,
        /// ID and the bounds keep their defaults.
        /// </summary>
        public CElementText(
            System.Drawing.Font f0, string t0, CElementPoint p0, TextAlignHorizontal alignmentH, TextAlignVertical alignmentV, double h0, double d0, double dev0, System.Drawing.Color c0, SlimDX.Matrix m0)
        {
            this.font = f0;
            this.text = t0;
            this.point = p0;
            this.textAlignHorizontal = alignmentH;
            this.textAlignVertical = alignmentV;
            this.height = h0;
            this.depth = d0;
            this.deviation = dev0;
            this.color = c0;
            this.matrix = m0;
        }
        /// <summary>
        /// Same as the full constructor, with alignment Left horizontally and Bottom vertically.
        /// </summary>
        public CElementText(
            System.Drawing.Font f0, string t0, CElementPoint p0, double h0, double d0, double dev0, System.Drawing.Color c0, SlimDX.Matrix m0)
        {
            this.font = f0;
            this.text = t0;
            this.point = p0;
            this.textAlignHorizontal = TextAlignHorizontal.Left;
            this.textAlignVertical = TextAlignVertical.Bottom;
            this.height = h0;
            this.depth = d0;
            this.deviation = dev0;
            this.color = c0;
            this.matrix = m0;
        }

        public virtual object Clone()
        {
            // Shallow copy: the clone shares font and point with this instance, so changing the
            // point's coordinates affects both; bounds are not carried over.
            CElementText clone = new CElementText(this.font, this.text, this.point, this.textAlignHorizontal, this.textAlignVertical, this.height, this.depth, this.deviation, this.color, this.matrix);
            clone.selectedColor = this.selectedColor;
            clone.ID = this.ID;
            return (object)clone;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(CElementText left, CElementText right)
        {
            // Two nulls are equal and one null is not; after that, font, text, each point axis,
            // height, depth, deviation and matrix are checked in turn.
            if ((object)left == null)
            {
                return (object)right == null;
            }
            else if ((object)right == null)
            {
                return false;
            }
            else if (left.font != right.font)
            {
                return false;
            }
            else if (left.text != right.text)
            {
                return false;
            }
            else if (System.Math.Abs(left.point.X - right.point.X) > CElementPoint.precision)
            {
                return false;
            }
            else if (System.Math.Abs(left.point.Y - right.point.Y) > CElementPoint.precision)
            {
                return false;
            }
            else if (System.Math.Abs(left.point.Z - right.point.Z) > CElementPoint.precision)
            {
                return false;
            }
            else if (System.Math.Abs(left.height - right.height) > CElementPoint.precision)
            {
                return false;
            }
            else if (System.Math.Abs(left.depth - right.depth) > CElementPoint.precision)
            {
                return false;
            }
            else
            {
                // Alignment, color, selectedColor and ID take no part in equality.
                return System.Math.Abs(left.deviation - right.deviation) <= CElementPoint.precision && left.matrix == right.matrix;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(CElementText left, CElementText right)
        {
            // Exact negation of ==, including the null cases.
            return !(left == right);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Keeps object's reference comparison, so two separate labels that == calls equal
            // still differ here.
            return base.Equals(obj);
        }
    }
}
