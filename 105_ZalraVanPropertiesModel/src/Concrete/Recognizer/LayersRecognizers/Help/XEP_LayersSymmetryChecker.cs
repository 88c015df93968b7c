/*
 * Decides whether a bar layer has a mirror partner within an ordered list of layers. The mirror
 * axis is the midpoint between the first and last layer, each pushed half a bar diameter further
 * from Y = 0. The layer's Y is reflected about that axis and the list is searched for a layer at
 * the reflected Y. The layer found must then have the same bar count, material and diameter. The
 * list must be non-empty and ordered so that its first and last entries are the outermost layers.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Math;
using ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers.Help
{
    /// <summary>
    /// Class for checking symmetry of rebars layers. 
    /// </summary>
    public class XEP_LayersSymmetryChecker : IXEP_LayersSymmetryChecker
    {
        /// <summary>
        /// Tolerance for matching a layer's Y against the reflected position; diameters use their
        /// own tolerance below.
        /// </summary>
        private const double c_distancePrecision = 0.00001;
        private const double c_diameterPrecision = 0.00001;

        #region Public Methods
        /// <summary>
        /// Returns false when no layer sits at the reflected Y, and also when the layer found
        /// differs in bar count, material or diameter; layerInx must be a valid index into
        /// allLayersOrdered.
        /// </summary>
        public bool ExistSymmetricLayer(int layerInx, List<XEP_BarsLayerRect> allLayersOrdered)
        {
            XEP_BarsLayerRect symmetricLayer = this.GetSymmetricLayer(layerInx, allLayersOrdered);
            if (symmetricLayer == null)
            {
                return false;
            }

            var layer = allLayersOrdered[layerInx];
            bool propertiesAreSame = this.CheckSymmetricLayerProperties(layer, symmetricLayer);
            if (!propertiesAreSame)
            {
                return false;
            }

            return true;
        }
        #endregion


        #region Private Methods

        private XEP_BarsLayerRect GetSymmetricLayer(int layerInx, List<XEP_BarsLayerRect> allLayersOrdered)
        {
            double symmetryInx = this.CalcSymmetricPosition(layerInx, allLayersOrdered);
            foreach (var layer in allLayersOrdered)
            {
                // The first layer in list order whose Y matches is returned; a layer lying on the
                // axis matches its own position, so it is returned as its own partner.
                bool challangeEqual = XEP_MathUtils.CompareDouble(layer.Key.Y, symmetryInx, c_distancePrecision);
                if (challangeEqual)
                {
                    return layer;
                }
            }

            return null;
        }

        private double CalcSymmetricPosition(int layerInx, List<XEP_BarsLayerRect> allLayersOrdered)
        {
            // Calc symmetry position
            double centreOfSymmetry = this.CalcCentreOfSymmetryY(allLayersOrdered);

            double layerYSAppposition = allLayersOrdered[layerInx].Key.Y;

            double distToCenter = System.Math.Abs(centreOfSymmetry - layerYSAppposition);
            // position for symmetrick position layer
            int sign = System.Math.Sign(centreOfSymmetry - layerYSAppposition);
            // Because sign * distToCenter equals centreOfSymmetry - Y, this is 2 * centre - Y, the
            // mirror image. Example: centre 0.10 and Y 0.04 give 0.16; a Y equal to the centre
            // gives sign 0 and returns the centre.
            double sameLayerDist = centreOfSymmetry + sign * distToCenter;
            return sameLayerDist;
        }

        private double CalcCentreOfSymmetryY(List<XEP_BarsLayerRect> allLayersOrdered)
        {
            var firstLayer = allLayersOrdered.First();
            double bottomIES = this.CalcInnerStirrupEdge(firstLayer);

            var lastLayer = allLayersOrdered.Last();
            double topIES = this.CalcInnerStirrupEdge(lastLayer);

            // Example: a bottom layer at Y -0.20 with diameter 0.02 gives -0.21, and a top layer
            // at 0.20 with diameter 0.016 gives 0.208, so the centre is -0.001.
            return (bottomIES + topIES) / 2;
        }

        private double CalcInnerStirrupEdge(XEP_BarsLayerRect layer)
        {
            // Moves Y half a diameter further from zero: negative Y goes down and positive Y goes
            // up; at Y = 0 Sign is 0, so no shift is applied.
            double IES = layer.Key.Y + System.Math.Sign(layer.Key.Y) * (layer.CommonDiameter / 2);
            return IES;
        }

        private bool CheckSymmetricLayerProperties(XEP_BarsLayerRect layer, XEP_BarsLayerRect symmetricLayer)
        {
            // check for same number of bars
            if (layer.Bars.Count != symmetricLayer.Bars.Count)
            {
                return false;
            }

            // check for same material
            if (layer.RefMaterial != symmetricLayer.RefMaterial)
            {
                return false;
            }

            // check for same diametr
            bool sameDiameter = XEP_MathUtils.CompareDouble(layer.CommonDiameter, symmetricLayer.CommonDiameter, c_diameterPrecision);
            if (!sameDiameter)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
