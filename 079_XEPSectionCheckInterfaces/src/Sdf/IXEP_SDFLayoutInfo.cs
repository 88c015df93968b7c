/*
 * One layout: all its names, the current name and an active flag.
 */
namespace XEP_SectionCheckInterfaces.Sdf
{
    public interface IXEP_SDFLayoutInfo
    {
        string[] AllNames { get; }

        string ActName { get; set; }
        bool IsActive { get; }
    }
}
