/*
 * Tendon group values: a diameter, two counts, a material string, an int duct material, a tendon
 * type from XEP_eTendonBarType, and linked prestress load case and stage removal data.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdTendonGeomData : IXEP_EmdElemConvertor
    {
        double D { get; set; }

        int NumElemnsInTendon { get; set; }

        int NumTendonsInGroup { get; set; }

        string RefMaterial { get; set; }

        int DuctMaterial { get; set; }

        XEP_eTendonBarType TendonType { get; set; }
        IXEP_EmdPrestressLcData PrestressLcData { get; set; }
        IXEP_EmdStageRemovingData StageRemovingData { get; set; }
    }
    public enum XEP_eTendonBarType { Posttensioned, Pretensioned, Cable, TendonBar, TendonType_Bar, TendonType_Strand }
}
