/*
 * Serializable text with per-ID settings. GetSettings returns a new default TVCSetting for an
 * unknown ID and does not store it.
 */
using System;
using System.Collections.Generic;
using Equations4;

namespace CalcEditor
{
  [Serializable]
  public class TTextAndSettings
  {
    public string TextWithIDs;

    public Dictionary<string, TVCSetting> VCSettings = new();

    public TVCSetting GetSettings(string ID)
    {
      if(VCSettings.ContainsKey(ID))
      {
        return VCSettings[ID];
      }
      return new TVCSetting();
    }
  }
}
