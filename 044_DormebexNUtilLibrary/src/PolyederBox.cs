/*
 * Computes measures of a polyhedron stored as varbinary for SQL callers: bounding-box extents
 * after a transformation, total edge length or face area for selected fixture types, point count,
 * and single values read from serialized Guid or double arrays. Each polyhedron function maps a
 * null compress byte to 0, casts it unchecked to BinaryCompress and passes the bytes to
 * DeserializeVarbinaryMax. The extent functions combine the optional second matrix, transform the
 * points and only then call SetMinMaxBox before reading MinPoint and MaxPoint. Null required
 * arguments give SQL null results.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;

namespace Dormebex.NUtilLibrary
{
    public class PolyederBox
    {
		/// <summary>
		/// Width along X of the box around the transformed polyhedron, e.g. points spanning X from
		/// 2 to 5 give 3.
		/// </summary>
		public static SqlDouble X(SqlBinary picture, SqlByte compress, SqlBinary matrix, SqlBinary matrixPU)
		{
			if (picture.IsNull || matrix.IsNull)
				return SqlDouble.Null;

			int j = (!compress.IsNull) ? compress.Value : 0;
			BinaryCompress decompress = (BinaryCompress)(Byte)j;
			CBaseElementPolyeder basepolyeder = DeserializeVarbinaryMax.DeserializePolyeder(picture.Value, decompress);
			double[] M = DeserializeVarbinaryMax.DeserializeMatrix(matrix.Value);

			// Multiply(M, matrixPU) keeps this argument order; matrix products do not commute, so
			// swapping them would generally change the transformation.
			if (!matrixPU.IsNull)
				M = BaseMatrix.Multiply(M, DeserializeVarbinaryMax.DeserializeMatrix(matrixPU.Value));

			basepolyeder.MultiplyWithMatrix(M);
			basepolyeder.SetMinMaxBox();

			return Math.Abs(basepolyeder.MaxPoint.X - basepolyeder.MinPoint.X);
		}

		/// <summary>
		/// Same steps as X, measuring the extent along Y.
		/// </summary>
		public static SqlDouble Y(SqlBinary picture, SqlByte compress, SqlBinary matrix, SqlBinary matrixPU)
		{
			if (picture.IsNull || matrix.IsNull)
				return SqlDouble.Null;

			int j = (!compress.IsNull) ? compress.Value : 0;
			BinaryCompress decompress = (BinaryCompress)(Byte)j;
			CBaseElementPolyeder basepolyeder = DeserializeVarbinaryMax.DeserializePolyeder(picture.Value, decompress);
			double[] M = DeserializeVarbinaryMax.DeserializeMatrix(matrix.Value);

			if (!matrixPU.IsNull)
				M = BaseMatrix.Multiply(M, DeserializeVarbinaryMax.DeserializeMatrix(matrixPU.Value));

			basepolyeder.MultiplyWithMatrix(M);
			basepolyeder.SetMinMaxBox();

			return Math.Abs(basepolyeder.MaxPoint.Y - basepolyeder.MinPoint.Y);
		}

		/// <summary>
		/// Same steps as X, measuring the extent along Z.
		/// </summary>
		public static SqlDouble Z(SqlBinary picture, SqlByte compress, SqlBinary matrix, SqlBinary matrixPU)
		{
			if (picture.IsNull || matrix.IsNull)
				return SqlDouble.Null;

			int j = (!compress.IsNull) ? compress.Value : 0;
			BinaryCompress decompress = (BinaryCompress)(Byte)j;
			CBaseElementPolyeder basepolyeder = DeserializeVarbinaryMax.DeserializePolyeder(picture.Value, decompress);
			double[] M = DeserializeVarbinaryMax.DeserializeMatrix(matrix.Value);

			if (!matrixPU.IsNull)
				M = BaseMatrix.Multiply(M, DeserializeVarbinaryMax.DeserializeMatrix(matrixPU.Value));

			basepolyeder.MultiplyWithMatrix(M);
			basepolyeder.SetMinMaxBox();

			return Math.Abs(basepolyeder.MaxPoint.Z - basepolyeder.MinPoint.Z);
		}

		/// <summary>
		/// Computes all three extents from one deserialization and transform; returns -1 with all
		/// three outputs set to null when picture or matrix is null, else 0.
		/// </summary>
		public static SqlInt32 XYZ(SqlBinary picture, SqlByte compress, SqlBinary matrix, SqlBinary matrixPU, 		                           
		                           ref SqlDouble x, ref SqlDouble y, ref SqlDouble z)
		{
			if (picture.IsNull || matrix.IsNull)
			{
				x = SqlDouble.Null;
				y = SqlDouble.Null;
				z = SqlDouble.Null;
				
				return -1;
			}

		    SqlInt32 result = 0;

			int j = (!compress.IsNull) ? compress.Value : 0;
			BinaryCompress decompress = (BinaryCompress)(Byte)j;
			CBaseElementPolyeder basepolyeder = DeserializeVarbinaryMax.DeserializePolyeder(picture.Value, decompress);
			double[] M = DeserializeVarbinaryMax.DeserializeMatrix(matrix.Value);

			if (!matrixPU.IsNull)
				M = BaseMatrix.Multiply(M, DeserializeVarbinaryMax.DeserializeMatrix(matrixPU.Value));

			basepolyeder.MultiplyWithMatrix(M);
			basepolyeder.SetMinMaxBox();

			x = Math.Abs(basepolyeder.MaxPoint.X - basepolyeder.MinPoint.X);
			y = Math.Abs(basepolyeder.MaxPoint.Y - basepolyeder.MinPoint.Y);
			z = Math.Abs(basepolyeder.MaxPoint.Z - basepolyeder.MinPoint.Z);

			return result;
		}

		/// <summary>
		/// Sums edge lengths only for the two fixture GUIDs below and only for a polyhedron with no
		/// faces and at least one edge; otherwise null. No matrix is applied, so lengths are in
		/// stored coordinates.
		/// </summary>
		public static SqlDouble GetLengthLinieFixture(SqlBinary picture, SqlByte compress, SqlGuid fixtureType)
		{
			if (picture.IsNull || fixtureType.IsNull)
				return SqlDouble.Null;


			Guid fixtureTypVal = fixtureType.Value;

			var fixTypeKopierlinie = new Guid("E39BBA01-07BE-4223-B713-8B8A8FEFBE01");
			var fixTypeLinie3 = new Guid("C1E96E40-87BC-4D86-9866-4616F2F16A9B");

			if (fixtureTypVal != fixTypeKopierlinie && fixtureTypVal != fixTypeLinie3)
				return SqlDouble.Null;

			int j = (!compress.IsNull) ? compress.Value : 0;
			var decompress = (BinaryCompress)(Byte)j;
			var polyeder = DeserializeVarbinaryMax.DeserializePolyeder(picture.Value, decompress);

			double retval = 0.0;

			if (polyeder.face.Count == 0 && polyeder.edge.Count > 0)
			{
				for (int k = 0; k < polyeder.edge.Count; k++)
				{
					// Edge endpoints are 1-based point indices, hence the -1; an edge from (0,0,0)
					// to (3,4,0) adds 5.
					CElementPoint ep1 = polyeder.point[polyeder.edge[k].begin - 1], ep2 = polyeder.point[polyeder.edge[k].end - 1];
					retval += Math.Sqrt((ep1.X - ep2.X)*(ep1.X - ep2.X) + (ep1.Y - ep2.Y)*(ep1.Y - ep2.Y) + (ep1.Z - ep2.Z)*(ep1.Z - ep2.Z));
				}

				return (SqlDouble)retval;
			}

			return SqlDouble.Null;
		}

		/// <summary>
		/// Cross product P1 × P2, e.g. (1,0,0) × (0,1,0) = (0,0,1).
		/// </summary>
		private static CElementPoint CrossProduct(CElementPoint P1, CElementPoint P2)
		{
			return new CElementPoint(P1.Y * P2.Z - P1.Z * P2.Y, P1.Z * P2.X - P1.X * P2.Z, P1.X * P2.Y - P1.Y * P2.X);
		}

		/// <summary>
		/// Sums face areas for the two fixture GUIDs below, or null for other types or when there
		/// are no faces; each face's area is the length of half the summed cross products along its
		/// closed boundary.
		/// </summary>
		public static SqlDouble GetAreaSurfaceFixture(SqlBinary picture, SqlByte compress, SqlGuid fixtureType)
		{
			if (picture.IsNull || fixtureType.IsNull)
				return SqlDouble.Null;

			Guid fixtureTypVal = fixtureType.Value;

			var fixTypePanel = new Guid("827F36C3-1D6D-41CC-A97A-14B9BD4B925D");
			var fixTypeFliesen3 = new Guid("CF5FE669-2A84-4E5C-BFFE-5B8BB987909B");

			if (fixtureTypVal != fixTypePanel && fixtureTypVal != fixTypeFliesen3)
				return SqlDouble.Null;

			int j = (!compress.IsNull) ? compress.Value : 0;
			var decompress = (BinaryCompress)(Byte)j;
			var polyeder = DeserializeVarbinaryMax.DeserializePolyeder(picture.Value, decompress);

			double retval = 0.0;
			var crossprod = new CElementPoint(0.0, 0.0, 0.0);

			if (polyeder.face.Count > 0)
			{
				for (int j2 = 0; j2 < polyeder.face.Count; j2++)
				{
					// Reset per face so one face's vector area does not carry into the next.
					crossprod = new CElementPoint(0.0, 0.0, 0.0);

					for (int k = 0; k < polyeder.face[j2].Count; k++)
					{
						// Face entries are signed 1-based edge indices; a negative entry walks the
						// edge from end to begin, so the cross product is reversed to keep the
						// loop's orientation.
						CElementEdge ee = polyeder.edge[Math.Abs(polyeder.face[j2][k]) - 1];
						CElementPoint ep1 = polyeder.point[ee.begin - 1], ep2 = polyeder.point[ee.end - 1];
						CElementPoint cp = polyeder.face[j2][k] < 0 ? CrossProduct(ep2, ep1) : CrossProduct(ep1, ep2);
						// Unit square (0,0,0),(1,0,0),(1,1,0),(0,1,0) gives cross products 0,
						// (0,0,1), (0,0,1), 0; half their sum is (0,0,1), area 1.
						crossprod.X += cp.X /2;
						crossprod.Y += cp.Y /2;
						crossprod.Z += cp.Z /2;

					}
					retval += Math.Sqrt(crossprod.X * crossprod.X + crossprod.Y * crossprod.Y + crossprod.Z * crossprod.Z);
				}

				return (SqlDouble)retval;
			}

			return SqlDouble.Null;
		}

		/// <summary>
		/// Counts stored points; no matrix is applied.
		/// </summary>
		public static SqlInt32 GetCountOfPolyederPoints(SqlBinary picture, SqlByte compress)
		{ 
			if (picture.IsNull)
				return SqlInt32.Null;

			int j = (!compress.IsNull) ? compress.Value : 0;
			BinaryCompress decompress = (BinaryCompress)(Byte)j;
			CBaseElementPolyeder basepolyeder = DeserializeVarbinaryMax.DeserializePolyeder(picture.Value, decompress);

			return basepolyeder.point.Count;
		}

		/// <summary>
		/// Returns the Guid at index from count deserialized Guids; a negative count or an index
		/// outside 0..count-1 gives null, e.g. count 3 with index 3.
		/// </summary>
		public static SqlGuid GetGuidFromBinaryStream(SqlBinary guidArray, SqlInt32 count, SqlInt32 index)
		{
			if (guidArray.IsNull || count.IsNull || index.IsNull)
				return SqlGuid.Null;

			if (count.Value < 0)
				return SqlGuid.Null;

			Guid[] mArr = DeserializeVarbinaryMax.DeserializeGuidArray(guidArray.Value, count.Value);
			
			SqlBoolean ind = index.Value > -1; if (ind == true) ind &= index.Value < count;
			if (ind == true)
				return mArr[index.Value];

			return SqlGuid.Null;
		}

		/// <summary>
		/// Same rules as GetGuidFromBinaryStream, for doubles.
		/// </summary>
		public static SqlDouble GetDoubleFromBinaryStream(SqlBinary doubleArray, SqlInt32 count, SqlInt32 index)
		{
			if (doubleArray.IsNull || count.IsNull || index.IsNull)
				return SqlDouble.Null;

			if (count.Value < 0)
				return SqlDouble.Null;

			double[] mArr = DeserializeVarbinaryMax.DeserializeDoubleArray(doubleArray.Value, count.Value);

			SqlBoolean ind = index.Value > -1; if (ind == true) ind &= index.Value < count;
			if (ind == true)
				return (SqlDouble)mArr[index.Value];

			return SqlDouble.Null;
		}

		/// <summary>
		/// Here the number of doubles follows from the byte length: each whole 8-byte block from
		/// the start is one double in platform byte order, so 17 bytes yield two and index 2
		/// returns null.
		/// </summary>
		public static SqlDouble GetDoubleFromBinaryStreamCat(SqlBinary doubleArray, SqlInt32 index)
		{
			if (doubleArray.IsNull || index.IsNull)
				return SqlDouble.Null;

			List<Double> mArr = new List<Double>();
			Double mD = 0.0;

			MemoryStream ms = new MemoryStream(doubleArray.Value, false);

			while (ms.Position + sizeof(Double) <= ms.Length)
			{
				const int bytesPerDouble = sizeof(Double);
				Byte[] doubleByteArr = new Byte[bytesPerDouble];
				ms.Read(doubleByteArr, 0, bytesPerDouble);
				mD = BitConverter.ToDouble(doubleByteArr, 0);
				mArr.Add(mD);
			}

			if (ms.Position + sizeof(Int32) <= ms.Length)
			{
				const int bytes = sizeof (Int32);
				Byte[] buf = new Byte[bytes];
				ms.Read(buf, 0, bytes);
				Int32 i = BitConverter.ToInt32(buf, 0);
			}

			if (index.Value > -1 && index.Value < mArr.Count)
				return (SqlDouble)mArr[index.Value];

			return SqlDouble.Null;
		}
    }
}
