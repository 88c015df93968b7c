/*
 * Main and divided, horizontal and vertical line kinds; keys of IXEP_GridLines.Lines.
 */
namespace ZalraVan.Model.Infrastructure {
    public enum XEP_eGridLinesType { eHorLineMain, eHorLineDivided, eVerLineMain, eVerLineDivided }
}
