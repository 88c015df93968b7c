/*
 * Places longitudinal bars and stirrups read from the reinforcement EMD data into the first
 * reinforced cross section of the current mapping data. Both steps look up their material by name
 * among the reinforcement materials already in the open model, so those materials must be added to
 * the model before Run is called. Entries whose material is not found are skipped, and when no
 * reinforced cross section exists nothing is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MellaRia.Common;
using SyneLin.OpenModel;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Geometry2D;
using SyneLin.OpenModel.Material;
using JalteRex.EmdData.Inputs;

namespace MellaRia.Mapping
{
    internal class XEP_ReinforcementMapping : XEP_BaseIomMapping
    {
        //Constructor
        #region Constructors

        public XEP_ReinforcementMapping() : base("Reinforcement.emd")
        {
        }

        #endregion Constructors

        //Methods
        public override void Run(XEP_MappingCurrentData mapCrtData)
        {
            SyneLin.OpenModel.OpenModel iom = mapCrtData.m_iom;

            ReinforcedCrossSection rcs = mapCrtData.m_reinforcedCrossSections.FirstOrDefault(); // only the first
            if (rcs is null) //no reinforced cross section to which the reinforcement is placed
            {
                return;
            }

            AddLongReinforcement(iom, rcs);
            AddStirrups(iom, rcs);
        }

        private void AddLongReinforcement(SyneLin.OpenModel.OpenModel iomModel, ReinforcedCrossSection rcs)
        {
            // Every bar returned by GetBars(-1) is considered. Each one becomes a section bar at
            // its X, Y position with diameter D.
            List<IXEP_BarIO> bars = XEP_EmdDir.GetData().ReinforcementFile.GetBars(-1);
            foreach (IXEP_BarIO bar in bars)
            {
                // The bar's material reference may be an ID or a name. It is resolved to a name
                // and matched exactly against the model's materials, and a bar with no match is
                // skipped while the rest continue.
                string matName = XEP_EmdDir.GetData().MaterialEmdFile.GetMaterialName4MaterialIDOrName(bar.RefMaterial);
                SyneLin.OpenModel.Material.MatReinforcement material = iomModel.MatReinforcement.FirstOrDefault(mat => mat.Name == matName);
                if (material is null)
                {
                    continue;
                }

                ReinforcedBar idea_bar = new ReinforcedBar
                {
                    Material = new ReferenceElement(material),
                    Point = new Point2D() { X = bar.X, Y = bar.Y },
                    Diameter = bar.D,
                };
                rcs.Bars.Add(idea_bar);
            }
        }

        private void AddStirrups(SyneLin.OpenModel.OpenModel iomModel, ReinforcedCrossSection rcs)
        {
            IXEP_StirrupZoneIO stirrupsZone = XEP_EmdDir.GetData().ReinforcementFile.GetStirrupZoneIO();
            // TorsionInfo is indexed in step with Shapes below, so a zone that has no shapes, or
            // whose two lists differ in length, adds no stirrups.
            if (stirrupsZone.Shapes.Count == 0 || stirrupsZone.Shapes.Count != stirrupsZone.TorsionInfo.Count)
            {
                return;
            }

            string matName = XEP_EmdDir.GetData().MaterialEmdFile.GetMaterialName4MaterialIDOrName(stirrupsZone.RefMaterial);
            SyneLin.OpenModel.Material.MatReinforcement material = iomModel.MatReinforcement.FirstOrDefault(mat => mat.Name == matName);
            // One material serves the whole zone, so a missing material drops all of its stirrups.
            if (material is null)
            {
                return;
            }

            // Each shape is added Multiply times as identical stirrups. For 2 shapes and Multiply
            // 3 the section receives 6 stirrups, and a Multiply of 0 or less adds none for any
            // shape.
            for (int i = 0; i < stirrupsZone.Shapes.Count; i++)
            {
                for (int j = 0; j < stirrupsZone.Multiply; j++)
                {
                    bool isClosed = Common.GeomHelper.IsClosedContour(stirrupsZone.Shapes[i]);

                    SyneLin.OpenModel.Geometry2D.PolyLine2D polyLine = Common.GeomHelper.GetPolyLine2D(stirrupsZone.Shapes[i]);

                    bool isTorsion = stirrupsZone.TorsionInfo[i];
                    // Spacing, diameter and mandrel come from the zone and apply to every stirrup.
                    // The shear check is set on all of them, while the torsion check follows the
                    // flag stored for that shape.
                    var stirrup = new SyneLin.OpenModel.CrossSection.Stirrup
                    {
                        Diameter = stirrupsZone.StirrupDiameter,
                        DiameterOfMandrel = stirrupsZone.Mandrel,
                        Material = new ReferenceElement(material),
                        Distance = stirrupsZone.Spacing,
                        IsClosed = isClosed,
                        TorsionCheck = isTorsion,
                        ShearCheck = true,
                        Geometry = polyLine
                    };
                    rcs.Stirrups.Add(stirrup);
                }
            }
        }
    }
}
