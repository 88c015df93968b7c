/*
 * Holds the mapping state for one section and load combination and is passed between mapping steps
 * such as XEP_ExtremeInputLoad, which reads m_loadCombiData and m_stagedCheckSection and writes
 * m_extremeInx.
 */
using System;
using System.Collections.Generic;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Model;
using JalteRex.EmdData.Interface;

namespace MellaRia.Mapping
{
  public class XEP_MappingCurrentData
  {
    public long      m_sectionID          = 0;
    public long      m_origSectionID      = 0;
    public int       m_extremeInx         = 0;
    public long      m_resultDataCombiID  = 0;
    public int       m_iomRcsCssID        = 0;
    public IXEP_EmdLoadCombiData m_loadCombiData = null;
    public bool      m_noPrestressReinfInSection=false;
    public bool      m_isCriticalCombi    = false;
    public Guid      m_check              = Guid.Empty;
    public SyneLin.OpenModel.OpenModel         m_iom              = null;
    public CheckMember1D             m_checkMember      = null;
    public StagedCheckSection        m_stagedCheckSection = null;
    public List<ReinforcedCrossSection> m_reinforcedCrossSections = new List<ReinforcedCrossSection>();

    /// <summary>
    /// Replaces the model and clears the check member, staged section and cross-section list,
    /// leaving IDs, the combination and flags untouched.
    /// </summary>
    public void ResetData()
    {
      m_iom              = new SyneLin.OpenModel.OpenModel();
      m_checkMember      = null;
      m_stagedCheckSection = null;
      m_reinforcedCrossSections = new List<ReinforcedCrossSection>();
    }

    /// <summary>
    /// Creates state for another combination on the same section and marks it critical.
    /// m_resultDataCombiID takes the current combination's ID, so m_loadCombiData must not be null.
    /// The model, check member, staged section and cross-section list are shared references, and
    /// m_extremeInx starts at 0.
    /// </summary>
    public XEP_MappingCurrentData CopyForSameCombi(IXEP_EmdLoadCombiData loadCombi)
    {
      XEP_MappingCurrentData newData = new XEP_MappingCurrentData();
      newData.m_sectionID = m_sectionID;
      newData.m_origSectionID = m_origSectionID;
      newData.m_loadCombiData = loadCombi;
      newData.m_noPrestressReinfInSection = m_noPrestressReinfInSection;
      newData.m_isCriticalCombi = true;
      newData.m_check = m_check;
      newData.m_resultDataCombiID = m_loadCombiData.ID;
      newData.m_iomRcsCssID = m_iomRcsCssID;
      newData.m_iom = m_iom;
      newData.m_checkMember = m_checkMember;
      newData.m_stagedCheckSection = m_stagedCheckSection;
      newData.m_reinforcedCrossSections = m_reinforcedCrossSections;

      return newData;
    }
  }
}
