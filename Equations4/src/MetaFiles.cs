// Stand-in for the missing report layout engine: report paragraphs and their metafiles. No layout
// engine exists in this tree, so no paragraph is ever produced.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace Equations4
{
    public class TParagraph
    {
        public Metafile GetMF() { throw new NotSupportedException("The report layout engine is not available."); }
    }

    /// <summary>The paragraphs that drawing a layout produced.</summary>
    public class TMFList { public List<TParagraph> Pars = new List<TParagraph>(); }

    public static class MetaFiles
    {
        public static string SaveToString(Metafile MF) { throw new NotSupportedException("The report layout engine is not available."); }
        public static void SaveToFile(Metafile MF, string FileName) { throw new NotSupportedException("The report layout engine is not available."); }
    }
}
