using System;
using WELBENEX.Tools.DBC;
using Vector = WELBENEX.Geometry.Vector;

namespace WELBENEX.Geometry
{
/// <summary>
/// Bod v trojrozmernom priestore.
/// </summary>
	[Serializable]
	public class Point
	{
		/// <summary>
		/// konstanta sa pouziva pri pocitani hashvalue
		/// </summary>
		const int HASH_CONST = 12435457;

		/// <summary>
		/// suradnica x
		/// </summary>
		private double m_x;

		/// <summary>
		/// suradnica y
		/// </summary>
		private double m_y;

		/// <summary>
		/// suradnica z
		/// </summary>
		private double m_z;

		/// <summary>
		/// Konstruktor
		/// </summary>
		///
		public Point()
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_point">authentic point</param>
		public Point(Point _point)
		{
			// Copies the coordinates, so later changes to either point do not affect the other.
			this.m_x = _point.m_x;
			this.m_y = _point.m_y;
			this.m_z = _point.m_z;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_x">suradnice</param>
		/// <param name="_y">suradnice</param>
		/// <param name="_z">suradnice</param>
		public Point(double _x, double _y, double _z)
		{
			this.m_x = _x;
			this.m_y = _y;
			this.m_z = _z;
		}


		/// <summary>
		/// Override the Equals method...
		/// </summary>
		/// <param name="_obj">object to compare</param>
		/// <returns>the result indicating comparison</returns>
		public override bool Equals(Object _obj)
		{
			if (_obj == null && !(_obj is Point))
				return false;

			Point p = _obj as Point;
			return this == p;
		}

		/// <summary>
		/// hash hodnota clena triedy
		/// </summary>
		/// <returns>hash hodnota bodu</returns>
		public override int GetHashCode()
		{
			// The hash uses the exact coordinates, while == uses a tolerance. Two points that
			// compare equal can therefore hash differently.
			int hash = 0;
			// The multiplications are expected to overflow int and wrap around.
			unchecked
			{
				hash = HASH_CONST * (hash ^ this.m_x.GetHashCode());
				hash = HASH_CONST * (hash ^ this.m_y.GetHashCode());
				return HASH_CONST * (hash ^ this.m_z.GetHashCode());
			}
		}

		/// <summary>
		/// override original method and write own formated
		/// </summary>
		/// <returns>formated string including [x, y, z]</returns>
		public override string ToString()
		{
			// "F" formatting uses the current culture and two decimals by default. Example: 1.005
			// prints as "1.01" or "1,01".
			return string.Format("{0:F}, {1:F}, {2:F}", this.m_x, this.m_y, this.m_z);
		}

		/// <summary>
		/// pomocne funkcie aby sme mohli scitavat body ako vektory
		/// </summary>
		/// <param name="_p1">first point</param>
		/// <param name="_p2">second point</param>
		/// <returns>sucet dvoch bodov</returns>
		public static Point operator + (Point _p1, Point _p2)
		{
			return new Point(_p1.m_x + _p2.m_x, _p1.m_y + _p2.m_y, _p1.m_z + _p2.m_z);
		}

		/// <summary>
		/// pomocne funkcie aby sme mohli scitavat body ako vektory
		/// </summary>
		/// <param name="_p1">first Point </param>
		/// <param name="_p2">second Point</param>
		/// <returns>rozdil dvoch vektorov vratane znamienka</returns>
		public static Point operator - (Point _p1, Point _p2)
		{
			return new Point(_p1.m_x - _p2.m_x, _p1.m_y - _p2.m_y, _p1.m_z - _p2.m_z);
		}

		/// <summary>
		/// pomocne funkcie aby sme mohli scitavat body ako vektory
		/// </summary>
		/// <param name="_p1">the Point</param>
		/// <param name="_val">the value</param>
		/// <returns>the Point</returns>
		public static Point operator * (Point _p1, double _val)
		{
			return new Point(_p1.m_x * _val, _p1.m_y * _val, _p1.m_z * _val);
		}

		/// <summary>
		/// pomocne funkcie aby sme mohli scitavat body ako vektory
		/// </summary>
		/// <param name="_val">the double val</param>
		/// <param name="_p1">the Point</param>
		/// <returns>the Point</returns>
		public static Point operator * (double _val, Point _p1)
		{
			return new Point(_p1.m_x * _val, _p1.m_y * _val, _p1.m_z * _val);
		}

		/// <summary>
		/// porovnanie dvoch bodov s toleranciou
		/// </summary>
		/// <param name="_p1">the Point 1</param>
		/// <param name="_p2">the Point 2</param>
		/// <returns>true ked sa rovna</returns>
		public static bool operator == (Point _p1, Point _p2)
		{
			// ReferenceEquals is used because writing _p1 == null here would call this operator
			// again and recurse.
			bool p1Null = ReferenceEquals(_p1, null);
			bool p2Null = ReferenceEquals(_p2, null);

			if (p1Null && p2Null)
			{
				return true;
			}

			if (p1Null || p2Null)
			{
				return false;
			}

			// The squared distance is compared, so no square root is needed.
			double tempX = (_p1.m_x - _p2.m_x) * (_p1.m_x - _p2.m_x);
			double tempY = (_p1.m_y - _p2.m_y) * (_p1.m_y - _p2.m_y);
			double tempZ = (_p1.m_z - _p2.m_z) * (_p1.m_z - _p2.m_z);

		    double tempDistance = tempX + tempY + tempZ;

            // Points are equal when the squared distance is at most 1e-9, which means a distance
            // of up to about 3.16e-5. Example: an x offset of 3e-5 gives 9e-10, so the points
            // compare equal.
            return tempDistance <= MathConst.DOUBLE_ZERO;
		}

		/// <summary>
		/// rovnako aj tu ^^
		/// </summary>
		/// <param name="_p1">the Point 1</param>
		/// <param name="_p2">the Point 2</param>
		/// <returns>true ked sa nerovna</returns>
		public static bool operator != (Point _p1, Point _p2)
		{
			return !(_p1 == _p2);
		}

		/// <summary>
		/// suradnica x
		/// </summary>
		public double x
		{
			get { return this.m_x; }
			set { this.m_x = value; }
		}

		/// <summary>
		/// suradnica y
		/// </summary>
		public double y
		{
			get { return this.m_y; }
			set { this.m_y = value; }
		}

		/// <summary>
		/// suradnica z
		/// </summary>
		public double z
		{
			get { return this.m_z; }
			set { this.m_z = value; }
		}

		/// <summary>
		/// sets each coordinate to zero (initial position, important hlavne pri transvekcii)
		/// </summary>
		public void zero()
		{
			this.m_x = 0;
			this.m_y = 0;
			this.m_z = 0;
		}

		/// <summary>
		///	rotacia bodu okolo osi danej vektorom a bodom na osi
		/// </summary>
		/// <param name="_axis">os rotacie - vektor</param>
		/// <param name="_axisPoint">bod na tejto osi</param>
		/// <param name="_angle">uhol rotacie</param>
		/// <returns>vzdy null, bod sa otoci sam</returns>
		public Point rotatePointAroundAxis(Vector _axis, Point _axisPoint, double _angle)
		{
			// A zero axis has no direction to rotate about, so it is rejected.
			DBCCond.Require(_axis != null, "axis vector must be valid");
			DBCCond.Require(!_axis.isEmpty, "axis vector must be valid");
			DBCCond.Require(_axisPoint != null, "axis point must be valid");

			// presun do poociatku
			this.x -= _axisPoint.x;
			this.y -= _axisPoint.y;
			this.z -= _axisPoint.z;

			// rotacia bodu
			this.rotatePointAroundAxis(_axis, _angle);

			// vrat spat
			this.x += _axisPoint.x;
			this.y += _axisPoint.y;
			this.z += _axisPoint.z;

			// Always returns null; the result is written into this point.
			return null;
		}

		/// <summary>
		/// rotacia bodu okolo osi prechadzajucej pociatkom
		/// </summary>
		/// <param name="_axis">vektor nasej rotacie</param>
		/// <param name="_angle">uhol</param>
		public void rotatePointAroundAxis( Vector _axis, double _angle)
		{
			DBCCond.Require(_axis != null, "axis vector must be valid");
			DBCCond.Require(!_axis.isEmpty, "axis vector must be valid");

			// Rodrigues-style rotation. The point is split into a part along the axis and a part
			// perpendicular to it, and only the perpendicular part is rotated. Those parts come
			// out right only when _axis has unit length.
			Vector pointToVector = new Vector(this);

			Vector projection = new Vector(_axis);
			// Projection of the point onto the axis, axis · (p·axis). This part stays fixed during
			// the rotation.
			projection.rescal(pointToVector.scalarProduct(_axis));

			Vector subtraction = new Vector(this);
			subtraction.subtraction(projection);

			Vector normal = new Vector(_axis);
			// axis × perpendicular part: the perpendicular direction turned 90° about the axis.
			normal = normal.crossProduct(subtraction);

			// _angle is passed straight to Math.Cos and Math.Sin, so it is in radians. The
			// rotation is counter-clockwise when looking against the axis direction.
			double cosVal = Math.Cos(_angle);
			double sinVal = Math.Sin(_angle);

			subtraction.rescal(cosVal);
			normal.rescal(sinVal);
			subtraction.addition(normal);
			// Result = perp·cos + (axis × perp)·sin + projection. Example: rotating (1,0,0) about
			// (0,0,1) by π/2 gives (0,1,0).
			subtraction.addition(projection);

			// Written back only after all parts are computed, because the earlier steps read this
			// point's current coordinates.
			m_x = subtraction.x;
			m_y = subtraction.y;
			m_z = subtraction.z;
		}
	}
}
