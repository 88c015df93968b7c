/*
 * Recognizes longitudinal reinforcement laid out in rings around the origin of a circular section.
 * Bars are grouped into layers by their distance from (0, 0). Each layer must then hold bars of
 * one detailing flag, diameter and material, and must space its bars at equal angles. When every
 * check passes, the layers are turned into layer data and placed in a longitudinal layout object
 * obtained from the resolver, marked as a circular cross-section. Otherwise null is returned and
 * the result is eUnknownLayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PrideLor.Math;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers;
using ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers.Help;
using XEP_DrawFramework.Shared.Infrastructure;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    internal class XEP_LayersRecognizerCircle : XEP_LayersRecognizerBase, IXEP_LayersRecognizerCircle
    {
        /// <summary>
        /// Two radii within this tolerance put bars into the same ring layer.
        /// </summary>
        private const double c_radiusPrecision = 0.00001;
        private const double c_anglePrecisionDegrees = 0.5;

        /// <summary>
        /// Fixed to the origin in the constructor; all radii and angles are measured from it, so
        /// rings are found only around (0, 0).
        /// </summary>
        private readonly Point m_centre;

        private readonly IXEP_Resolver<XEP_LongitudinalLayoutData> m_longLayoutDataRes;

        /// <summary>
        /// Constructor with initialization of desired properties
        /// </summary>
        /// <param name="longLayoutDataRes"></param>
        public XEP_LayersRecognizerCircle(IXEP_Resolver<XEP_LongitudinalLayoutData> longLayoutDataRes)
        {
            this.m_longLayoutDataRes = longLayoutDataRes;
            this.m_centre = new Point(0, 0);
        }

        /// <summary>
        /// Creates IXEP_LongitudinalLayoutData based on passes emdDir.
        /// </summary>
        /// <param name="emdDir"></param>
        /// <param name="memberType"></param>
        /// <param name="recognizeResult"></param>
        /// <returns></returns>
        public IXEP_LongitudinalLayoutData RecognizeLongData(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, out IXEP_eReinfRecognitionResult recognizeResult)
        {
            // The order of the steps matters. The property check runs before SetLayersProperties,
            // because the common diameter is taken from each layer's first bar and stands for the
            // whole layer only once all its bars agree. CommonDiameter must also be set before
            // CreateLayersData reads it.
            Dictionary<XEP_BarsLayerKeyCircle, XEP_BarsLayerCircle> orderedLayers = SortToLayers<XEP_BarsLayerKeyCircle, XEP_BarsLayerCircle>(emdDir);

            // ============check if be have all informations needed for construction of IXEP_LayersData================
            if (!this.CheckBarsHaveSameProperties(orderedLayers))
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return null;
            }

            // ============set parameters neeeded for constructed data================
            this.SetLayersProperties(orderedLayers);

            // ============check if be have all informations needed for construction of IXEP_LayersData================
            if (!this.CheckBarsAreUniformlyPositioned(orderedLayers))
            {
                recognizeResult = IXEP_eReinfRecognitionResult.eUnknownLayout;
                return null;
            }


            recognizeResult = IXEP_eReinfRecognitionResult.eRecognized_Fully;
            return CreateLongLayoutData(CreateLayersData(orderedLayers), memberType);
        }

        /// <summary>
        /// Uses XEP_EmdKeyCircle as implementation of T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="bar"></param>
        /// <returns></returns>
        protected override T CreateLayerKey<T>(IXEP_BarIO bar)
        {
            // Example: a bar at (3, 4) gives radius 5. The as-cast yields null if T is any type
            // other than XEP_BarsLayerKeyCircle.
            double radius = this.CalcRadiusToCenter(bar, this.m_centre);
            var key = new XEP_BarsLayerKeyCircle(radius);
            return key as T;
        }

        protected override bool CompareKeys<T>(T key1, T key2)
        {
            XEP_BarsLayerKeyCircle keyCircle1 = key1 as XEP_BarsLayerKeyCircle;
            XEP_BarsLayerKeyCircle keyCircle2 = key2 as XEP_BarsLayerKeyCircle;

            // Radii within c_radiusPrecision count as the same layer; both keys must be
            // XEP_BarsLayerKeyCircle, since with any other type the cast gives null and the Radius
            // access throws.
            if (XEP_MathUtils.CompareDouble(keyCircle1.Radius, keyCircle2.Radius, c_radiusPrecision))
                return true;
            else
                return false;
        }




        protected override U CreateLayerFromBar<T, U>(IXEP_BarIO bar, T key)
        {
            XEP_BarsLayerKeyCircle circleKey = key as XEP_BarsLayerKeyCircle;

            // Each layer made here starts from one bar, so the later First() calls on its Bars do
            // not meet an empty list.
            var layer = new XEP_BarsLayerCircle(circleKey);
            layer.Bars.Add(bar);
            // Ring layers have no top or bottom, so all are marked eSide; the comparer in this
            // document counts them under that position.
            layer.Position = XEP_eLayerPosition.eSide;
            layer.RefMaterial = bar.RefMaterial;

            return layer as U;
        }

        private double CalcRadiusToCenter(IXEP_BarIO bar, Point centre)
        {
            var barPoint = new Point(bar.X, bar.Y);
            var barVector = barPoint - centre;

            return barVector.Length;
        }

        /// <summary>
        /// Checks if all layers in <paramref name="layersDict"/> have bars uniformly position around centre.
        /// </summary>
        /// <param name="layersDict"></param>
        /// <returns></returns>
        private bool CheckBarsAreUniformlyPositioned(Dictionary<XEP_BarsLayerKeyCircle, XEP_BarsLayerCircle> layersDict)
        {
            return this.CheckAllLayers(layersDict, CheckBarsAreUniformlyPositioned);
        }

        private bool CheckBarsAreUniformlyPositioned(XEP_BarsLayerCircle layer)
        {
            List<IXEP_BarIO> barsInLayer = layer.Bars;

            // Angles are measured from the positive X axis. After conversion they lie in [0, 360)
            // and are sorted. The wrap-around gap from the last bar back to the first becomes the
            // reference that every consecutive gap must match within 0.5 degrees.
            Point referencePoint = new Point(1, 0);
            List<double> barsAngles = this.CalcBarsAngles(barsInLayer, referencePoint);

            ConvertNegativeAngles(barsAngles);

            IEnumerable<double> ordered = barsAngles.OrderBy(i => i);
            var orderedAngles = ordered.ToList();
            // Example: bars at 0, 90, 180 and 270 give 360 - 270 + 0 = 90, and every gap is 90, so
            // the layer passes. Bars at 0, 90 and 180 give a reference of 180 but a first gap of
            // 90, so the layer fails. A single bar gives 360, the loop never runs, and the layer
            // passes.
            double checkAngle = 360 - orderedAngles.Last() + orderedAngles.First();

            for (int i = 0; i < orderedAngles.Count - 1; i++)
            {
                double angle = orderedAngles[i + 1] - orderedAngles[i];
                if (!XEP_MathUtils.CompareDouble(angle, checkAngle, 0.5))
                {
                    return false;
                }
            }

            return true;
        }

        private void ConvertNegativeAngles(List<double> angles)
        {
            for (int j = 0; j < angles.Count(); j++)
            {
                if (angles[j] < 0)
                {
                    // Adding 360 maps a value such as -90 to 270, so all angles sort on one 0 to
                    // 360 scale.
                    angles[j] = 360 + angles[j];
                }
            }
        }

        private List<double> CalcBarsAngles(List<IXEP_BarIO> bars, Point referencePoint)
        {
            var barsAngles = new List<double>();

            foreach (IXEP_BarIO bar in bars)
            {
                var anglePoint = new Point(bar.X, bar.Y);
                double angle = this.CalcRadiantsAngle(referencePoint, anglePoint, this.m_centre);
                barsAngles.Add(angle);
            }

            return barsAngles;
        }

        /// <summary>
        /// Returns degrees, not radians, signed counter-clockwise from startVector; this is the
        /// unit the 360 and 0.5 constants in the angle check expect.
        /// </summary>
        private double CalcRadiantsAngle(Point radiantPoint1, Point radiantPoint2, Point centrePoint)
        {
            var startVector = radiantPoint1 - centrePoint;
            var actualVector = radiantPoint2 - centrePoint;

            // AngleBetween(startVector, actualVector) returns -180 < value <= 180
            return Vector.AngleBetween(startVector, actualVector);
        }

        /// <summary>
        /// Checks if all bars in given <paramref name="layersDict"/>'s layers haves same detailing, diameter and material.
        /// </summary>
        /// <param name="layersDict"></param>
        /// <returns></returns>
        private bool CheckBarsHaveSameProperties(Dictionary<XEP_BarsLayerKeyCircle, XEP_BarsLayerCircle> layersDict)
        {
            // Checks run in the order detailing, diameter, material; each check stops at the first
            // layer that fails.
            if (!this.CheckAllLayers(layersDict, CheckDetailing))
                return false;

            if (!this.CheckAllLayers(layersDict, CheckDiameter))
                return false;

            if (!this.CheckAllLayers(layersDict, CheckMaterial))
                return false;

            return true;
        }

        private bool CheckDetailing(XEP_BarsLayerCircle layer)
        {
            return this.AllBarsHaveSameDetailing(layer.Bars);
        }

        private bool CheckDiameter(XEP_BarsLayerCircle layer)
        {
            return this.AllBarsHaveSameDiameter(layer.Bars);
        }

        private bool CheckMaterial(XEP_BarsLayerCircle layer)
        {
            return this.AllBarsHaveSameMaterial(layer.Bars);
        }

        private bool AllBarsHaveSameDetailing(List<IXEP_BarIO> barsList)
        {
            // Every bar is compared with the first one; IsDetailing is an integer flag, read later
            // as true only when it equals 1.
            int detailing = barsList.First().IsDetailing;
            bool sameDetailing = barsList.All(b => (b.IsDetailing.Equals(detailing)));
            return sameDetailing;
        }

        private bool AllBarsHaveSameDiameter(List<IXEP_BarIO> barsList)
        {
            double diameter = barsList.First().D;
            // Diameters are compared exactly with ==, not with the tolerance used for radii.
            bool sameDiameter = barsList.All(b => (b.D == diameter));
            return sameDiameter;
        }

        private bool AllBarsHaveSameMaterial(List<IXEP_BarIO> barsList)
        {
            string material = barsList.First().RefMaterial;
            bool sameMaterial = barsList.All(b => (b.RefMaterial == material));
            return sameMaterial;
        }

        private IXEP_LayersData CreateLayersData(Dictionary<XEP_BarsLayerKeyCircle, XEP_BarsLayerCircle> layersDict)
        {
            IXEP_LayersData layersData = new XEP_LayersData(null);

            // Each layer is stored under a dictionary key equal to its ID, starting from 0.
            int grpID = 0;
            // IDs follow the dictionary's enumeration order, so ID 0 goes to whichever ring the
            // dictionary yields first.
            foreach (var layerInDict in layersDict.Values)
            {
                IXEP_LayerData layerData = this.CreateLayerDataFromLayer(layerInDict, grpID);
                layersData.Items.Add(grpID++, layerData);
            }

            return layersData;
        }

        private IXEP_LayerData CreateLayerDataFromLayer(XEP_BarsLayerCircle layer, int ldID)
        {
            IXEP_LayerData layerData = new XEP_LayerData();

            layerData.ID = ldID;
            layerData.BarDiameter = layer.CommonDiameter;
            // Ring layers carry no distance, so every one gets 0; the comparer's LayerDistance
            // ordering therefore keeps them in their stored order.
            layerData.LayerDistance = 0;
            layerData.Position = XEP_eLayerPosition.eSide;
            layerData.NumberOfBars = layer.Bars.Count();
            layerData.Material = layer.RefMaterial;
            // Only an IsDetailing value of 1 becomes true; 0 or any other value gives false.
            layerData.Detailing = layer.Bars.First().IsDetailing == 1 ? true : false;

            return layerData;
        }

        private IXEP_LongitudinalLayoutData CreateLongLayoutData(IXEP_LayersData layersData, XEP_eMemberType memberType)
        {
            // The layout object comes from the resolver and is then filled with the layers, the
            // circular cross-section type and the member type.
            XEP_LongitudinalLayoutData longLayoutData = this.m_longLayoutDataRes.Resolve();
            longLayoutData.Layers = layersData;
            longLayoutData.CrossSectionType = XEP_eCrossSectionType.eCircle;
            longLayoutData.MemberType = memberType;
            return longLayoutData;
        }

        private delegate bool LayerChecker(XEP_BarsLayerCircle layer);

        /// <summary>
        /// Goes through all layers in dictionary and invoke <see cref="layerCheckerFunc"/> function. Method return false if any call od <see cref="layerCheckerFunc"/> function returned false.
        /// Return true only when all invokations of <see cref="layerCheckerFunc"/> return true.
        /// </summary>
        /// <param name="layersDict"></param>
        /// <param name="layerCheckerFunc"></param>
        /// <returns></returns>
        private bool CheckAllLayers(Dictionary<XEP_BarsLayerKeyCircle, XEP_BarsLayerCircle> layersDict, LayerChecker layerCheckerFunc)
        {
            // An empty dictionary passes every check; the loop stops at the first layer that
            // fails.
            foreach (var layerInDict in layersDict.Values)
            {
                bool result = layerCheckerFunc.Invoke(layerInDict);
                if (!result)
                {
                    return false;
                }
            }

            return true;
        }

        private void SetLayersProperties(Dictionary<XEP_BarsLayerKeyCircle, XEP_BarsLayerCircle> orderedLayers)
        {
            foreach (XEP_BarsLayerKeyCircle key in orderedLayers.Keys)
            {
                var layer = orderedLayers[key];
                // Taking the first bar's D is valid only because CheckBarsHaveSameProperties has
                // already required every bar in the layer to share it.
                layer.CommonDiameter = layer.Bars.First().D;
            }
        }
    }
}
