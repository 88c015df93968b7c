/*
 * Reads an emd document whose root is, or contains, Section elements, and indexes each section's
 * buckling data by its ID. Load empties the index, lets the base class read the stream, then
 * ParseSections walks the sections. For each of the four direction children,
 * ParseDirectionSpanReference builds a span reference, and ExtractSpanIndex takes that reference's
 * index from the last bracketed number in its span path. The two getters only read the index that
 * the last Load filled.
 */
using System.Collections.Generic;
using System.IO;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Emd file loader for buckling data.
    /// Extracts span references and position values for yy, zz, def_y, def_z directions per section.
    /// </summary>
    internal class XEP_BucklingDataEmdFile : XEP_BaseEmdFile, IXEP_BucklingDataEmdFile
    {
        /// <summary>
        /// Holds one direction's result: SpanIndex is -1 when the span path has no bracketed
        /// integer, and Position is 0.0 when there is no Position child.
        /// </summary>
        private class BucklingDataSpanReference : IXEP_EmdBucklingDataSpanReference
        {
            public int SpanIndex { get; set; }
            public double Position { get; set; }
            public string SpanPath { get; set; }
        }

        private class BucklingDataSection : IXEP_EmdBucklingDataSection
        {
            public int SectionId { get; set; }
            public IXEP_EmdBucklingDataSpanReference YYSpan { get; set; }
            public IXEP_EmdBucklingDataSpanReference ZZSpan { get; set; }
            public IXEP_EmdBucklingDataSpanReference DefYSpan { get; set; }
            public IXEP_EmdBucklingDataSpanReference DefZSpan { get; set; }
        }

        /// <summary>
        /// Keyed by section ID, so a later section with the same ID replaces an earlier one.
        /// GetAllSectionBucklingData hands out this same dictionary instance.
        /// </summary>
        private readonly Dictionary<int, IXEP_EmdBucklingDataSection> m_allSectionData = new Dictionary<int, IXEP_EmdBucklingDataSection>();

        public XEP_BucklingDataEmdFile() : base("Section") { }

        public override void Load(Stream stream)
        {
            // Emptied before reading, so results from an earlier stream never mix with this one,
            // and the index stays empty if base.Load throws.
            m_allSectionData.Clear();
            base.Load(stream);
            ParseSections();
        }

        /// <inheritdoc/>
        public Dictionary<int, IXEP_EmdBucklingDataSection> GetAllSectionBucklingData()
        {
            // Returns the live dictionary, not a copy, so callers see it change on the next Load.
            return m_allSectionData;
        }

        /// <inheritdoc/>
        public IXEP_EmdBucklingDataSection GetSectionBucklingData(int sectionId)
        {
            // Gives null for an unknown ID, including the ID of a section that had no BucklingData
            // child.
            return m_allSectionData.TryGetValue(sectionId, out var result) ? result : null;
        }

        private void ParseSections()
        {
            if (DocumentRoot == null) return;

            var sectionElems = GetElements(DocumentRoot, "Section");
            // A document whose root is itself a single Section, with no nested Section elements
            // found, is still parsed as that one section.
            if (DocumentRoot.Name == "Section" && sectionElems.Count == 0)
            {
                sectionElems.Add(DocumentRoot);
            }

            foreach (var sectionElem in sectionElems)
            {
                var idAttr = sectionElem.GetAttribute("ID");
                int sectionId = idAttr.GetIntValue();

                var bucklingDataElem = GetElementNull(sectionElem, new string[] { "BucklingData" });
                // Sections without buckling data get no entry at all.
                if (bucklingDataElem == null) continue;

                var yyRef = ParseDirectionSpanReference(bucklingDataElem, "yy");
                var zzRef = ParseDirectionSpanReference(bucklingDataElem, "zz");
                var defYRef = ParseDirectionSpanReference(bucklingDataElem, "def_y");
                var defZRef = ParseDirectionSpanReference(bucklingDataElem, "def_z");

                m_allSectionData[sectionId] = new BucklingDataSection
                {
                    SectionId = sectionId,
                    YYSpan = yyRef,
                    ZZSpan = zzRef,
                    DefYSpan = defYRef,
                    DefZSpan = defZRef
                };
            }
        }

        private IXEP_EmdBucklingDataSpanReference ParseDirectionSpanReference(IXEP_EmdElement parentElem, string directionKey)
        {
            var dirElem = GetElementNull(parentElem, new string[] { directionKey });
            if (dirElem == null) return null;

            var spanElem = GetElementNull(dirElem, new string[] { "&Span" });
            var positionElem = GetElementNull(dirElem, new string[] { "Position" });

            // A direction without a &Span child yields null even when Position is present, while a
            // missing Position alone only falls back to 0.0 below.
            if (spanElem == null) return null;

            string spanPath = spanElem.GetAttribute("NoNameAttribut").Value;
            double position = positionElem != null ? positionElem.GetAttribute("NoNameAttribut").GetDoubleValue() : 0.0;

            int spanIndex = ExtractSpanIndex(spanPath);

            return new BucklingDataSpanReference
            {
                SpanIndex = spanIndex,
                Position = position,
                SpanPath = spanPath
            };
        }

        private int ExtractSpanIndex(string spanPath)
        {
            // Example: for "Spans[3]", '[' is at 5 and ']' at 7, so Substring(6, 1) yields "3" and
            // the method returns 3. With several bracket pairs, only the last one counts.
            int bracketOpen = spanPath.LastIndexOf('[');
            int bracketClose = spanPath.LastIndexOf(']');

            if (bracketOpen >= 0 && bracketClose > bracketOpen)
            {
                string indexStr = spanPath.Substring(bracketOpen + 1, bracketClose - bracketOpen - 1);
                if (int.TryParse(indexStr, out int parsed))
                    return parsed;
            }

            // Reached when there are no brackets, when ']' comes before the last '[', when the
            // brackets are empty, or when the text between them is not an integer.
            return -1;
        }
    }
}
