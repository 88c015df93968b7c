/*
 * Kinds of cover, used as keys of IXEP_CoverData.Covers and its FocusType.
 */
namespace ZalraVan.Model.Infrastructure {
    public enum XEP_eCoverValueType { eBottom, eSide, eTop, eUniform, eMechanical }
}
