/*
 * Converts each prestressing steel material read from the material EMD data into a Eurocode 2
 * prestress steel object and adds it to the open model held by the current mapping data. Run walks
 * the material list and, for each entry, picks a construction-stage variant when one matches the
 * active load combination's stage. It passes the chosen record to AddMaterialObject. That method
 * fills the object through small converters that turn EMD codes and names into model enums, the
 * wire count and the strand kind.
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
    internal class XEP_PrestressMaterialMapping : XEP_BaseIomMapping
    {
        //Constructor
        public XEP_PrestressMaterialMapping() : base("Materials.emd")
        {
        }

        #region Methods

        /// <summary>
        /// Each entry in the list adds one object. A converter that throws stops the loop, and the
        /// objects added for earlier entries stay in the model.
        /// </summary>
        public override void Run(XEP_MappingCurrentData mapCrtData)
        {
            var listOfData = XEP_EmdDir.GetData().MaterialEmdFile.GetPrestressMaterialsList();
            foreach (var item in listOfData)
            {
                // Stage variants are considered only when the material has stage data and load
                // combination data is present; otherwise the base record is used.
                if (item.MatForConStages != null && mapCrtData.m_loadCombiData != null)
                {
                    // Matching is by equality of the variant Id with the combination's ConStage.
                    // When several variants match, only the first is mapped.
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
        /// Reads the wire count from the name as the first run of digits anywhere after the first
        /// 'S'. For a name like 'Y1860S7-15.2' the tail is '7-15.2' and the result is 7. Returns 1
        /// for an empty name, a name without 'S', an 'S' as the last character, or no digits after
        /// the 'S'.
        /// </summary>
        private int GetNumberOfWires(string matName)
        {
            if (string.IsNullOrEmpty(matName)) return 1;
            var idxOf = matName.IndexOf("S");
            if (idxOf == -1 || idxOf == matName.Length - 1) return 1;
            int result = 1;
            string number = matName.Substring(idxOf + 1);
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(number, @"(\d+)");
            if (match.Success)
            {
                result = int.Parse(match.Groups[1].Value);
            }
            return result;
        }

        /// <summary>
        /// Maps the EMD type string to the model enum. The match is exact and case-sensitive, and
        /// any other string throws. Strands are split further by IsCompactedStrand, which checks
        /// the name.
        /// </summary>
        private PrestressSteelType EmdPrestressSteelTypeToIOM(string prestressSteelType, string matName)
        {
            switch (prestressSteelType)
            {
                case "ePlainRoundWire":
                    return PrestressSteelType.PlainRoundWire;
                case "eDeformedWire":
                    return PrestressSteelType.DeformedWire;
                case "eStrand":
                    return IsCompactedStrand(matName) ? PrestressSteelType.CompactedStrand : PrestressSteelType.Strand;

                case "ePlainRoundBar": return PrestressSteelType.PlainRoundBar;
                case "eDeformedBar": return PrestressSteelType.DeformedBar;
            }
            throw new Exception("Invalid prestress type!");
        }

        /// <summary>
        /// Treats a strand as compacted when the character just before the first '-' is an
        /// uppercase 'G'. For example, 'Y1860S7G-15.7' gives true and 'Y1860S7-15.7' gives false. A
        /// name without '-' is not compacted.
        /// </summary>
        private bool IsCompactedStrand(string matName)
        {
            if (string.IsNullOrEmpty(matName)) return false;
            var minusIdx = matName.IndexOf("-");
            if (minusIdx == -1) return false;
            return matName.Substring(minusIdx - 1).StartsWith("G");
        }

        /// <summary>
        /// Codes 1 to 3 map directly. Any other code falls back to the inclined branch instead of
        /// throwing, unlike the other converters here.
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
        /// Production codes start at 0, and values outside 0 to 4 throw.
        /// </summary>
        private ProductionType EmdProductionTypeToIOM(int production)
        {
            switch (production)
            {
                case 0: return ProductionType.HighDuctility;
                case 1: return ProductionType.Normal;
                case 2: return ProductionType.HotRolledHotStretched;
                case 3: return ProductionType.ColdDrawn;
                case 4: return ProductionType.ColdLoaded;
            }
            throw new Exception("Invalid production type!");
        }

        /// <summary>
        /// Only surface codes 1 to 3 are accepted; 0 or any other value throws.
        /// </summary>
        private SurfaceCharacteristicType EmdSurfaceCharToIOM(int surfaceChar)
        {
            switch (surfaceChar)
            {
                case 1: return SurfaceCharacteristicType.Smooth;
                case 2: return SurfaceCharacteristicType.Indented;
                case 3: return SurfaceCharacteristicType.Ribbed;
            }
            throw new Exception("Invalid surface characteristic type!");
        }

        /// <summary>
        /// Copies the physical and strength values one to one and runs the converters; fpk, fp01k
        /// and eps_uk go to Fpk, Fp01k and Epsuk. Any converter exception happens before AddObject,
        /// so a failing record adds nothing.
        /// </summary>
        private void AddMaterialObject(XEP_MappingCurrentData mapCrtData, JalteRex.EmdData.Interface.IXEP_EmdPrestressMaterialData material)
        {
            var materialEc2 = new SyneLin.OpenModel.Material.MatPrestressSteelEc2()
            {
                Name = material.Name,
                Type = EmdPrestressSteelTypeToIOM(material.Type, material.Name),
                E = material.E,
                G = material.G,
                ThermalExpansion = material.ThermalExpansion,
                UnitMass = material.UnitMass,
                Poisson = material.Poisson,
                SpecificHeat = material.SpecificHeat,
                ThermalConductivity = material.ThermalConductivity,
                Diameter = material.Diameter,
                Area = material.Area,
                Fpk = material.fpk,
                Fp01k = material.fp01k,
                Epsuk = material.eps_uk,
                SurfaceCharacteristic = EmdSurfaceCharToIOM(material.SurfaceChar),
                Production = EmdProductionTypeToIOM(material.Production),
                DiagramType = EmdDiagramTypeToIOM(material.TypeULSDiagram),
                NumberOfWires = GetNumberOfWires(material.Name)
            };
            mapCrtData.m_iom.AddObject(materialEc2);
        }

        #endregion Methods
    }
}
