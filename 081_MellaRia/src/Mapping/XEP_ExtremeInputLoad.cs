/*
 * Builds the load input for one staged check section from exported internal forces: Run picks the
 * forces whose ID matches the current load case or combination and appends one
 * StagedCheckSectionExtreme to the section's Extremes list. Each extreme first gets empty ULS and
 * SLS slots for the combination types its source type enables. The permanent-without-prestress and
 * variable sub-combinations are then copied into those slots, and the slots act as a filter
 * because null ones are skipped. For SLS combinations, sibling SLS result sets with the same ID
 * are passed in as well. Run finally points m_extremeInx at the extreme just appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CI.Analysis;
using CI.Mathematics;
using MellaRia.Common;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.Concrete.Load;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Model;
using SyneLin.OpenModel.Result;
using CheckResult = SyneLin.OpenModel.Concrete.CheckResult;
using JalteRex.EmdData;
using JalteRex.EmdData.Interface;
using JalteRex.Infrastructure;

namespace MellaRia.Mapping
{
  public class XEP_ExtremeInputLoad : XEP_BaseIomMapping
  {
    /// <summary>
    /// EMD combination-type codes: -1 marks a single load case rather than a combination, and 8, 9
    /// and 10 are the SLS types for which sibling SLS result sets are looked up.
    /// </summary>
    private const int LoadCaseCombiType = -1;
    private const int CharacteristicCombiType = 8;
    private const int FrequentCombiType = 9;
    private const int QuasiPermanentCombiType = 10;
    /// <summary>
    /// Together these two codes identify a prestress load case in IsPrestressLC.
    /// </summary>
    private const int PermanentLoadType = 0;
    private const int PrestressActionType = 2;
    /// <summary>
    /// Every extreme is stamped with this age after conversion by Conversions.DaysToSystem.
    /// </summary>
    private const double VerificationAgeInDays = 28.1;

    public XEP_ExtremeInputLoad() : base("Load.emd")
    {
    }
    /// <summary>
    /// m_stagedCheckSection must be a CheckSection, since the result is appended to its Extremes.
    /// Empty exports, or no forces matching the combination ID, return without adding an extreme
    /// and without touching m_extremeInx.
    /// </summary>
    public override void Run(XEP_MappingCurrentData mapCrtData)
    {
      if (mapCrtData.m_stagedCheckSection == null)
        throw new Exception("Staged check section not set!");

      List<IXEP_EmdInternalForcesData> internalForces = XEP_EmdDir.GetData().InternalForcesFile.GetInternalForces(-1);
      List<IXEP_EmdLoadCombiData> loadCombis = XEP_EmdDir.GetData().LoadFile.GetLoad();
      // loadCombis is only checked for emptiness; the combination itself comes from mapCrtData.
      if (!internalForces.Any() || !loadCombis.Any())
        return;

      IXEP_EmdLoadCombiData lc = mapCrtData.m_loadCombiData;
      IXEP_EmdInternalForcesData internalForce = internalForces.FirstOrDefault(intForce => intForce.ID == lc.ID);
      if (internalForce == null)
        return;

      if (lc.CombiType == LoadCaseCombiType)
      {
        if (IsPrestressLC(lc))
        {
          // A prestress load case is mapped with a newly created forces object from the factory
          // instead of its exported forces, so the sub-combinations copied below come from that
          // object.
          internalForce = XEP_EmdFactory.CreateEmdInternalForcesData();
        }
        AddInputLoadsForLC(mapCrtData, lc, internalForce, Conversions.DaysToSystem(VerificationAgeInDays));
      }
      else
      {
        List<IXEP_EmdSLSInternalForcesData> slsForces = XEP_EmdDir.GetData().SLSInternalForcesFile.GetInternalForces(-1);
        AddInputLoadsForCombinations(mapCrtData, lc, internalForce, slsForces, Conversions.DaysToSystem(VerificationAgeInDays));
      }

      // The extreme was just appended, so Count - 1 is its index; for example, a section that
      // already held two extremes gets index 2.
      mapCrtData.m_extremeInx = ((CheckSection)mapCrtData.m_stagedCheckSection).Extremes.Count - 1;
    }

    private bool IsPrestressLC(IXEP_EmdLoadCombiData lc)
    {
      return lc.Type == PermanentLoadType && lc.ActionType == PrestressActionType;
    }

    private void AddInputLoadsForLC(XEP_MappingCurrentData mapCrtData, IXEP_EmdLoadCombiData lc, IXEP_EmdInternalForcesData internalForce, double verifTime)
    {
      if (lc.CombiType != LoadCaseCombiType)
        return;

      // Type -1 enables all five slots, and each relevant sub-combination is written to all five,
      // so a load case appears alike in every ULS and SLS slot; no prestress-difference correction
      // is applied on this path.
      StagedCheckSectionExtreme sectionExtreme = new StagedCheckSectionExtreme { Time = verifTime };
      AddExtremeInputLoadEmpty(sectionExtreme, lc.CombiType);

      foreach (IXEP_EmdInternalForcesSubCombiData intForce in internalForce.InternalForceSubCombiData)
      {
        // Only these two sub-combination names are mapped: the first becomes the permanent part
        // and the other the variable part.
        if (intForce.Name != "OnlyPermanentWithoutPrestress" && intForce.Name != "OnlyVariable")
          continue;

        LoadType loadType = intForce.Name == "OnlyPermanentWithoutPrestress" ? LoadType.PERMANENT : LoadType.VARIABLE;

        AddExtremeInputLoad(sectionExtreme, CheckResult.CombinationType.FUNDAMENTAL, loadType, intForce);
        AddExtremeInputLoad(sectionExtreme, CheckResult.CombinationType.ACCIDENTAL, loadType, intForce);
        AddExtremeInputLoad(sectionExtreme, CheckResult.CombinationType.FREQUENT, loadType, intForce);
        AddExtremeInputLoad(sectionExtreme, CheckResult.CombinationType.CHARACTERISTIC, loadType, intForce);
        AddExtremeInputLoad(sectionExtreme, CheckResult.CombinationType.QUASI_PERMANENT, loadType, intForce);
      }

      ((CheckSection)mapCrtData.m_stagedCheckSection).Extremes.Add(sectionExtreme);
    }

    private void AddInputLoadsForCombinations(XEP_MappingCurrentData mapCrtData, IXEP_EmdLoadCombiData lc, IXEP_EmdInternalForcesData internalForce, List<IXEP_EmdSLSInternalForcesData> slsForces, double verifTime)
    {
      if (lc.CombiType == LoadCaseCombiType)
        return;

      StagedCheckSectionExtreme sectionExtreme = new StagedCheckSectionExtreme { Time = verifTime };
      AddExtremeInputLoadEmpty(sectionExtreme, lc.CombiType);
      // The main result set is written under the combination's own type, and MappingConverters
      // decides which slots that type targets.
      AddExtremeInputLoadOneSet(internalForce, lc.CombiType, sectionExtreme);

      // For an SLS combination, the other two SLS results with the same ID are looked up by name;
      // a missing one yields null and is skipped in AddExtremeInputLoadOneSet. For example, a
      // frequent combination (9) passes the Char set with type 8 and the Quasi set with type 10.
      // Other types add nothing more.
      switch (lc.CombiType)
      {
        case CharacteristicCombiType:
          IXEP_EmdSLSInternalForcesData velikostSil_qp = slsForces.FirstOrDefault(intForce => intForce.ID == lc.ID && intForce.Name() == "Quasi");
          IXEP_EmdSLSInternalForcesData velikostSil_fre = slsForces.FirstOrDefault(intForce => intForce.ID == lc.ID && intForce.Name() == "Freq");
          AddExtremeInputLoadOneSet(velikostSil_qp, QuasiPermanentCombiType, sectionExtreme);
          AddExtremeInputLoadOneSet(velikostSil_fre, FrequentCombiType, sectionExtreme);
          break;

        case FrequentCombiType:
          IXEP_EmdSLSInternalForcesData velikostSil_cha1 = slsForces.FirstOrDefault(intForce => intForce.ID == lc.ID && intForce.Name() == "Char");
          IXEP_EmdSLSInternalForcesData velikostSil_qp1 = slsForces.FirstOrDefault(intForce => intForce.ID == lc.ID && intForce.Name() == "Quasi");
          AddExtremeInputLoadOneSet(velikostSil_cha1, CharacteristicCombiType, sectionExtreme);
          AddExtremeInputLoadOneSet(velikostSil_qp1, QuasiPermanentCombiType, sectionExtreme);
          break;

        case QuasiPermanentCombiType:
          IXEP_EmdSLSInternalForcesData velikostSil_cha2 = slsForces.FirstOrDefault(intForce => intForce.ID == lc.ID && intForce.Name() == "Char");
          IXEP_EmdSLSInternalForcesData velikostSil_fre1 = slsForces.FirstOrDefault(intForce => intForce.ID == lc.ID && intForce.Name() == "Freq");
          AddExtremeInputLoadOneSet(velikostSil_cha2, CharacteristicCombiType, sectionExtreme);
          AddExtremeInputLoadOneSet(velikostSil_fre1, FrequentCombiType, sectionExtreme);
          break;
      }

      ((CheckSection)mapCrtData.m_stagedCheckSection).Extremes.Add(sectionExtreme);
    }

    private void AddExtremeInputLoadOneSet(IXEP_EmdInternalForcesData internalForce, int typeOfCombi, StagedCheckSectionExtreme sectionExtreme)
    {
      if (internalForce == null)
        return;

      // These are the combination types that one set is written to; any type whose slot was not
      // enabled in AddExtremeInputLoadEmpty is dropped in AddExtremeInputLoad.
      List<CheckResult.CombinationType> combis = MappingConverters.EMDCombiTypeConvert(typeOfCombi);

      foreach (IXEP_EmdInternalForcesSubCombiData intForce in internalForce.InternalForceSubCombiData)
      {
        if (intForce.Name != "OnlyPermanentWithoutPrestress" && intForce.Name != "OnlyVariable")
          continue;

        LoadType loadType = intForce.Name == "OnlyPermanentWithoutPrestress" ? LoadType.PERMANENT : LoadType.VARIABLE;
        // The prestress correction runs before AddExtremeInputLoad reads the sub-combination, so
        // the stored permanent forces reflect whatever Extensions.AddForces contributed.
        PermanentForcesCorrection(internalForce.InternalForceSubCombiData, intForce);

        foreach (CheckResult.CombinationType loadCombiType in combis)
        {
          AddExtremeInputLoad(sectionExtreme, loadCombiType, loadType, intForce);
        }
      }
    }

    /// <summary>
    /// Acts only on the permanent sub-combination. Each prestress-difference sub-combination in the
    /// same result set, primary and then secondary, is passed to Extensions.AddForces together with
    /// it; the first match by name is used and a missing one is skipped.
    /// </summary>
    private void PermanentForcesCorrection(List<IXEP_EmdInternalForcesSubCombiData> internalForces, IXEP_EmdInternalForcesSubCombiData permanentForces)
    {
      if (permanentForces.Name != "OnlyPermanentWithoutPrestress")
        return;

      IXEP_EmdInternalForcesSubCombiData prestrPrimForces = internalForces.FirstOrDefault(intf => intf.Name == "PrimaryPrestressDifference");
      if (prestrPrimForces != null)
      {
        Extensions.AddForces(permanentForces, prestrPrimForces);
      }

      IXEP_EmdInternalForcesSubCombiData prestrSecForces = internalForces.FirstOrDefault(intf => intf.Name == "SecondaryPrestressDifference");
      if (prestrSecForces != null)
      {
        Extensions.AddForces(permanentForces, prestrSecForces);
      }
    }

    /// <summary>
    /// Maps an EMD combination type to the result slots it feeds: -1 enables all; 0 and 2 enable
    /// fundamental and accidental; 1, 3, 8, 9 and 10 enable the three SLS slots; 4 and 11 enable
    /// fundamental only; 5, 6 and 7 enable accidental only; any other value enables none. For
    /// example, type 4 with ACCIDENTAL returns false.
    /// </summary>
    private bool InternalForcesByLoadCombiEnabled(int loadCombi, CheckResult.CombinationType combinationType)
    {
      if (loadCombi == LoadCaseCombiType)
        return true;

      switch (loadCombi)
      {
        case 0:
        case 2:
          if (combinationType == CheckResult.CombinationType.FUNDAMENTAL || combinationType == CheckResult.CombinationType.ACCIDENTAL)
            return true;
          break;

        case 1:
        case 3:
        case CharacteristicCombiType:
        case FrequentCombiType:
        case QuasiPermanentCombiType:
          if (combinationType == CheckResult.CombinationType.CHARACTERISTIC || combinationType == CheckResult.CombinationType.FREQUENT || combinationType == CheckResult.CombinationType.QUASI_PERMANENT)
            return true;
          break;

        case 4:
        case 11:
          if (combinationType == CheckResult.CombinationType.FUNDAMENTAL)
            return true;
          break;

        case 5:
        case 6:
        case 7:
          if (combinationType == CheckResult.CombinationType.ACCIDENTAL)
            return true;
          break;
      }

      return false;
    }

    private void AddExtremeInputLoadEmpty(StagedCheckSectionExtreme sectionExtreme, int typeOfCombi, bool loadCase = false)
    {
      // A single empty ResultOfInternalForces instance is shared by every enabled slot and by both
      // its permanent and variable parts until AddExtremeInputLoad replaces them. Slots left null
      // mark combination types the source does not cover.
      ResultOfInternalForces emptyForces = new ResultOfInternalForces();

      if (InternalForcesByLoadCombiEnabled(typeOfCombi, CheckResult.CombinationType.FUNDAMENTAL))
      {
        sectionExtreme.Fundamental = new LoadingULS { InternalForces = emptyForces, InternalForcesVariable = emptyForces };
      }
      if (InternalForcesByLoadCombiEnabled(typeOfCombi, CheckResult.CombinationType.ACCIDENTAL))
      {
        sectionExtreme.Accidental = new LoadingULS { InternalForces = emptyForces, InternalForcesVariable = emptyForces };
      }
      if (InternalForcesByLoadCombiEnabled(typeOfCombi, CheckResult.CombinationType.FREQUENT))
      {
        sectionExtreme.Frequent = new LoadingSLS { InternalForces = emptyForces, InternalForcesVariable = emptyForces };
      }
      if (InternalForcesByLoadCombiEnabled(typeOfCombi, CheckResult.CombinationType.CHARACTERISTIC))
      {
        sectionExtreme.Characteristic = new LoadingSLS { InternalForces = emptyForces, InternalForcesVariable = emptyForces };
      }
      if (InternalForcesByLoadCombiEnabled(typeOfCombi, CheckResult.CombinationType.QUASI_PERMANENT))
      {
        sectionExtreme.QuasiPermanent = new LoadingSLS { InternalForces = emptyForces, InternalForcesVariable = emptyForces };
      }
    }

    private void AddExtremeInputLoad(StagedCheckSectionExtreme sectionExtreme, CheckResult.CombinationType combinationType, LoadType loadType, IXEP_EmdBaseInternalForcesData internalForcesData)
    {
      // Induced, accidental and seismic load types are ignored; any other type besides PERMANENT
      // and VARIABLE is converted but stored nowhere.
      if (loadType == LoadType.INDUCED_RESTRAINED || loadType == LoadType.INDUCED_UNRESTRAINED || loadType == LoadType.ACCIDENTAL || loadType == LoadType.SEISMIC)
        return;

      // Extensions.CopyForces is called once per call, and its result is stored in at most one
      // slot.
      ResultOfInternalForces currentLoadRes = Extensions.CopyForces(internalForcesData);

      switch (combinationType)
      {
        case CheckResult.CombinationType.FUNDAMENTAL:
          // A null slot means this combination type is not enabled for the extreme, so the forces
          // are discarded.
          if (sectionExtreme.Fundamental == null)
            break;

          if (loadType == LoadType.PERMANENT)
          {
            sectionExtreme.Fundamental.InternalForces = currentLoadRes;
          }
          else if (loadType == LoadType.VARIABLE)
          {
            sectionExtreme.Fundamental.InternalForcesVariable = currentLoadRes;
          }
          break;

        case CheckResult.CombinationType.ACCIDENTAL:
          if (sectionExtreme.Accidental == null)
            break;

          if (loadType == LoadType.PERMANENT)
          {
            sectionExtreme.Accidental.InternalForces = currentLoadRes;
          }
          else if (loadType == LoadType.VARIABLE)
          {
            sectionExtreme.Accidental.InternalForcesVariable = currentLoadRes;
          }
          break;

        case CheckResult.CombinationType.FREQUENT:
          if (sectionExtreme.Frequent == null)
            break;

          if (loadType == LoadType.PERMANENT)
          {
            sectionExtreme.Frequent.InternalForces = currentLoadRes;
          }
          else if (loadType == LoadType.VARIABLE)
          {
            sectionExtreme.Frequent.InternalForcesVariable = currentLoadRes;
          }
          break;

        case CheckResult.CombinationType.CHARACTERISTIC:
          if (sectionExtreme.Characteristic == null)
            break;

          if (loadType == LoadType.PERMANENT)
          {
            sectionExtreme.Characteristic.InternalForces = currentLoadRes;
          }
          else if (loadType == LoadType.VARIABLE)
          {
            sectionExtreme.Characteristic.InternalForcesVariable = currentLoadRes;
          }
          break;

        case CheckResult.CombinationType.QUASI_PERMANENT:
          if (sectionExtreme.QuasiPermanent == null)
            break;

          if (loadType == LoadType.PERMANENT)
          {
            sectionExtreme.QuasiPermanent.InternalForces = currentLoadRes;
          }
          else if (loadType == LoadType.VARIABLE)
          {
            sectionExtreme.QuasiPermanent.InternalForcesVariable = currentLoadRes;
          }
          break;
      }
    }
  }
}
