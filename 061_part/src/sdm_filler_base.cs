/*
 * Fills a section data model from EMD input: locale, concrete, reinforcement and prestress
 * materials. Subclasses for each code choose the model variant and the integers used for the kinds
 * of internal-force combination. Material vectors map each EMD id, or for prestress each tendon
 * key, to the id the model returns. Entries already in a vector are skipped, so filling twice with
 * the same vector adds nothing new.
 */
using System;
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Interface;

public abstract class SDM_Filler_Base : IDisposable
{
    public abstract unsafe bool FillConcreteMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsCrt, IXEP_EmdDirectory emdDir);
    public abstract unsafe bool FillLocale(ISDMUnified * sdm, IXEP_EmdDirectory emdDir);
    public abstract unsafe bool FillReinforcementMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsRf, IXEP_EmdDirectory emdDir);
    public abstract unsafe bool FillPrestressMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsPre,
        Dictionary<string, IXEP_TendonEmdDirectory> loadedTendonEmdDirs);
    /// <summary>
    /// Each code family gives its own integer for each kind of combination, and the values differ
    /// between subclasses. Callers must take them from the filler of the active code.
    /// </summary>
    public abstract int GetIntForcesEnumChar();
    public abstract int GetIntForcesEnumFreq();
    public abstract int GetIntForcesEnumQperm();
    public abstract int GetIntForcesEnumUls();
    public abstract int GetIntForcesEnumAccident();

    /// <summary>
    /// Writes the new model into the storage p0 points to and returns that same pointer.
    /// </summary>
    public abstract unsafe DataModel * CreateDataModel(DataModel * p0, bool isSimple);

    /// <summary>
    /// The national code of the setup and the annex of SetupNA.emd ("Default" without one).
    /// </summary>
    protected unsafe bool FillLocaleOfSetup(ISDMUnified * sdm, IXEP_EmdDirectory emdDir)
    {
        sdm->Model.SetLocale(emdDir.SetupFile.GetSetupData().NationalCode, emdDir.SetupNAFile.GetSetupNAData().NACode ?? "Default");
        return true;
    }

    /// <summary>
    /// Adds each EMD concrete once (its first entry) and keeps the model's id of it by EMD id.
    /// </summary>
    protected unsafe bool FillConcretes(ISDMUnified * sdm, MaterialVector * vecMaterialsCrt, IXEP_EmdDirectory emdDir)
    {
        foreach (IXEP_EmdConcreteMaterialData mat in emdDir.MaterialEmdFile.GetConcreteMaterialsList())
        {
            if (!vecMaterialsCrt->Ids.ContainsKey(mat.Id))
            {
                vecMaterialsCrt->Ids[mat.Id] = sdm->Model.AddConcrete(mat.Name, mat.fck, mat.fctm, mat.fctk_05, mat.Ecm, mat.CementClass, mat.TypeOfAggregate);
            }
        }
        // Returns false when the vector holds no concrete at all, counting ones added by earlier
        // calls. FillReinforcements returns true even when nothing was added.
        return vecMaterialsCrt->Ids.Count > 0;
    }

    protected unsafe bool FillReinforcements(ISDMUnified * sdm, MaterialVector * vecMaterialsRf, IXEP_EmdDirectory emdDir)
    {
        foreach (IXEP_EmdReinforcementMaterialData mat in emdDir.MaterialEmdFile.GetReinforcementMaterialsList())
        {
            if (!vecMaterialsRf->Ids.ContainsKey(mat.Id))
            {
                vecMaterialsRf->Ids[mat.Id] = sdm->Model.AddReinforcement(mat.Name, mat.fyk, mat.Es, mat.k, mat.eps_uk);
            }
        }
        return true;
    }

    /// <summary>
    /// Subclasses override this and chain back to it.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposing)
        {
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Suppresses finalization because Dispose(true) has already run.
        GC.SuppressFinalize(this);
    }
}
