/*
 * NBN variant of the column bar diameter line; it only forwards its arguments to the base.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinColumnLongReinfDiameterEC_NBN_VM : MinColumnLongReinfDiameterECVM
    {
        public MinColumnLongReinfDiameterEC_NBN_VM(double value, double limitValue, double checkValue, DetailingItemVM itemVM)
            : base(value, limitValue, checkValue, itemVM) { }
    }
}
