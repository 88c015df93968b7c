/*
 * Creates the module's model objects and returns them as public interfaces. The shown concrete
 * classes are internal, so callers outside the assembly never see those types. Every call returns
 * a new instance carrying its constructor defaults.
 */
using XEP_CheckManager.Model.Implementation;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Services;


namespace XEP_CheckManager.Model.Infrastructure
{
    public static class XEP_CheckManagerFactory
    {
        public static IXEP_Force CreateForce()
        {
            return new XEP_Force();
        }

        public static IXEP_OneCheckResult CreateOneCheckResult()
        {
            return new XEP_OneCheckResult();
        }

        public static IXEP_OneCombiResult CreateOneCombiResult()
        {
            return new XEP_OneCombiResult();
        }

        public static IXEP_CombiResults CreateCombiResults()
        {
            return new XEP_CombiResults();
        }

        public static IXEP_CheckResults CreateCheckResults()
        {
            return new XEP_CheckResults();
        }

        /// <summary>
        /// The dialog service is passed unchanged to the manager's constructor.
        /// </summary>
        public static IXEP_CheckResultManager CreateCheckResultManager(IXEP_DialogService diaSer)
        {
            return new XEP_CheckResultManager(diaSer);
        }

        public static IXEP_Load CreateLoad()
        {
            return new XEP_Load();
        }
    }
}
