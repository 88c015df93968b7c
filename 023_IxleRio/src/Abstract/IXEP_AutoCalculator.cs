/*
 * Declares a calculator contract whose Run takes a period defaulting to 500 when omitted.
 */
namespace IxleRio.Abstract
{
    public interface IXEP_AutoCalculator
    {        
        void Run(int timePeriod = 500);
    }
}
