/*
 * Converts each reinforcing steel material from the material EMD data into a Eurocode 2
 * reinforcement material object and adds it to the open model of the current mapping data. For
 * each material, Run chooses a construction-stage variant that matches the active load
 * combination's stage when one exists, otherwise the base record. AddMaterialObject then builds
 * the object, translating integer codes and the class name into model enums. The reinforcement
 * placement mapping finds these objects by name, so they have to be in the model before that
 * mapping runs.
 */
using System;
using System.Linq;
using MellaRia.Common;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Connection;
using SyneLin.OpenModel.Loading;
using SyneLin.OpenModel.Material;
using PrideZa.RcsController;

namespace MellaRia.Mapping
{
    internal class XEP_ReinforcementMaterialMapping : XEP_BaseIomMapping
    {
        // Constructor
        public XEP_ReinforcementMaterialMapping() : base("Materials.emd")
        {
        }

        // Methods
        public override void Run(XEP_MappingCurrentData mapCrtData)
        {
            // Each list entry adds one object. A converter that throws stops the loop, and the
            // objects already added stay in the model.
            var listOfData = XEP_EmdDir.GetData().MaterialEmdFile.GetReinforcementMaterialsList();
            foreach (var item in listOfData)
            {
                // Stage variants are used only when the material has stage data and load
                // combination data is present. The first variant whose Id equals ConStage then
                // replaces the base record.
                if (item.MatForConStages != null && mapCrtData.m_loadCombiData != null)
                {
                    var materialsForActualStage = item.MatForConStages.Where(i => i.Id == mapCrtData.m_loadCombiData.ConStage).ToList();
                    if (materialsForActualStage != null && materialsForActualStage.Count() > 0)
                    {
                        AddMaterialObject(mapCrtData, materialsForActualStage.First());
                        continue;
                    }
                }
                AddMaterialObject(mapCrtData, item);
            }
        }
        /// <summary>
        /// Surface codes start at 0 here, with 0 for smooth and 1 for ribbed; anything else throws.
        /// </summary>
        private ReinfBarSurface EmdBarSurfaceToIOM(int barSurface)
        {
            switch (barSurface)
            {
                case 0: return ReinfBarSurface.Smooth;
                case 1: return ReinfBarSurface.Ribbed;
            }
            throw new Exception("Invalid bar surface!");
        }


        /// <summary>
        /// Only codes 1 and 2 are valid, and any other code throws.
        /// </summary>
        private ReinfFabrication EmdReinfFabricationToIOM(int reinfFabrication)
        {
            switch (reinfFabrication)
            {
                case 1: return ReinfFabrication.Wire;
                case 2: return ReinfFabrication.Bar;
            }
            throw new Exception("Invalid reinf fabrication!");
        }

        /// <summary>
        /// Codes 1 to 4 map to the four types, and any other code throws.
        /// </summary>
        private ReinfType EmdReinfTypeToIOM(int reinfType)
        {
            switch (reinfType)
            {
                case 1: return ReinfType.P;
                case 2: return ReinfType.PB;
                case 3: return ReinfType.B;
                case 4: return ReinfType.S;
            }
            throw new Exception("Invalid reinf type!");
        }

        /// <summary>
        /// Unknown codes fall back to the inclined branch rather than throwing.
        /// </summary>
        private ReinfDiagramType EmdDiagramTypeToIOM(int diagramType)
        {
            switch (diagramType)
            {
                case 1: return ReinfDiagramType.HorizontalBranch;
                case 2: return ReinfDiagramType.Bilinear;
                case 3: return ReinfDiagramType.InclinedBranch;
            }
            return ReinfDiagramType.InclinedBranch;
        }

        /// <summary>
        /// Es is stored as E, and k is stored as the ftk/fyk coefficient. The class string must
        /// equal an enum member name exactly, because Enum.Parse is called without ignoring case.
        /// An unknown or null class throws before AddObject, so nothing is added for that record.
        /// </summary>
        private void AddMaterialObject(XEP_MappingCurrentData mapCrtData, JalteRex.EmdData.Inputs.IXEP_EmdReinforcementMaterialData material)
        {
            MatReinforcementEc2 objectStx = new MatReinforcementEc2()
            {
                Name = material.Name,
                E = material.Es,
                G = material.G,
                ThermalExpansion = material.ThermalExpansion,
                UnitMass = material.UnitMass,
                Poisson = material.Poisson,
                SpecificHeat = material.SpecificHeat,
                ThermalConductivity = material.ThermalConductivity,
                BarSurface = EmdBarSurfaceToIOM(material.BarSurface),
                Fyk = material.fyk,
                CoeffFtkByFyk = material.k,
                Epsuk = material.eps_uk,
                Ftk = material.ftk,
                Class = (ReinfClass)Enum.Parse(typeof(ReinfClass), material.Class),
                Type = EmdReinfTypeToIOM(material.Reinforcement_Type),
                Fabrication = EmdReinfFabricationToIOM(material.Fabrication),
                DiagramType = EmdDiagramTypeToIOM(material.TypeULSDiagram)
            };
            mapCrtData.m_iom.AddObject(objectStx);
        }
    }
}
