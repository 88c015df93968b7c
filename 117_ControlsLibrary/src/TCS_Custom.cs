/*
 * Represents a concrete cross-section with an arbitrary polygon outline. It starts as a 0.30 by
 * 0.50 rectangle. Its outline is saved and loaded as a list of "P" elements with X and Y
 * attributes. Update rebuilds the outline from the section library's outline grid, applies the
 * unit factor, then regenerates the reinforcement. PrepareGr adds width and height dimensions
 * taken from the outline's bounding box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;
using System.Drawing.Text;

using Equations4;
using ControlsLibrary.Dialog.Libaries.ConcreteSectionLibrary;
using Equations4.DynamicGraphics;

namespace ControlsLibrary
{
    public class TCS_Custom : ConcreteCrossSection
    {
        /// <summary>
        /// The same library instance is handed to the reinforcement, so both read from the same
        /// grid and unit.
        /// </summary>
        TConcreteSectionLibrary CSL;

        public TCS_Custom(TConcreteSectionLibrary ConcreteSectionLibrary)
        {
            CSL = ConcreteSectionLibrary;
            // The default outline is a rectangle 0.30 wide and 0.50 high, listed counter-clockwise
            // from the origin.
            Outline = new PointD[4] { new PointD(0, 0), new PointD(0.30, 0), new PointD(0.30, 0.50), new PointD(0, 0.50) };
            Reinfs.Add(new TCS_Custom_Reinf(CSL));
            SelectedReinf = 0;

            FormCode = eFormCodes.RcCustomCrossSection;
        }

        internal override XmlElement SaveToXML(XmlElement ParentElement)
        {
            XmlElement XML = base.SaveToXML(ParentElement);
            // Each vertex becomes one "P" child in order, with its coordinates written to 6
            // decimals.
            XmlNode ONode = XML.AppendChild(XML.OwnerDocument.CreateElement("Outline"));
            foreach(PointD P in Outline)
            {
                XmlElement E = ONode.AppendChild(XML.OwnerDocument.CreateElement("P")) as XmlElement;
                E.SetAttribute("X", P.X.DoubleToStr(6));
                E.SetAttribute("Y", P.Y.DoubleToStr(6));
            }
            return XML;
        }
        internal override void LoadFromXML(XmlElement CSElement)
        {
            base.LoadFromXML(CSElement);

            List<PointD> Ps = new List<PointD>();
            // The "Outline" child must be present. Vertex order follows the child order, and all
            // of the base data is loaded first.
            foreach(XmlNode N in CSElement["Outline"].ChildNodes)
                Ps.Add(new PointD(N.Attributes["X"].Value.StrToDouble(), N.Attributes["Y"].Value.StrToDouble()));
            Outline = Ps.ToArray();
        }



        public override void Update()
        {
            // From CSL grid :)
            Outline = new PointD[Math.Max(0, CSL.OutlineGrid.Rows.Count - 1)];
            for (int i = 0; i < CSL.OutlineGrid.Rows.Count - 1; i++)
                Outline[i] = new PointD(CSL.OutlineGrid.CellDoubleValue(0, i) * CSL.Unit.Coef, CSL.OutlineGrid.CellDoubleValue(1, i) * CSL.Unit.Coef);

            Reinf.Update();
        }
        public override void PrepareGr(TDimStyle DimStyle, PointD? P, bool DrawReinf)
        {
            base.PrepareGr(DimStyle, P, DrawReinf);

            // This is the outline's bounding box. LINQ Max and Min throw on an empty outline.
            double MaxX = Outline.Max(p => p.X), MinX = Outline.Min(p => p.X), MaxY = Outline.Max(p => p.Y), MinY = Outline.Min(p => p.Y);

            // The width is dimensioned along the bottom edge of the box and the height along its
            // right edge.
            Gr.DrawDimX(new PointD(MinX, MinY), new PointD(MaxX, MinY));
            Gr.DrawDimY(new PointD(MaxX, MinY), new PointD(MaxX, MaxY));
        }
    }
}
