using System;
using System.Collections.Generic;
using JalteRex.EmdDirectory.Interface;

/// <summary>
/// Per-code-generation filler: each subclass fills materials and locale and gives its own integer
/// codes for load-combination types.
/// </summary>
public abstract class SDM_Filler_Base : IDisposable
{
    public abstract unsafe bool FillConcreteMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsCrt, IXEP_EmdDirectory emdDir);
    public abstract unsafe bool FillLocale(ISDMUnified * sdm, IXEP_EmdDirectory emdDir);
    public abstract unsafe bool FillReinforcementMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsRf, IXEP_EmdDirectory emdDir);
    public abstract unsafe bool FillPrestressMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsPre,
        Dictionary<string, IXEP_TendonEmdDirectory> loadedTendonEmdDirs);
    /// <summary>
    /// These codes differ between generations, for example quasi-permanent is 4 for EC but 3 for
    /// EC_2G, so always ask the filler in use.
    /// </summary>
    public abstract int GetIntForcesEnumChar();
    public abstract int GetIntForcesEnumFreq();
    public abstract int GetIntForcesEnumQperm();
    public abstract int GetIntForcesEnumUls();
    public abstract int GetIntForcesEnumAccident();

    public abstract unsafe DataModel * CreateDataModel(DataModel * p0, bool isSimple);

    /// <summary>
    /// The base holds nothing to release, so both paths do nothing.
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
        GC.SuppressFinalize(this);
    }
}
