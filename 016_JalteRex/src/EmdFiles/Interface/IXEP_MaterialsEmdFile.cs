/*
 * Contract for a materials EMD file. It checks a material id or name and resolves it to a name,
 * maps names to a base material or a reference, and returns concrete, reinforcement and prestress
 * materials as lists.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_MaterialsEmdFile : IXEP_BaseEmdFile
    {
        bool IsMaterialIDOrNameValid(string matIDOrName);
        string GetMaterialName4MaterialIDOrName(string matIDOrName);
        string GetBaseMaterial(string matNameEnum);
        string GetMaterialRef(string matName);
        List<IXEP_EmdConcreteMaterialData> GetConcreteMaterialsList();
        List<IXEP_EmdReinforcementMaterialData> GetReinforcementMaterialsList();
        List<IXEP_EmdPrestressMaterialData> GetPrestressMaterialsList();
    }
}
