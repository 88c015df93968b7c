/*
 * Turns the detailing-provision check results for one section and load combination into a
 * SectionResult holding 18 numeric utilization slots and 5 strings.
 * CalculateAndFillValuesForSectionCombi picks the detailing and response results and collects
 * their nonconformity codes. It uses the peak reinforcement strain to flag a missing tensile
 * reinforcement, then reads each detailing ratio through CheckDetRatioValue, gated by setup flags
 * and by tendon counts from TendonsInCrossSectionByType. MaxUCValue folds these into longitudinal,
 * shear, prestress and overall maxima, which are turned into strings before member type and
 * post-tensioning setup switch parts off. Error and no-calc results overwrite the base results
 * with their own per-slot values.
 */
using JalteRex.EmdData.Interface;

using SyneLin.OpenModel.Concrete.CheckResult;

using System;
using System.Collections.Generic;
using System.Linq;

using MellaRia.Infrastructure;
using MellaRia.Mapping;
using MellaRia.Common;


namespace MellaRia.CheckResults
{
  internal class XEP_DetProvisionsCheckResults : XEP_BaseCheckResult
  {
    /// <summary>
    /// The counts 18 and 5 must match the slot ranges of DPcrType (0 to 17) and DPcrStrType (0 to
    /// 4), because every value is written by casting an enum member to an array index.
    /// </summary>
    public XEP_DetProvisionsCheckResults()
      : base(XEP_CheckResultsId.DetailingProvisions,
             18 /*_DPcrTypeCount*/, 5 /*_DPcrStrTypeCount*/)
    {
    }
    #region section result indexes

    /// <summary>
    /// Each member is an index into doubleValues. The explicit 11 puts UC_9_2_2_8 at slot 11, so
    /// the following members run from 12 to 17 and no member takes slot 10.
    /// </summary>
    private enum DPcrType
    {
      UC,
      UC_9_2_1_1_1,
      UC_9_2_1_1_3,
      UC_8_2_2,
      UC_9_2_3_4,
      UC_9_2_2_5,
      UC_9_2_2_6,
      UC_8_3_2,
      UC_8_10_1_2_1,
      UC_8_10_1_3_3,
      UC_9_2_2_8 = 11,
      UC_long,
      UC_shear,
      UC_pre,
      UC_9_3_1_1_1_min,
      UC_9_3_1_1_1_max,
      UC_9_3_1_1_3,
    };

    /// <summary>
    /// Each member is an index into stringValues. ListEWN is slot 4, which GetStringListEWNIndex
    /// reports to the base class.
    /// </summary>
    private enum DPcrStrType
    {
      UC,
      UC_long,
      UC_shear,
      UC_pre,
      ListEWN
    };

    public override int GetStringListEWNIndex()
    {
      return (int)DPcrStrType.ListEWN;
    }
    #endregion

    /// <summary>
    /// A missing value yields the default (0 unless given). Otherwise the ratio goes through
    /// GetNaNValue with the same default. A value equal to IDEA_UC_ERROR_VALUE becomes this
    /// program's UC_ERROR_VALUE, so only one error marker reaches the result slots.
    /// </summary>
    private double CheckDetRatioValue(CheckDetailingValue checkDetailing, double defaultValue = 0d)
    {
      if (checkDetailing == null) return defaultValue;

      var ucVal = checkDetailing.Ratio.GetNaNValue(defaultValue);
      return !ucVal.IsEqual(IDEA_UC_ERROR_VALUE) ? ucVal : UC_ERROR_VALUE;
    }


