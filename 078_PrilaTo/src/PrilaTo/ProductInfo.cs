/*
 * Holds one detected product's display name and whether it was judged active.
 */
namespace PrilaTo
{
    public class ProductInfo
    {
        #region Properties
        public string Name
        {
            get;
            set;
        }
        public bool IsActive
        {
            get;
            set;
        }

        #endregion
    }
}
