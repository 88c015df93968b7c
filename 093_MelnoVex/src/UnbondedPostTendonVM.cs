/*
 * Unbonded post-tensioned tendon that takes all its data from PostTendonVM and changes only its
 * presentation name and the type ShallowCopy returns.
 */
namespace MelnoVex
{
    public class UnbondedPostTendonVM : PostTendonVM
    {
        public UnbondedPostTendonVM(double x, double y, double area, int numberOfStrands, int id, int ownerId, int ductId, VALTETIAString name) :
                                        base(x, y, area, numberOfStrands, id, ownerId, ductId, name)
        {
        }

        public override TendonVM ShallowCopy()
        {
            return (UnbondedPostTendonVM)MemberwiseClone();
        }

        public override VALTETIAString PresentationName => new VALTETIAStringTranslate("GUI_UnbondedTendon");
    }
}
