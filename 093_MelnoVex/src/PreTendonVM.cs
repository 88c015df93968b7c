/*
 * Tendon variant that adds no data of its own. It only overrides ShallowCopy with a field-by-field
 * MemberwiseClone and its presentation name with the "GUI_PreTendons" text.
 */
namespace MelnoVex
{
    public class PreTendonVM : TendonVM
    {
        public PreTendonVM(double x, double y, double area, int numberOfStrands, int id, int ownerId, VALTETIAString name) :
            base(x, y, area, numberOfStrands, id, ownerId, name)
        {

        }
        public override TendonVM ShallowCopy()
        {
            return (PreTendonVM)this.MemberwiseClone();
        }

        public override VALTETIAString PresentationName
        {
            get
            {
                return new VALTETIAStringTranslate("GUI_PreTendons");
            }
        }
    }
}
