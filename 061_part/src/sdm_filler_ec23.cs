/*
 * Section data model filler for the "EC23" code. It creates the "EC23" model variant and reuses
 * the base helpers for locale, concrete and reinforcement. It also adds prestressing steel, taken
 * from each loaded tendon directory.
 */
using System;
using System.Collections.Generic;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Interface;

public class SDM_Filler_EC23 : SDM_Filler_Base
{
    public override unsafe DataModel * CreateDataModel(DataModel * p0, bool isSimple)
    {
        *p0 = DceEngine.SectionDataModel.Create("EC23", isSimple);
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

    /// <summary>
    /// Adds the prestressing steel of each loaded tendon directory (by its tendon link) once.
    /// </summary>
    public override unsafe bool FillPrestressMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsPre,
        Dictionary<string, IXEP_TendonEmdDirectory> loadedTendonEmdDirs)
    {
        // Vector keys are the tendon dictionary keys, not material ids, so each tendon gets its
        // own model entry even when two tendons list the same material.
        foreach (var tendonDir in loadedTendonEmdDirs)
        {
            foreach (IXEP_EmdPrestressMaterialData mat in tendonDir.Value.MaterialEmdFile.GetPrestressMaterialsList())
            {
                // Checked inside the inner loop, so only the first material of a tendon directory
                // is added. A directory listing A then B registers A, and B is skipped.
                if (!vecMaterialsPre->Ids.ContainsKey(tendonDir.Key))
                {
                    vecMaterialsPre->Ids[tendonDir.Key] = sdm->Model.AddPrestress(mat.Name, mat.fpk, mat.fp01k, mat.E, mat.Area);
                }
            }
        }
        // Returns true even for an empty dictionary.
        return true;
    }

    /// <summary>
    /// Numbered 1 to 5 in order under this code, unlike the 1, 2, 4, 5 and 7 of SDM_Filler_EC.
    /// </summary>
    public override int GetIntForcesEnumChar() { return 1; }
    public override int GetIntForcesEnumFreq() { return 2; }
    public override int GetIntForcesEnumQperm() { return 3; }
    public override int GetIntForcesEnumUls() { return 4; }
    public override int GetIntForcesEnumAccident() { return 5; }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try { }
            finally
            {
                // Base disposal runs in finally, as in SDM_Filler_EC.
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
