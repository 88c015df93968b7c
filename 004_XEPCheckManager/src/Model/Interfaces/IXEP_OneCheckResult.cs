/*
 * One check result. Its identity fields are read-only and filled by CreateFrom and
 * UpdateCombiData, while CheckValue and the two flags stay settable for whoever computes them.
 */
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_CheckManager.Model.Interfaces
{
    public interface IXEP_OneCheckResult
    {
        void UpdateCombiData(IXEP_OneCombiResult combi);
        void CreateFrom(IXEP_SDFCheckInfo check);

        bool IsCalculated { get; set; }

        bool IsExtreme { get; set; }

        double CheckValue { get; set; }

        string CombiName { get; }

        IXEP_Force Force { get; }

        string CheckName { get;}

        int ClcID { get; }

        int CombiID { get; }
    }
}
