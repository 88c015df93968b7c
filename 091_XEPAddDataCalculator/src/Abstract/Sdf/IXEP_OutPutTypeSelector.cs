using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Abstract.Sdf
{
    public interface IXEP_OutPutTypeSelector
    {
        /// <summary>
        /// Výstupní typ
        /// </summary>
        /// <param name="type"></param>
        void Select(XEP_eOutPutType type);
    }
}
