/*
 * Runs the calculation service's calculate command through the other-thread runner, forwarding a
 * time period that defaults to 500.
 */
using PrideLor.Extensions;
using NorsaRio.Abstract.ThreadHelp;
using IxleRio.Abstract;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace IxleRio.Concrete
{
    public class OBVOLOR_AutoCalculator : IXEP_AutoCalculator
    {
        private readonly IXEP_CalculationService m_calServi;
        private readonly IXEP_OtherThreadRunner m_otherThreadRunner;
        public OBVOLOR_AutoCalculator(IXEP_CalculationService calServi,
                                  IXEP_OtherThreadRunner otherThreadRunner)
        {
            m_calServi = calServi;
            m_otherThreadRunner = otherThreadRunner;
        }

        public void Run(int timePeriod=500)
        {
            m_otherThreadRunner.RunActionOnOtherThread(() =>
            {
                // Executed from the runner's callback rather than by Run itself, so the runner
                // decides the timing and the thread.
                m_calServi.CalculateCommand.ExecuteMe();
            }, timePeriod);
        }
    }
}
