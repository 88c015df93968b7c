/*
 * Where a grid point lies: on one of four sides, or inside.
 */
namespace ZalraVan.Model.Infrastructure {
    public enum XEP_eGridPointType { ePointLeft, ePointRight, ePointTop, ePointBottom, ePointInner }
}
