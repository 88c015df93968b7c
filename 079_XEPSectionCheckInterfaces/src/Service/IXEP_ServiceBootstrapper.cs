/*
 * Has one parameterless BootStrap call and nothing else.
 */
namespace XEP_SectionCheckInterfaces.Service
{
  public interface IXEP_ServiceBootstrapper
  {
    void BootStrap();
  }
}