    protected override SectionResult CalculateAndFillValuesForSectionCombi(IXEP_EmdSectionData section,
      IXEP_EmdLoadCombiData combi, List<ConcreteCheckResults> ideaResults)
    {
      // find the right results
      var detResults
        = GetCheckResultByResultType(ideaResults, CheckResultType.Detailing);

      // If there are no detailing results, the empty result is returned before any codes or
      // strings are filled.
      var res = CheckResultCount.CreateEmptyResult();
      if (detResults == null) return res;

      // fill list of NOK
      res.EWNCodes = XEP_EWNProvider.Instance.GetEWNCodes(detResults.SelectMany(resDet => resDet.NonConformities));

      // The combination type picks the one response result that belongs to this combination.
      // Without a matching Ec2 ULS response, the result keeps only the nonconformity codes.
      var combiType = GetResultCombiType(combi);

      var snapResults
        = GetCheckResultByResultType(ideaResults, CheckResultType.Response);

      if (snapResults == null) return res;

      var detSnapResult
        = snapResults.FirstOrDefault(cr => cr.CombiType == combiType);

      if (detSnapResult == null || !(detSnapResult is ConcreteULSCheckResultResponseEc2))
        return res;

      var maxStrainReinf = 0d;
      // Aggregate keeps the reinforcement with the largest strain, and on ties the earlier one.
      // For strains -0.002 and -0.001 it keeps -0.001. With no reinforcements maxStrainReinf stays
      // 0.
      if (( detSnapResult as ConcreteULSCheckResultResponseEc2).Reinforcements.Any())
        maxStrainReinf = ( detSnapResult as ConcreteULSCheckResultResponseEc2).Reinforcements.Aggregate((maxVal, r) => maxVal != null && r.Strain <= maxVal.Strain
                                                            ? maxVal
                                                            : r).Strain;

      // True only when even the largest strain is below zero. For -0.001 the
      // NoTensileReinforcement code is added, and the minimum-percentage slots below are forced to
      // 0.
      var tensileReinforcement = maxStrainReinf < 0;
      if (tensileReinforcement)
        res.EWNCodes.Add(XEP_EWNProvider.Instance.GetEWNCode(XEP_EWNProvider.NoTensileReinforcementEWN));

      IXEP_EmdSetupData setupData = XEP_EmdDir.GetData().SetupFile.GetSetupData();

      // Values of all detailing results are flattened into one list. For each detailing type,
      // FirstOrDefault then uses only the first match, and a missing type reads as 0 through
      // CheckDetRatioValue.
      var checkDetList = detResults.OfType<ConcreteCheckDetailing>().SelectMany(cr => cr.Values).ToList();

      // When the list is empty, doubleValues keep what CreateEmptyResult set, and the strings
      // below are still built from them.
      if (checkDetList.Any())
      {
        #region Get Check results

        var checkDet9_2_1_1_3 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code9_2_1_1_3);    // long
        var checkDet9_2_1_1_1 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code9_2_1_1_1);    // long
        var checkDet8_2_2 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code8_2_2);    // long
        var checkDet9_2_3_4 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code9_2_3_4);
        var checkDet9_2_2_5 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code9_2_2_5);     // shear
        var checkDet9_2_2_6 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code9_2_2_6);     // shear
        var checkDet9_2_2_8 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code9_2_2_8);    // shear

        var checkDet8_10_1_3_3 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code8_10_1_3_3);    // pre
        var checkDet8_10_1_2_1 = checkDetList.FirstOrDefault(val => val.DetailingType == DetailingType.Code8_10_1_2_1);    // pre

        var check9_2_1_1_1 = CheckDetRatioValue(checkDet9_2_1_1_1);
        var check9_2_1_1_3 = CheckDetRatioValue(checkDet9_2_1_1_3);
        var check8_2_2 = CheckDetRatioValue(checkDet8_2_2);
        var check9_2_3_4 = CheckDetRatioValue(checkDet9_2_3_4);
        var check9_2_2_5 = CheckDetRatioValue(checkDet9_2_2_5);
        var check9_2_2_6 = CheckDetRatioValue(checkDet9_2_2_6);
        var check9_2_2_8 = CheckDetRatioValue(checkDet9_2_2_8);

        var check8_10_1_3_3 = CheckDetRatioValue(checkDet8_10_1_3_3);
        var check8_10_1_2_1 = CheckDetRatioValue(checkDet8_10_1_2_1);

        #endregion

        #region Fill results

        // long reinf
        res.doubleValues[(int)DPcrType.UC_9_2_1_1_1] = !(setupData.Beam_CheckMinPercentage == 0 || tensileReinforcement) ? check9_2_1_1_1 : 0;
        // The maximum-percentage ratio counts only when Beam_CheckMaxPercentage is nonzero. The
        // minimum one on the line above also needs the tensile-reinforcement flag to be false.
        res.doubleValues[(int)DPcrType.UC_9_2_1_1_3] = setupData.Beam_CheckMaxPercentage != 0
                                          ? check9_2_1_1_3
                                          : 0;
        res.doubleValues[(int)DPcrType.UC_8_2_2] = check8_2_2;
        res.doubleValues[(int)DPcrType.UC_9_2_3_4] = check9_2_3_4;
        res.doubleValues[(int)DPcrType.UC_9_2_2_5] = check9_2_2_5;
        res.doubleValues[(int)DPcrType.UC_9_2_2_6] = check9_2_2_6;

        // pre reinf
        var tendonsOfTypeBar = TendonsInCrossSectionByType(section.ID, XEP_eTendonBarType.TendonType_Bar);
        var tendonsOfTypeStrand = TendonsInCrossSectionByType(section.ID, XEP_eTendonBarType.TendonType_Strand);

        // The strand check counts only with more than two strand tendons, and the bar check with
        // at least one bar tendon. With two strands, UC_8_10_1_2_1 becomes 0.
        res.doubleValues[(int)DPcrType.UC_8_10_1_2_1] = tendonsOfTypeStrand > 2 ? check8_10_1_2_1 : 0;
        res.doubleValues[(int)DPcrType.UC_8_10_1_3_3] = tendonsOfTypeBar > 0 ? check8_10_1_3_3 : 0;
        res.doubleValues[(int)DPcrType.UC_9_2_2_8] = check9_2_2_8;
        
        // ewn uc values
        res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_min] = !tensileReinforcement ? check9_2_1_1_1 : 0;
        res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_max] = check9_2_1_1_3;
        res.doubleValues[(int)DPcrType.UC_9_3_1_1_3] = check9_2_3_4;

        // calculate 
        res.doubleValues[(int)DPcrType.UC_pre] = MaxUCValue(new List<double>
        {
          res.doubleValues[(int)DPcrType.UC_8_10_1_2_1],
          res.doubleValues[(int)DPcrType.UC_8_10_1_3_3]
        });
        // UC_8_3_2 is never assigned in this method before this point, so its value comes from
        // CreateEmptyResult.
        res.doubleValues[(int)DPcrType.UC_shear] = MaxUCValue(new List<double> { // shear
                                                      res.doubleValues[(int)DPcrType.UC_9_2_2_5],
                                                      res.doubleValues[(int)DPcrType.UC_9_2_2_6],
                                                      res.doubleValues[(int)DPcrType.UC_9_2_2_8],
                                                      res.doubleValues[(int)DPcrType.UC_8_3_2]
                                                    });
        
        res.doubleValues[(int)DPcrType.UC_long] = MaxUCValue(new List<double> {
                                                   res.doubleValues[(int)DPcrType.UC_9_2_1_1_1],  // Min. As
                                                   res.doubleValues[(int)DPcrType.UC_9_2_1_1_3],  // Max. As
                                                   res.doubleValues[(int)DPcrType.UC_8_2_2],
                                                   res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_min],
                                                   res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_max],
                                                   res.doubleValues[(int)DPcrType.UC_9_3_1_1_3]
                                                 });
        // = max(longitudinal, prestressed, shear)
        res.doubleValues[(int)DPcrType.UC] = MaxUCValue(new List<double> {
                                                        res.doubleValues[(int)DPcrType.UC_long],
                                                        res.doubleValues[(int)DPcrType.UC_shear],
                                                        res.doubleValues[(int)DPcrType.UC_pre]
                                                      });


        #endregion
      }

      #region String results

      // Strings are built here, before the member-type and post-tensioning overrides below, so
      // they reflect the values computed above.
      res.stringValues[(int)DPcrStrType.UC] = GetUCResultString(res.doubleValues[(int)DPcrType.UC]);

      #region Long Res

      res.stringValues[(int)DPcrStrType.UC_long] = GetUCResultString(res.doubleValues[(int)DPcrType.UC_long]);

      #endregion

      #region Shear Res

      res.stringValues[(int)DPcrStrType.UC_shear] = GetUCResultString(res.doubleValues[(int)DPcrType.UC_shear]);

      #endregion

      #region Pre Res

      res.stringValues[(int)DPcrStrType.UC_pre] = GetUCResultString(res.doubleValues[(int)DPcrType.UC_pre]);

      #endregion

      #region Not available for beams and wall

      // The member type read from setup decides which clause slots are marked FB_DEFNOT. Codes
      // other than 1, 4 and 128 leave every slot as computed.
      var XEPMemberType = XEP_EmdDir.GetData().MemberDataFromSetupFile.GetMemberType();

      if (XEPMemberType == 1
      || XEPMemberType == 4)
      {
        res.doubleValues[(int)DPcrType.UC_9_3_1_1_3] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_max] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_min] = FB_DEFNOT;
      }
      else if (XEPMemberType == 128)
      {
        res.doubleValues[(int)DPcrType.UC_9_2_1_1_1] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_9_2_1_1_3] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_9_2_3_4] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_9_2_2_5] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_9_2_2_6] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_8_3_2] = FB_DEFNOT;
        res.doubleValues[(int)DPcrType.UC_9_2_2_8] = FB_DEFNOT;
        // The shear maximum is set to 0 and its string to S_OFF, in addition to marking the
        // individual shear slots FB_DEFNOT.
        res.doubleValues[(int)DPcrType.UC_shear] = 0;
        // Avoid diagram orange point 
        res.stringValues[(int)DPcrStrType.UC_shear] = S_OFF;
      }

      // Only when both clear-spacing checks are off are the two prestress slots set to 0 and the
      // prestress string set to S_OFF.
      if (!setupData.PostT_CheckMinClearHorizSpacing
      && !setupData.PostT_CheckMinClearVertSpacing)
      {
        res.doubleValues[(int)DPcrType.UC_8_10_1_2_1] = 0;
        res.doubleValues[(int)DPcrType.UC_8_10_1_3_3] = 0;
        // this will avoid diagram orange point 
        res.stringValues[(int)DPcrStrType.UC_pre] = S_OFF;
      }

      #endregion

      #endregion

      return res;
    }



    /// <summary>
    /// Takes the tendon bars of the given section and keeps those whose tendon geometry resolves
    /// and whose material name matches an entry in the prestress materials list, then counts the
    /// ones of the requested type. For example, with three tendon bars where one has no geometry
    /// and one has a non-prestress material, at most one is counted.
    /// </summary>
    private int TendonsInCrossSectionByType(long sectionID, XEP_eTendonBarType _tendonType)
    {
      List<IXEP_EmdTendonGeomData> tendonsInSection = new List<IXEP_EmdTendonGeomData>();

      var tendonDatas = XEP_EmdDir.GetData().TendonFile.GetTendonBars().Where(t => t.SectionID == sectionID)
        .ToList();
      // get tendons in section
      if (tendonDatas.Any())
      {
        for (int i = 0; i < tendonDatas.Count; i++)
        {
          var ted = tendonDatas[i];
          var tendonGeo = XEP_EmdDir.GetTendon(ted.TendonLink);
          if (tendonGeo == null) continue;
          var data = tendonGeo.TendonGeomFile.GetTendonData();
          // The material reference is resolved to a name first, because prestress materials are
          // matched by name.
          var matName = XEP_EmdDir.GetData().MaterialEmdFile.GetMaterialName4MaterialIDOrName(data.RefMaterial);
          var preMat = XEP_EmdDir.GetData().MaterialEmdFile.GetPrestressMaterialsList()
            .FirstOrDefault(mat => mat.Name == matName);
          if (preMat == null) continue;
          tendonsInSection.Add(data);
        }
      }
      // Filtering by type happens after collection, so each call repeats the file lookups for
      // every tendon in the section.
      return tendonsInSection.Where(t => t.TendonType == _tendonType).Count();
    }

    /// <summary>
    /// IDEA_UC_ERROR_VALUE entries are mapped to UC_ERROR_VALUE before taking the maximum, so an
    /// error marker competes with the real ratios on this program's scale. An empty list yields 0.
    /// </summary>
    private double MaxUCValue(List<Double> valLst)
    {
      valLst = valLst.Select(dval =>
      {
        if (dval.IsEqual(IDEA_UC_ERROR_VALUE))
        {
          dval = UC_ERROR_VALUE;
        }
        return dval;
      }).ToList();

      return valLst.Any() ? valLst.Max() : 0;
    }

    /// <summary>
    /// The base error result is created first and then SetErrorsValues overwrites the clause slots
    /// it covers.
    /// </summary>
    public override SectionResult ErrorResultForSectionCombi(List<Guid> ewnIds)
    {
      var res = base.ErrorResultForSectionCombi(ewnIds);
      SetErrorsValues(res);
      return res;
    }

    /// <summary>
    /// Every clause slot is set to 0. The aggregate slots UC, UC_long, UC_shear and UC_pre and the
    /// slot UC_8_3_2 keep what the base result holds.
    /// </summary>
    public override SectionResult NoCalcResultForSectionCombi(List<Guid> ewnIds)
    {
      var res = base.NoCalcResultForSectionCombi(ewnIds);

      // long -  not calculated
      res.doubleValues[(int)DPcrType.UC_9_2_1_1_1] = 0;
      res.doubleValues[(int)DPcrType.UC_9_2_1_1_3] = 0;
      res.doubleValues[(int)DPcrType.UC_8_2_2] = 0;

      // long ewn uc values
      res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_min] = 0;
      res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_max] = 0;
      res.doubleValues[(int)DPcrType.UC_9_3_1_1_3] = 0;

      // other values
      res.doubleValues[(int)DPcrType.UC_9_2_3_4] = 0;
      res.doubleValues[(int)DPcrType.UC_9_2_2_5] = 0;
      res.doubleValues[(int)DPcrType.UC_9_2_2_6] = 0;

      res.doubleValues[(int)DPcrType.UC_8_10_1_2_1] = 0;
      res.doubleValues[(int)DPcrType.UC_8_10_1_3_3] = 0;
      res.doubleValues[(int)DPcrType.UC_9_2_2_8] = 0;

      return res;
    }

    private void SetErrorsValues(SectionResult res)
    {
      res.doubleValues[(int)DPcrType.UC_9_2_1_1_1] = 0;
      res.doubleValues[(int)DPcrType.UC_9_2_1_1_3] = 0;
      res.doubleValues[(int)DPcrType.UC_8_2_2] = 0;

      // long ewn uc values
      res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_min] = 0;
      res.doubleValues[(int)DPcrType.UC_9_3_1_1_1_max] = 0;
      res.doubleValues[(int)DPcrType.UC_9_3_1_1_3] = 0;

      res.doubleValues[(int)DPcrType.UC_9_2_3_4] = UC_ERROR_VALUE;
      res.doubleValues[(int)DPcrType.UC_9_2_2_5] = UC_ERROR_VALUE;
      res.doubleValues[(int)DPcrType.UC_9_2_2_6] = UC_ERROR_VALUE;

      res.doubleValues[(int)DPcrType.UC_8_10_1_2_1] = UC_ERROR_VALUE;
      res.doubleValues[(int)DPcrType.UC_8_10_1_3_3] = UC_ERROR_VALUE;
      res.doubleValues[(int)DPcrType.UC_9_2_2_8] = UC_ERROR_VALUE;
    }
  }
}
