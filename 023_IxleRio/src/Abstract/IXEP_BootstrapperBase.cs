using Unity;

namespace IxleRio.Abstract
{
    /// <summary>
    /// Shared bootstrapper contract; the test-framework entry point runs without creating a Prism
    /// shell, so tests need no window.
    /// </summary>
    public interface IXEP_BootstrapperBase
    {
        /// <summary>
        /// Registrierung der Interfaces
        /// </summary>
        void RegisterCommonInterfaces();

        /// <summary>
        /// Neuanmeldung an den Service
        /// </summary>
        void ResetUnityContainer(IUnityContainer container);

        /// <summary>
        /// Lade Proxy
        /// </summary>
        T GetProxy<T>();

        /// <summary>
        /// Run for testFramewrok not use for Shell with Prim!!
        /// </summary>
        void Run4TestFramewrok();
    }
}
