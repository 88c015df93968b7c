/*
 * Keeps an outline as an ordered list of point data and converts it to and from a list of Point
 * and to and from an EMD element with one point child per point, keeping their order. Both
 * CreateFrom methods clear Points first, so a second call replaces the outline and does not append
 * to it. Points is created once in the constructor and is get-only, so it is never null and keeps
 * the same list object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdFiles.Impl;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// A "Shape" element: the outline of a cross-section component as "Point" children in order.
    /// </summary>
    internal class XEP_EmdShapeData : IXEP_EmdShapeData
    {
        public XEP_EmdShapeData()
        {
            Points = new List<IXEP_EmdPointData>();
        }

        public List<IXEP_EmdPointData> Points { get; }

        public List<Point> Create()
        {
            // An empty Points gives an empty list.
            return Points.Select(point => point.Create()).ToList();
        }

        public void CreateFrom(List<Point> shape)
        {
            // Clearing first makes a repeated call replace the outline.
            Points.Clear();
            foreach (Point point in shape)
            {
                var pointData = new XEP_EmdPointData();
                pointData.CreateFrom(point);
                Points.Add(pointData);
            }
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyShape;
            foreach (IXEP_EmdPointData point in Points)
            {
                elem.Elements.Add(point.CreateEmdElement());
            }
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Points.Clear();
            // Only children with the point name are read, in document order, and any other child
            // is skipped; a null element gives no points.
            foreach (IXEP_EmdElement pointElem in XEP_BaseEmdFile.GetElements(elem, OBVOLOR_EmdNames.c_keyPoint))
            {
                var pointData = new XEP_EmdPointData();
                pointData.CreateFromEmdElement(pointElem);
                Points.Add(pointData);
            }
        }

        /// <summary>
        /// The element must be a Shape without attributes whose points each have X and Y.
        /// </summary>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // No attribute names are added, so the shape is checked on its name alone; each point
            // child is then checked for X and Y with its own point checker, and the shape's
            // checker is returned.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyShape;
            checker.CheckElem(elem);
            foreach (IXEP_EmdElement pointElem in XEP_BaseEmdFile.GetElements(elem, OBVOLOR_EmdNames.c_keyPoint))
            {
                new XEP_EmdPointData().CheckElemStructure(pointElem, emdFileName);
            }
            return checker;
        }
    }
}
