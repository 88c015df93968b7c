/*
 * Declares two move-limit queries, one general and one taking a cover value type.
 */
namespace BeldaNia.Entity4Draw.Abstract.BoundsHelp
{
    using ZalraVan.Model.Infrastructure;

    public interface IXEP_BoundsHelper
    {
        double GetMoveLimit4GridOnOff();
        double GetMoveLimit4GridOnOffCover(XEP_eCoverValueType type);

    }
}
