/*
 * Builds new serialized polyhedra for SQL: one merges two stored polyhedra, each optionally
 * transformed by its own matrix, and the other builds a single flat face from a list of 2D points.
 * Both serialize the result with BinaryCompress.ProtoBuf, whatever compression the inputs used.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Globalization;

using ProtoBuf;

namespace Dormebex.NUtilLibrary
{
    public class PolyederFunction
    {
		/// <summary>
		/// A null picture1 starts from an empty polyhedron and a null picture2 is skipped, so
		/// either side alone passes through; each matrix transforms only its own polyhedron before
		/// picture2 is appended to picture1.
		/// </summary>
		public static SqlBinary PolyederAddition(SqlBinary picture1, SqlByte compress1, SqlBinary matrix1,
												 SqlBinary picture2, SqlByte compress2, SqlBinary matrix2)
		{
			int j = (!compress1.IsNull) ? compress1.Value : 0;
			BinaryCompress decompress = (BinaryCompress)(Byte)j;
			CBaseElementPolyeder basepolyeder1 = (!picture1.IsNull) ? DeserializeVarbinaryMax.DeserializePolyeder(picture1.Value, decompress) : new CBaseElementPolyeder();

			if (!matrix1.IsNull)
			{
				double[] M = DeserializeVarbinaryMax.DeserializeMatrix(matrix1.Value);
				basepolyeder1.MultiplyWithMatrix(M);
			}

			if (!picture2.IsNull)
			{
				j = (!compress2.IsNull) ? compress2.Value : 0;
				decompress = (BinaryCompress)(Byte)j;
				CBaseElementPolyeder basepolyeder2 = DeserializeVarbinaryMax.DeserializePolyeder(picture2.Value, decompress); ;

				if (!matrix2.IsNull)
				{
					double[] M = DeserializeVarbinaryMax.DeserializeMatrix(matrix2.Value);
					basepolyeder2.MultiplyWithMatrix(M);
				}

				basepolyeder1.AddBasePolyeder(basepolyeder2);
			}

			byte[] bin = DeserializeVarbinaryMax.SerializePolyeder(basepolyeder1, BinaryCompress.ProtoBuf);
			
			return new SqlBinary(bin);
		}

		public static SqlBinary CreatePicture(string points)
		{
			// Null or empty text returns a null SqlBinary.
			if (points == null || points.CompareTo(string.Empty) == 0)
				return (SqlBinary)(Byte[])null;

			char[] charArr = new char[] { ',' };
			string[] stringArr = points.Split(charArr);

			CBaseElementPolyeder polyeder = new CBaseElementPolyeder();

			// Entries are read as x,y pairs in invariant culture with z set to 0, so "0,0,1,0,1,1"
			// gives three points.
			for (int i = 0; i < stringArr.Length; i += 2)
			{
				double d1 = double.Parse(stringArr[i], CultureInfo.InvariantCulture);
				double d2 = double.Parse(stringArr[i + 1], CultureInfo.InvariantCulture);
				polyeder.point.Add(new CElementPoint(d1, d2, 0.0));
			}

			// Fewer than three points produce only points, with no edges or face.
			if (polyeder.point.Count >= 3)
			{
				for (int i = 0; i < polyeder.point.Count; i++)
				{
					// Edges hold 1-based point indices; the first edge closes the loop from the
					// last point to point 1, so three points give edges (3,1), (1,2), (2,3), and
					// the face then lists edges 1 to n.
					int b = i, e = i + 1;
					
					if (i == 0)
						b = polyeder.point.Count;

					polyeder.edge.Add(new CElementEdge(b, e));
				}

				CElementFace cef = new CElementFace();

				for (int i = 0; i < polyeder.point.Count; i++)
				{
					cef.Add(i+1);
				}

				polyeder.face.Add(cef);
			}

			byte[] bin = DeserializeVarbinaryMax.SerializePolyeder(polyeder, BinaryCompress.ProtoBuf);
			
			return new SqlBinary(bin);
		}
    }
}
