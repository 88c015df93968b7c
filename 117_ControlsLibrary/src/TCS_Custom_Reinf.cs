/*
 * Defines a reinforcement layout whose bars and stirrup outlines are typed freely into two grids
 * rather than derived from section dimensions. Update reads the library's reinforcement grid into
 * Bars and its stirrup grid into StirrupSet.Shapes, scaling every value by the library's unit
 * coefficient. SaveToXML and LoadFromXML write and read the same Bars/Shapes element layout on top
 * of the base element. Cover limits are measured rather than set, by refreshing the owning
 * section's outline and taking each qualifying bar's clear distance to an outline edge.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;

namespace ControlsLibrary
{
    public class TCS_Custom_Reinf : TCrossSectionReinforcement
    {
        #region Fields
        /// <summary>
        /// Owning library; it supplies both input grids, the unit coefficient and the section whose
        /// outline GetCovers measures against.
        /// </summary>
        TConcreteSectionLibrary CSL;
        #endregion

        #region Properties
        /// <summary>
        /// The setter ignores the value, so cover is never stored here; CoverMin and CoverMax are
        /// computed from the current bars.
        /// </summary>
        internal override double Cover { set { } }
        internal override double CoverMin { get { return CF.Min(GetCovers().ToArray()); } }
        internal override double CoverMax { get { return CF.Max(GetCovers().ToArray()); } }
        #endregion

        public TCS_Custom_Reinf(TConcreteSectionLibrary CSL)
        {
            this.CSL = CSL;
            // Bars starts as an empty array so that saving or measuring covers before the first
            // Update iterates nothing.
            Icon = ControlsLibrary.Properties.Resources.General;
            Bars = new TReinfBar[] { };
            StirrupSet.Icons = new Image[] { ControlsLibrary.Properties.Resources.General };
        }

        internal override XmlElement SaveToXML(XmlElement ParentElement)
        {
            XmlElement TheElement = base.SaveToXML(ParentElement);

            // Each bar is written as a Bar element with X, Y and D attributes at six decimals;
            // LoadFromXML reads exactly these names.
            var BarsElement = TheElement.AppendChild(TheElement.OwnerDocument.CreateElement("Bars")) as XmlElement;
            foreach (var Bar in Bars)
            {
                var BarElement = BarsElement.AppendChild(TheElement.OwnerDocument.CreateElement("Bar")) as XmlElement;
                BarElement.SetAttribute("X", CF.DoubleToStr(Bar.X, 6));
                BarElement.SetAttribute("Y", CF.DoubleToStr(Bar.Y, 6));
                BarElement.SetAttribute("D", CF.DoubleToStr(Bar.D, 6));
            }
            // Each stirrup shape becomes a Shape element of P points, in the order the points are
            // stored.
            var ShapesElement = TheElement.AppendChild(TheElement.OwnerDocument.CreateElement("Shapes")) as XmlElement;
            foreach (var StirrupsShape in StirrupSet.Shapes)
            {
                var ShapeElement = ShapesElement.AppendChild(TheElement.OwnerDocument.CreateElement("Shape")) as XmlElement;
                foreach (var Point in StirrupsShape)
                {
                    var PointElement = ShapeElement.AppendChild(TheElement.OwnerDocument.CreateElement("P")) as XmlElement;
                    PointElement.SetAttribute("X", CF.DoubleToStr(Point.X, 6));
                    PointElement.SetAttribute("Y", CF.DoubleToStr(Point.Y, 6));
                }
            }
            return TheElement;
        }
        internal override void LoadFromXML(XmlElement ReinfElement)
        {
            base.LoadFromXML(ReinfElement);
            List<TReinfBar> Reinfs = new List<TReinfBar>();
            // Expects the Bars and Shapes children written by SaveToXML; values are read back with
            // CF.StrToDouble.
            foreach (XmlNode Node in ReinfElement["Bars"].ChildNodes)
                Reinfs.Add(new TReinfBar(CF.StrToDouble(Node.Attributes["X"].Value),
                                        CF.StrToDouble(Node.Attributes["Y"].Value),
                                        CF.StrToDouble(Node.Attributes["D"].Value)));
            Bars = Reinfs.ToArray();

            // Shapes are cleared first so loading replaces, rather than appends to, whatever
            // Update or an earlier load produced.
            StirrupSet.Shapes.Clear();
            foreach (XmlNode ShapeNode in ReinfElement["Shapes"].ChildNodes)
            {
                List<PointD> Shape = new List<PointD>();
                foreach (XmlNode Point in ShapeNode.ChildNodes)
                    Shape.Add(new PointD(CF.StrToDouble(Point.Attributes["X"].Value),
                                        CF.StrToDouble(Point.Attributes["Y"].Value)));
                StirrupSet.Shapes.Add(Shape.ToArray());
            }
        }

        /// <summary>
        /// Заполнить стержни и формы хомутов из таблиц.
        /// </summary>
        internal override void Update()
        {
            // The last grid row is never read; Math.Max keeps the length at zero when the grid has
            // no rows (0 - 1 would give -1). With 4 rows, 3 bars are built.
            Bars = new TReinfBar[Math.Max(CSL.ReinfGrid.Rows.Count - 1, 0)];
            for (int X = 0; X < CSL.ReinfGrid.Rows.Count - 1; X++)
                Bars[X] = new TReinfBar(CSL.ReinfGrid.CellDoubleValue(0, X) * CSL.Unit.Coef, CSL.ReinfGrid.CellDoubleValue(1, X) * CSL.Unit.Coef, CSL.ReinfGrid.CellDoubleValue(2, X) * CSL.Unit.Coef);
            UpdateStirrupsShape();
        }

        /// <summary>
        /// Определить формы хомутов.
        /// </summary>
        private void UpdateStirrupsShape()
        {
            Dictionary<int, List<PointD>> AllShapes = new Dictionary<int, List<PointD>>();
            for (int I = 0; I < CSL.StirrupGrid.Rows.Count - 1; I++)
            {
                // Column 0 groups rows into shapes: its double is turned into text and parsed as
                // an int, so 2 becomes "2" and then 2.
                int Index = CF.StrToInt(CSL.StirrupGrid.CellDoubleValue(0, I).ToString());
                if (!AllShapes.ContainsKey(Index))
                    AllShapes[Index] = new List<PointD>();
                // Points join their shape in row order; rows with indices 1, 2, 1 give shape 1 the
                // first and third rows' points.
                AllShapes[Index].Add(new PointD(CSL.StirrupGrid.CellDoubleValue(1, I) * CSL.Unit.Coef, CSL.StirrupGrid.CellDoubleValue(2, I) * CSL.Unit.Coef));
            }
            StirrupSet.Shapes.Clear();
            foreach (var Shape in AllShapes.Values)
                StirrupSet.Shapes.Add(Shape.ToArray());
        }


        internal override bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups)
        {
            return true;
        }
        private bool TryUpdateStirrupsFromIO(TCrossSectionStirrupSet Stirrups)
        {
            return true;
        }

        private List<double> GetCovers()
        {
            // The section is refreshed first so its Outline reflects current dimensions before
            // distances are taken.
            CSL.CS.Update();
            List<double> LoC = new List<double>();
            // Walks consecutive outline vertices as edges, starting at I = 1 so each edge runs
            // from I - 1 to I.
            for (int I = 1; I < CSL.CS.Outline.Length; I++)
                foreach (var Bar in Bars)
                    if (CF.IsPointInsideLine(Bar.X, Bar.Y, CSL.CS.Outline[I - 1].X, CSL.CS.Outline[I - 1].Y, CSL.CS.Outline[I].X, CSL.CS.Outline[I].Y))
                        LoC.Add(Math.Abs(CF.DistPointFromLine(Bar.X, Bar.Y, CSL.CS.Outline[I - 1].X, CSL.CS.Outline[I - 1].Y, CSL.CS.Outline[I].X, CSL.CS.Outline[I].Y)) - Bar.D / 2 - StirrupSet.D);
            return LoC;
        }
    }
}
