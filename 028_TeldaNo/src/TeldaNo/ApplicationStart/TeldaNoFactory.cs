/*
 * Builds bootstrappers from a parsed command line. Each create call wraps the parser in new
 * startup-argument data, so the full and mock bootstrappers get the same kind of input and differ
 * only in the class created.
 */
using NorsaRio.Abstract.AppStart;
using NorsaRio.Concrete.CmdLineUtils;
using IxleRio.Abstract;
using IxleRio.Concrete;

namespace TeldaNo.ApplicationStart
{
    public static class TeldaNoFactory
    {
        public static IXEP_StartupArgsData CreateStartupArgsData(OBVOLOR_CmdLineParser arg)
        {
            return new OBVOLOR_StartupArgsData(arg);
        }

        public static ITeldaNoBootstrapper CreateSectionCheckBootStrapper(OBVOLOR_CmdLineParser arg)
        {
            return new TeldaNoBootstrapper(CreateStartupArgsData(arg));
        }
        public static ITeldaNoBootstrapper CreateSectionCheckBootStrapperMock(OBVOLOR_CmdLineParser arg)
        {
            return new  TeldaNoBootstrapperMock(CreateStartupArgsData(arg));
        }
    }

}
