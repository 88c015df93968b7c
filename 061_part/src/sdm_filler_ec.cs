using System;
using System.Collections.Generic;
using IESI07AsdCsInteropEc2Model;

using vec2d;
using _ulong = System.UInt64;
using JalteRex.EmdDirectory.Interface;

public class SDM_Filler_EC : SDM_Filler_Base
{
    /// <summary>
    /// Prestress materials are not filled for this generation, yet it still reports success.
    /// </summary>
    public override unsafe bool FillPrestressMaterials(ISDMUnified * sdm, MaterialVector * vecMaterialsPre,
        Dictionary<string, IXEP_TendonEmdDirectory> loadedTendonEmdDirs)
    {
        return true;
    }

    /// <summary>
    /// Codes for this generation: char 1, freq 2, qperm 4, ULS 5, accident 7, so 3 and 6 are not
    /// used.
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
            // Base disposal sits in the finally block, so it runs even if cleanup put in the try
            // block throws.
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
