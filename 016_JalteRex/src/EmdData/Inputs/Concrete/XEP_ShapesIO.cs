/*
 * Holds a list of shapes, each a polygon of System.Windows points with a material reference, a
 * construction-stage number and a concrete age in that stage.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs.Abstract;
using System.Windows;

namespace JalteRex.EmdData.Inputs.Concrete
{
    class XEP_ShapesIO : IXEP_ShapesIO
    {
        public XEP_ShapesIO()
        {
            Shapes = new List<IXEP_ShapeIO>();
        }
        #region IXEP_ShapesIO Members

        public IList<IXEP_ShapeIO> Shapes { get; set; }

        #endregion
    }

    class XEP_ShapeIO : IXEP_ShapeIO
    {
        /// <summary>
        /// Sets the outline to an empty list, the material to an empty string and the stage and age
        /// to 0; dy, dz, cYUCS, cZUCS and alpha keep their default 0.
        /// </summary>
        public XEP_ShapeIO()
        {
            Shape = new List<Point>();
            RefMaterial = string.Empty;
            ConStageNo = 0;
            AgeOfConcreteInStage = 0;
        }
        public IList<Point> Shape { get; set; }
        public string RefMaterial { get; set; }
        public int ConStageNo { get; set; }
        public double AgeOfConcreteInStage { get; set; }

        public double dy { get; set; }
        public double dz { get; set; }
        public double cYUCS { get; set; }
        public double cZUCS { get; set; }
        public double alpha { get; set; }
    }
}
