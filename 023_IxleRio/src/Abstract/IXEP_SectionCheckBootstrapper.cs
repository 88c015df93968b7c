/*
 * Declares a bootstrapper whose BootStrap call yields a start context exposing dialog service and
 * application info.
 */
namespace IxleRio.Abstract
{
    public interface IXEP_SectionCheckBootstrapper
    {
        IXEP_AppStartContext BootStrap();
    }
}
