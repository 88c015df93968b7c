using System;
using IESI07AsdCsInteropEc2_G2_Model;

using vec2d;
using _ulong = System.UInt64;
using JalteRex.EmdDirectory.Interface;

public class SDM_Filler_EC23 : SDM_Filler_Base
{
    /// <summary>
    /// Codes for this generation are consecutive from 1 to 5 and must not be mixed with the EC
    /// filler codes.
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
