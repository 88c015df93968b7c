/*
 * Tendon variant that adds a DuctId to the base tendon data, copies itself field by field through
 * MemberwiseClone, and presents itself with the "GUI_Tendon" text.
 */
namespace MelnoVex
{
    public class PostTendonVM : TendonVM
    {
        public PostTendonVM(double x, double y, double area, int numberOfStrands, int id, int ownerId, int ductId, VALTETIAString name) :
            base(x, y, area, numberOfStrands, id, ownerId, name)
        {
            DuctId = ductId;
        }
        public override TendonVM ShallowCopy()
        {
            // MemberwiseClone copies fields, so reference-typed members such as Name are shared
            // with the original.
            return (PostTendonVM)this.MemberwiseClone();
        }

        public int DuctId { get; set; }
        public override VALTETIAString PresentationName
        {
            get
            {
                return new VALTETIAStringTranslate("GUI_Tendon");
            }
        }
    }
}
