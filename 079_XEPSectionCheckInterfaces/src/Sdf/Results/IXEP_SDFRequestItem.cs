/*
 * One requested calculation, known only by its read-only result context.
 */
using XEP_SectionCheckInterfaces.Sdf.ResultContext;


namespace XEP_SectionCheckInterfaces.Sdf.Results
{
  public interface IXEP_SDFRequestItem
  {
    IXEP_ResultContext Context { get; }
  }
}
