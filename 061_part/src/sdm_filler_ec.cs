/*
 * Section data model filler for the "EC" code. It creates the "EC" model variant, takes locale,
 * concrete and reinforcement from the shared base helpers, and adds no prestress material.
 */
using System;
using System.Collections.Generic;
using JalteRex.EmdDirectory.Interface;

public class SDM_Filler_EC : SDM_Filler_Base
{
    public override unsafe DataModel * CreateDataModel(DataModel * p0, bool isSimple)
    {
        *p0 = DceEngine.SectionDataModel.Create("EC", isSimple);
        return p0;
    }

    public override unsafe bool FillLocale(ISDMUnified * sdm, IXEP_EmdDirectory emdDir)
    {
        return FillLocaleOfSetup(sdm, emdDir);
    }

    public override unsafe bool FillConcreteMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsCrt, IXEP_EmdDirectory emdDir)
    {
        return FillConcretes(sdm, vecMaterialsCrt, emdDir);
    }

    public override unsafe bool FillReinforcementMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsRf, IXEP_EmdDirectory emdDir)
    {
        return FillReinforcements(sdm, vecMaterialsRf, emdDir);
    }

    public override unsafe bool FillPrestressMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsPre,
        Dictionary<string, IXEP_TendonEmdDirectory> loadedTendonEmdDirs)
    {
        // Returns true without touching the model or the vector, so the prestress vector stays as
        // the caller passed it.
        return true;
    }

    /// <summary>
    /// Under this code ULS is 5 and accidental is 7, where SDM_Filler_EC23 uses 4 and 5, so the
    /// numbers are not interchangeable between fillers.
    /// </summary>
    public override int GetIntForcesEnumChar() { return 1; }
    public override int GetIntForcesEnumFreq() { return 2; }
    public override int GetIntForcesEnumQperm() { return 4; }
    public override int GetIntForcesEnumUls() { return 5; }
    public override int GetIntForcesEnumAccident() { return 7; }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The base call sits in finally so that it runs even if code in the try block throws.
            try { }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
