using System;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Geometry
{
	/// <summary>
	/// Vektor v trojrozmeom priestore
	/// </summary>
	[Serializable]
	public class Vector : Point
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public Vector()
		{
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_point">vychadzajuci point</param>
		public Vector(Point _point) : base(_point)
		{
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_x">hodnota na ose x</param>
		/// <param name="_y">hodnota na ose y</param>
		/// <param name="_z">hodnota na ose z</param>
		public Vector(double _x, double _y, double _z) : base(_x, _y, _z)
		{
		}
		/// <summary>
		/// vektorovy sucin tohto vektora s druhym vektorom
		/// </summary>
		/// <param name="_vector">druhy vektor</param>
		/// <returns>vektorovy sucin dvoch vektorov (ak su zle usporiadane, teda negativny)</returns>
		public Vector crossProduct(Vector _vector)
		{
			// Right-handed cross product this × _vector; swapping the operands flips the sign.
			// Example: (1,0,0) × (0,1,0) = (0,0,1).
			double crossx = y * _vector.z - z * _vector.y;
			double crossy = _vector.x * z - _vector.z * x;
			double crossz = x * _vector.y - y * _vector.x;
			return new Vector(crossx, crossy, crossz);
		}

		/// <summary>
		/// vektorovy sucin dvoch vektorov
		/// </summary>
		/// <param name="_v1">first</param>
		/// <param name="_v2">second</param>
		/// <returns>vektorovy sucin _v1 x _v2</returns>
		public static Vector crossProduct(Vector _v1, Vector _v2)
		{
			// Same as _v1.crossProduct(_v2), so the operand order matters.
			return _v1.crossProduct(_v2);
		}

		/// <summary>
		/// funkcia zmensi vektor na jednotkovy a vrati novy vektor (vytvori objekt)
		/// </summary>
		/// <returns>zmensi vektor na jednotkovy a vrati ho</returns>
		public Vector getNormal()
		{
			// Works on a copy, so this vector keeps its length.
			Vector normal = new Vector(this);
			normal.Normalize();
			return normal;
		}
		/// <summary>
		/// metoda sa samym seba stava normalnym vektorom - zmensi sa na dlzku jedna
		/// </summary>
		/// <returns>tento vektor</returns>
		public Vector Normalize()
		{
			double vectorLength = length();

			// A vector of length at most 1e-9 is left unchanged rather than divided by a near-zero
			// value. Example: (3,4,0) has length 5 and becomes (0.6,0.8,0).
			if (vectorLength > MathConst.DOUBLE_ZERO)
			{
				this.x /= vectorLength;
				this.y /= vectorLength;
				this.z /= vectorLength;
			}
			// Returns this instance so calls can be chained; the vector has already been changed
			// in place.
			return this;
		}
		/// <summary>
		/// dlzka vektora
		/// </summary>
		/// <returns>dlzka vektora</returns>
		public double length()
		{
			// Euclidean length, sqrt(x² + y² + z²).
			return Math.Sqrt((this.x * x + y * y + z * z));
		}
		/// <summary>
		/// funkcia prenasobi vektor stanovenym cislom
		/// </summary>
		/// <param name="_number">stala</param>
		public void rescal(double _number)
		{
			x *= _number;
			y *= _number;
			z *= _number;
		}
		/// <summary>
		/// pripocita dalsi vektor k vektoru terajsiemu
		/// </summary>
		/// <param name="_vector">pripocitany vektor</param>
		public void addition(Vector _vector)
		{
			x += _vector.x;
			y += _vector.y;
			z += _vector.z;
		}
		/// <summary>
		/// od terajsieho vektora odcita vstupny vektor
		/// </summary>
		/// <param name="_vector">odcitany vektor</param>
		public void subtraction(Vector _vector)
		{
			x -= _vector.x;
			y -= _vector.y;
			z -= _vector.z;
		}
		/// <summary>
		/// skalarny sucin - jedno cislo, nezavislost algebraickeho vyrazu od poradia aktorov zachovana
		/// </summary>
		/// <param name="_vector">second vector</param>
		/// <returns>skalarny sucin dvoch vektorov</returns>
		public double scalarProduct(Vector _vector)
		{
			return x * _vector.x + y * _vector.y + z * _vector.z;
		}
		/// <summary>
		/// compare, ci su vsetky hodnoty nulove, teda ze je prazdny, nevhodny pre skalarne aj vektorove sucin
		/// </summary>
		public bool isEmpty
		{
			get
			{
				// Exact comparison with no tolerance, so a vector of length 1e-12 counts as not
				// empty.
				return x==0 && y==0 && z == 0;
			}
		}
	}
}
