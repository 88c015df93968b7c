using System.Collections.Generic;
using IxveTix;
using Math = System.Math;

namespace MelnoVex
{
	/// <summary>
	/// Класс представляет матрицу преобразования координат.
	/// </summary>
	///<remarks> Реализация представлена в виде 3х3 матрицы. </remarks>
	public class Matrix2D
	{
		#region Поля

		//матрица трансформации имеет вид:
		//|m11 m12 0 |
		//|m21 m22 0 |
		//|sx  sy  1 |
		private double m11;
		private double m12;
		private double m21;
		private double m22;
		private double offsetX;
		private double offsetY;

		#endregion

		#region Конструкторы
		public Matrix2D() : base()
		{
			this.Clear();
		}

		#endregion

		#region Методы

		/// <summary>
		/// Заносит в текущую матрицу единичную матрицу. 
		/// </summary>
		public void Clear()
		{
			m11 = 1;
			m12 = 0;
			m21 = 0;
			m22 = 1;
			offsetX = 0;
			offsetY = 0;
		}

		/// <summary>
		/// Replaces the whole matrix instead of composing with it, and the angle is in radians. The
		/// offsets keep (centreX, centreY) fixed, so rotating (2,0) by π/2 about (1,0) gives (1,1).
		/// </summary>
		public void RotateAt(double angle, double centreX, double centreY)
		{
			double sinAngle = (double)Math.Sin(angle);
			double cosAngle = (double)Math.Cos(angle);
			m11 = cosAngle;
			m12 = sinAngle;
			m21 = -sinAngle;
			m22 = cosAngle;
			offsetX = (double)(centreX * (1 - cosAngle) + centreY * sinAngle);
			offsetY = (double)(centreY * (1 - cosAngle) - centreX * sinAngle);
		}

		/// <summary>
		/// Treats the point as the row vector [x y 1] multiplied by the matrix.
		/// </summary>
		public Point2D TransformPoint2d(Point2D point)
		{
			return new Point2D(point.X * m11 + point.Y * m21 + offsetX, point.Y * m22 + point.X * m12 + offsetY);
		}


		///<summary>
		///Трансформирует коллекцию точек по матрице this
		///</summary>
		public IList<Point2D> Transform(IList<Point2D> points)
		{
			IList<Point2D> lst = new List<Point2D>();
			foreach (Point2D point in points)
				lst.Add(TransformPoint2d(point));
			return lst;
		}

		/// <summary>
		/// The order is m11, m12, m21, m22, offsetX, offsetY, and each value is narrowed to float.
		/// </summary>
		public List<float> GetMatrixValues()
		{
			return new List<float>{(float)m11, (float)m12, (float)m21, (float)m22, (float)offsetX, (float)offsetY};
		}

		#endregion
		}
}
