/*
 * ONORM variant of the column bar diameter line that also keeps a section height H.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinColumnLongReinfDiameterEC_ONORM_VM : MinColumnLongReinfDiameterECVM
    {
        public MinColumnLongReinfDiameterEC_ONORM_VM(double value, double limitValue, double checkValue, DetailingItemVM itemVM, double h)
            : base(value, limitValue, checkValue, itemVM)
        {
            H = h;
        }
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public double H { get; private set; }
    }
}
