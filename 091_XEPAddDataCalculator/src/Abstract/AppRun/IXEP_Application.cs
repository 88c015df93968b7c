/*
 * Application contract with a preparation step and a run step.
 */
namespace XEP_AddDataCalculator.Abstract.AppRun
{
    public interface IXEP_Application
    {
        void Run();

        void Prepare();
    }
}
