/*
 * Reads basic reinforcement definitions from an EMD document built on XEP_BaseEmdFile, starting
 * from elements named BasicReinf. GetBasicReinforcements walks each BasicReinf element under
 * DocumentRoot and passes it to ParseBasicReinf. ParseBasicReinf descends into the Edge children,
 * each with Basic and Additional bar lists, and into an optional ShearReinf child with its Spacing
 * values. All attribute reads go through the four GetAttribute helpers, so a missing or unparsable
 * attribute becomes an empty string, 0 or false instead of throwing. Nothing is cached, so every
 * call reads the document again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using JalteRex.General.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.EmdData.Inputs;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Implementation of IXEP_BasicReinfEmdFile
    /// </summary>
    internal class XEP_BasicReinfEmdFile : XEP_BaseEmdFile, IXEP_BasicReinfEmdFile
    {
        /// <summary>
        /// Used both as the root name given to the base constructor and as the element name
        /// searched for under DocumentRoot.
        /// </summary>
        private const string ROOT_NAME = "BasicReinf";
        
        /// <summary>
        /// Constructor
        /// </summary>
        public XEP_BasicReinfEmdFile() : base(ROOT_NAME) { }
        
        /// <summary>
        /// Reads and returns all basic reinforcement from the file
        /// </summary>
        /// <returns>List of all basic reinforcements</returns>
        public List<IXEP_BasicReinfIO> GetBasicReinforcements()
        {
            var result = new List<IXEP_BasicReinfIO>();
            
            // With no loaded document the method returns an empty list rather than null, so
            // callers can iterate without a check.
            if (DocumentRoot == null)
                return result;

            var basicReinforcements = GetElements(DocumentRoot, ROOT_NAME);
            foreach (var basicReinforcement in basicReinforcements)
            {
                // The result keeps the order in which GetElements returns the BasicReinf elements.
                result.Add(ParseBasicReinf(basicReinforcement));
            }

            return result;
        }
        
        /// <summary>
        /// Reads and returns basic reinforcement for specific section
        /// </summary>
        /// <param name="sectionID">Section ID</param>
        /// <returns>Section basic reinforcement</returns>
        public IXEP_BasicReinfIO GetBasicReinforcementForSection(int sectionID)
        {
            // Parses the whole document again on every call, then returns the first entry whose
            // MemberType is 0 and CssType is 3, or null when none matches.
            var allRein = GetBasicReinforcements();
            return allRein.FirstOrDefault(x => x.MemberType == 0 && x.CssType == 3);
        }

        private IXEP_BasicReinfIO ParseBasicReinf(IXEP_EmdElement element)
        {
            return new XEP_BasicReinfIO
            {
                ID = GetAttributeValue(element, "ID"),
                Name = GetAttributeValue(element, "Name"),
                MemberType = GetAttributeIntValue(element, "MemberType"),
                CssType = GetAttributeIntValue(element, "CssType"),
                Mode = GetAttributeIntValue(element, "Mode"),
                Layout = GetAttributeIntValue(element, "Layout"),
                DiamDetailing = GetAttributeDoubleValue(element, "DiamDetailing"),
                Edges = ParseEdges(element),
                ShearReinf = ParseShearReinf(element)
            };
        }

        private List<IXEP_EdgeReinfIO> ParseEdges(IXEP_EmdElement parent)
        {
            var edges = new List<IXEP_EdgeReinfIO>();
            var edgeElements = GetElements(parent, "Edge");
            
            foreach (var edgeElement in edgeElements)
            {
                edges.Add(new XEP_EdgeReinfIO
                {
                    Type = GetAttributeIntValue(edgeElement, "Type"),
                    AdditionalType = GetAttributeIntValue(edgeElement, "AdditionalType"),
                    BasicType = GetAttributeIntValue(edgeElement, "BasicType"),
                    CornerState = GetAttributeIntValue(edgeElement, "CornerState"),
                    Layers = GetAttributeIntValue(edgeElement, "Layers"),
                    SortBy = GetAttributeIntValue(edgeElement, "SortBy"),
                    BasicBars = ParseBasicBars(edgeElement),
                    AdditionalBars = ParseAdditionalBars(edgeElement)
                });
            }
            return edges;
        }

        private List<IXEP_BasicBarIO> ParseBasicBars(IXEP_EmdElement parent)
        {
            var bars = new List<IXEP_BasicBarIO>();
            var basicBarElements = GetElements(parent, "Basic");
            
            foreach (var barElement in basicBarElements)
            {
                // Each numeric attribute falls back to 0 when it is absent, so a Basic element
                // with only Diam="12" gives Diam 12, Number 0, NumberOtherLayers 0 and Area 0.
                bars.Add(new XEP_BasicBarIO
                {
                    Diam = GetAttributeDoubleValue(barElement, "Diam"),
                    Number = GetAttributeIntValue(barElement, "Number"),
                    NumberOtherLayers = GetAttributeIntValue(barElement, "NumberOtherLayers"),
                    Area = GetAttributeDoubleValue(barElement, "Area")
                });
            }
            return bars;
        }

        private List<IXEP_AdditionalBarIO> ParseAdditionalBars(IXEP_EmdElement parent)
        {
            var bars = new List<IXEP_AdditionalBarIO>();
            var additionalBarElements = GetElements(parent, "Additional");
            
            foreach (var barElement in additionalBarElements)
            {
                // Additional bars have the same fields as Basic bars except NumberOtherLayers.
                bars.Add(new XEP_AdditionalBarIO
                {
                    Diam = GetAttributeDoubleValue(barElement, "Diam"),
                    Number = GetAttributeIntValue(barElement, "Number"),
                    Area = GetAttributeDoubleValue(barElement, "Area")
                });
            }
            return bars;
        }

        private IXEP_ShearReinfIO ParseShearReinf(IXEP_EmdElement parent)
        {
            var shearReinfElements = GetElements(parent, "ShearReinf");
            // The null-or-empty test makes shear reinforcement optional: without a ShearReinf
            // child the ShearReinf property stays null, so consumers must check it.
            if (shearReinfElements == null || shearReinfElements.Count == 0)
                return null;

            // Only the first ShearReinf child is read; any further ones are ignored.
            var shearReinfNode = shearReinfElements[0];
            
            var spacings = new List<double>();
            var spacingElements = GetElements(shearReinfNode, "Spacing");
            foreach (var spacingElement in spacingElements)
            {
                // A Spacing without a readable Value adds 0.0 instead of being skipped, so the
                // list length equals the number of Spacing elements found.
                spacings.Add(GetAttributeDoubleValue(spacingElement, "Value"));
            }

            return new XEP_ShearReinfIO
            {
                Layout = GetAttributeIntValue(shearReinfNode, "Layout"),
                NZone = GetAttributeIntValue(shearReinfNode, "NZone"),
                NumOfCuts = GetAttributeIntValue(shearReinfNode, "NumOfCuts"),
                Diam = GetAttributeDoubleValue(shearReinfNode, "Diam"),
                Type = GetAttributeIntValue(shearReinfNode, "Type"),
                Symmetrical = GetAttributeBoolValue(shearReinfNode, "Symmetrical"),
                IsMainDirectionY = GetAttributeBoolValue(shearReinfNode, "IsMainDirectionY"),
                Spacings = spacings
            };
        }

        private string GetAttributeValue(IXEP_EmdElement element, string attributeName)
        {
            var attribute = element.GetAttribute(attributeName);
            // A missing attribute maps to an empty string, which each typed helper below then
            // turns into its default.
            return attribute != null ? attribute.Value : string.Empty;
        }

        private int GetAttributeIntValue(IXEP_EmdElement element, string attributeName)
        {
            var value = GetAttributeValue(element, attributeName);
            // For example, "25" gives 25, while "", "2.5" or "abc" give 0, so a missing value and
            // an explicit 0 cannot be told apart.
            return int.TryParse(value, out int result) ? result : 0;
        }

        private double GetAttributeDoubleValue(IXEP_EmdElement element, string attributeName)
        {
            var value = GetAttributeValue(element, attributeName);
            // Invariant culture fixes the decimal point, so "0.012" reads as 0.012 on any machine,
            // and NumberStyles.Any also accepts "1,000.5" as 1000.5; a failed parse gives 0.
            return double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double result) ? result : 0;
        }

        private bool GetAttributeBoolValue(IXEP_EmdElement element, string attributeName)
        {
            var value = GetAttributeValue(element, attributeName);
            // Only "1" or "true" in any letter case count as true; "0", "yes" or a missing
            // attribute all give false.
            return value == "1" || value.ToLower() == "true";
        }
    }
} 
