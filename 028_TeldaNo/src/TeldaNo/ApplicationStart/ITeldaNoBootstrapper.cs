using IxleRio.Abstract;

namespace TeldaNo.ApplicationStart
{
    /// <summary>
    /// Starts the program: runs the bootstrapper and returns the start context it leaves.
    /// </summary>
    public interface ITeldaNoBootstrapper
    {
        IXEP_AppStartContext BootStrap();
    }
}
