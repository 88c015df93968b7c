/*
 * Converts a canvas mouse point into model coordinates by applying the matrix of a
 * MatrixTransform. The tooltip service assigns that transform on each mouse move.
 */
using System;
using System.Windows;
using System.Windows.Media;
using PrideLor.Exceptions;
using RalviFen.Section.Abstract.Shared;

namespace RalviFen.Section.Concrete.Shared
{
    public class OBVOLOR_MousePos2RealPosCalculator : IXEP_MousePos2RealPosCalculator
    {
        #region Properties
        //***********************************************************
        public MatrixTransform Transformator { private get; set; }
        #endregion

        #region Public methods
        //***********************************************************
        public Point CalculateRealPoint(Point mousePoint)
        {
            // Throws InvalidOperationException while no transform is set, so Transformator must be
            // assigned before this method is called.
            XEP_Exceptions.CheckNull<InvalidOperationException>("", Transformator);
            // With scale 2 and offset (1, 1), the point (10, 5) becomes (21, 11).
            return Transformator.Matrix.Transform(mousePoint);
        }
        #endregion
    }
}
