/*
 * Typed access to named contract-rule attributes by object ID: doubles and dates can be read and
 * written, Guids only read, plus each attribute's visual style.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribContractRuleDataSource
  {
    EAttribVisualStyle GetVisualStyle_ContractRule(Guid objectID, string name);

    double GetDouble_ContractRule(Guid objectID, string name);
    void SetDouble_ContractRule(object sender, Guid objectID, string name, double value);

    DateTime GetDateTime_ContractRule(Guid objectID, string name);
    void SetDateTime_ContractRule(object sender, Guid objectID, string name, DateTime value);

    Guid GetGuid_ContractRule(Guid objectID, string name);
  }
}
