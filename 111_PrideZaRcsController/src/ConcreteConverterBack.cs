/*
 * Converts concrete check results from the GALVENO calculation services into SyneLin.OpenModel
 * (OM) result objects, one section at a time. GetAllSectionResult walks each extreme of a section
 * and asks the project for the results stored there. It classifies each result list or single
 * result with GetCheckResultType and turns each combination result into an OM object through the
 * GetCheckResult dispatcher, which picks a type-specific overload by runtime class. Those
 * overloads fill the shared base fields with ConvertResOneBaseData and then their own fields,
 * using helpers for forces, planes, per-point values and enum mappings. GetNonConformityIssue
 * separately converts one non-conformity from the calculation setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyneLin.OpenModel.Message;
using CI.Analysis;
using OM = SyneLin.OpenModel;
using fSR = GALVENO.Services.Concrete.ServicePoint.Results;





namespace PrideZa.RcsController
{
    /// <summary>
    /// Holds no state: every member is static and each conversion builds fresh OM objects, so calls
    /// can be made in any order and repeated without affecting one another. Only
    /// GetAllSectionResult and GetNonConformityIssue are visible to the rest of the assembly;
    /// everything else is a private helper reached from them.
    /// </summary>
    internal static class ConcreteConverterBack
    {
		#region Check results
		/// <summary>
		/// Get check result for one section
		/// </summary>
		/// <param name="project">check project</param>
		/// <param name="section">section</param>
		/// <returns>check result</returns>
		internal static OM.Concrete.CheckResult.SectionConcreteCheckResult GetAllSectionResult(CI.Concrete.SingleCheckProject.SingleCheckProject project, GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection section)
		{			
            // The section result gets one ConcreteCheckResults entry per section extreme, added in
            // the order SectionExtremes yields them. An extreme whose results hold nothing
            // recognisable still contributes an entry, with empty lists.
            OM.Concrete.CheckResult.SectionConcreteCheckResult secResult = 
                new OM.Concrete.CheckResult.SectionConcreteCheckResult();
            // The section id is copied so a reader can match the OM result back to the section it
            // came from.
            secResult.SectionId = section.Id;
			//list všech resultů v sekci pro dané body
			foreach (GALVENO.Services.Concrete.ServicePoint.ISectionExtremeBase SectExtreme in (section as GALVENO.Services.Concrete.ServicePoint.ISectionBase).SectionExtremes)
            {
                // Each entry the provider yields is either a list of per-combination results or a
                // single result. The loop below tells them apart at runtime and ignores entries
                // that are neither.
                CI.Results.Checks.IResultInSectionProvider resInSect = project.ProjectResults.GetResultsInSection(SectExtreme, false);
                OM.Concrete.CheckResult.ConcreteCheckResults concreteCheckResults =
                    new OM.Concrete.CheckResult.ConcreteCheckResults();//trida: vysledek pro jednu sadu posouzeni v bode/body(pro jeden/vice koncu/y)
                OM.Concrete.CheckResult.ConcreteCheckResultOverall overall =
                    new OM.Concrete.CheckResult.ConcreteCheckResultOverall();
                // Overall is attached before the loop fills it. Because it is the same object,
                // every item later added to overall.Checks shows up in
                // concreteCheckResults.Overall without a second assignment.
                concreteCheckResults.Overall = overall;
                foreach (object resultListRaw in resInSect)
                {
                    // The `as` test is what separates the list branch from the single-result
                    // branch below. An entry that fails it is tried as a single result instead.
                    GALVENO.Services.Concrete.ServicePoint.Results.IResListChecks resultList = resultListRaw as GALVENO.Services.Concrete.ServicePoint.Results.IResListChecks;
                    if (resultList != null)
                    {
                        // A null type means the list's runtime class is not one of those
                        // GetCheckResultType knows. The whole list is then skipped and adds
                        // neither a check result nor an overall item.
                        OM.Concrete.CheckResult.CheckResultType? type = GetCheckResultType(resultList);
                        if (!type.HasValue)
                        {
                            continue;
                        }
                        // One ConcreteCheckResult is built per recognised list and holds the
                        // converted results of all its combinations.
                        OM.Concrete.CheckResult.ConcreteCheckResult concreteCheckResult =
                            new OM.Concrete.CheckResult.ConcreteCheckResult();
                        concreteCheckResult.ResultType = type.Value;
                        // Combination results that GetCheckResult cannot convert come back null
                        // and are dropped, so CheckResults may hold fewer entries than
                        // CombiResults, or none at all.
                        foreach (GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase result in resultList.CombiResults)
                        {
                            OM.Concrete.CheckResult.ConcreteCheckResultBase checkResult = GetCheckResult(result);
                            if (checkResult == null)
                                continue;
                            // The extreme combination is inserted at the front, so index 0 holds
                            // it whenever it was converted. Example: combinations A, B and C with
                            // B as the extreme give the order B, A, C, and the overall item reads
                            // B's values. If B could not be converted, A ends up first. The test
                            // compares references, so the extreme must be the same object found in
                            // CombiResults.
                            if (result == resultList.ExtremeCombi)
                            {
                                concreteCheckResult.CheckResults.Insert(0, checkResult);
                            }
                            else
                            {
                                concreteCheckResult.CheckResults.Add(checkResult);
                            }
                        }
                        // Each overall item summarises one check type for this extreme, so a
                        // reader can see pass or fail per type without opening the detailed lists.
                        OM.Concrete.CheckResult.ConcreteCheckResultOverallItem item =
                            new OM.Concrete.CheckResult.ConcreteCheckResultOverallItem();
                        item.ResultType = concreteCheckResult.ResultType;
				        // The overall item copies the first check result, which is the extreme
				        // combination after the insert above. With nothing converted it records
				        // NaN and NotIdentified, so the check type still appears in the overview.
				        if (concreteCheckResult.CheckResults.Count > 0)
				        {
                            item.CheckValue = concreteCheckResult.CheckResults[0].CheckValue;
                            item.Result = concreteCheckResult.CheckResults[0].Result;
				        }
				        else
				        {
                            item.CheckValue = Double.NaN;
                            item.Result = OM.Concrete.CheckResult.CheckResult.NotIdentified;
				        }
						overall.Checks.Add(item);


						// Both the detailed result and its overall item are added for every
						// recognised list. This keeps overall.Checks and CheckResults in step: one
						// entry per check type, in the same order.
						concreteCheckResults.CheckResults.Add(concreteCheckResult);
                    }
                    else
                    {
                        // Entries that are not lists are treated as single results.
                        // GetCheckResultType gives a type for a single result only when it is a
                        // brittle failure result, so other single results are skipped.
                        GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase resultOne =
                            resultListRaw as GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase;
                        if (resultOne != null)
                        {//pro bod metody
                            // The single-result overload of GetCheckResultType is used here; the
                            // list overload would not recognise these classes.
                            OM.Concrete.CheckResult.CheckResultType? type = GetCheckResultType(resultOne);
                            if (!type.HasValue)
                            {
                                continue;
                            }
                            // A single result still gets its own ConcreteCheckResult, holding
                            // exactly one entry, so readers treat both branches alike.
                            OM.Concrete.CheckResult.ConcreteCheckResult concreteCheckResult =
                                new OM.Concrete.CheckResult.ConcreteCheckResult();
                            concreteCheckResult.ResultType = type.Value;
                                OM.Concrete.CheckResult.ConcreteCheckResultOverallItem item =
                                    new OM.Concrete.CheckResult.ConcreteCheckResultOverallItem();
                                OM.Concrete.CheckResult.ConcreteCheckResultBase checkResult = GetCheckResult(resultOne);
                                // If the conversion fails, the continue skips the entry before
                                // either the overall item or the check result is added, so a
                                // failed single result leaves no trace.
                                if (checkResult == null)
                                    continue;
                                // The single result is the only entry of its list, so the overall
                                // item below copies its CheckValue and Result directly.
                                concreteCheckResult.CheckResults.Add(checkResult);

                                item.ResultType = concreteCheckResult.ResultType;
					            if (concreteCheckResult.CheckResults.Count > 0)
								{
                                    item.CheckValue = concreteCheckResult.CheckResults[0].CheckValue;
                                    item.Result = concreteCheckResult.CheckResults[0].Result;
								} else
								{
                                    item.CheckValue = Double.NaN;
                                    item.Result = OM.Concrete.CheckResult.CheckResult.NotIdentified;
								}
								overall.Checks.Add(item);
							concreteCheckResults.CheckResults.Add(concreteCheckResult);		
                        }
                    }
                }
                secResult.ExtremeResults.Add(concreteCheckResults);
			}
			return secResult;
		}
        /// <summary>
        /// Get non conformity issue
        /// </summary>
        /// <param name="guid">guid</param>
        /// <param name="setup">setup</param>
        /// <returns>NonConformityIssue</returns>
        internal static NonConformityIssue GetNonConformityIssue(Guid guid, GALVENO.Services.Setup.ICalculationSetup setup)
        {
            // Looks the issue up by guid in the setup's non-conformity store. An unknown guid
            // gives null, which is passed straight back to the caller.
            GALVENO.Services.NonConformity.INonConformityIssue nonConformityIssue = setup.NonConformity.GetNonConformityIssue(guid);
            if (nonConformityIssue == null)
                return null;
            NonConformityIssue nonConformityIssueIdea = new NonConformityIssue();
            // The lookup returns the interface, but ConvertNonConformityIssue needs the concrete
            // NonConformityIssue class. If the runtime object is another implementation, the `as`
            // cast yields null, the converter returns at once, and only the Guid is filled in.
            ConvertNonConformityIssue(nonConformityIssue as GALVENO.Services.NonConformity.NonConformityIssue, nonConformityIssueIdea);
            // The guid is set from the argument rather than from the found issue, so the result
            // always carries the key it was looked up by.
            nonConformityIssueIdea.Guid = guid;
            return nonConformityIssueIdea;
        }
        /// <summary>
        /// Routes a result to the overload that matches its runtime class. Each branch recasts with
        /// `as`, and that static type makes the compiler choose the specific overload; passing
        /// resultBase unchanged would pick this method again and recurse without end. Tests run top
        /// to bottom and the first match wins, so a class deriving from another listed class must
        /// come before it. A null argument fails every `is` test and returns null.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase resultBase)
		{
            if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSResponseOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSResponseOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDiagramCapacityOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDiagramCapacityOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSShearOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSShearOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSTorsionOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSTorsionOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSInteractionOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSInteractionOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStressLimitationOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStressLimitationOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSCrackWidthOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSCrackWidthOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResFatigueOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResFatigueOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDetailingOneCombiEC2)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDetailingOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStiffnessOneCombiEC2)
            {
                return GetCheckResult(resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStiffnessOneCombiEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSDeflectionEC2)
            {
                return GetCheckResult(resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSDeflectionEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSBrittleFailureEC2)
            {
                return GetCheckResult(resultBase as GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSBrittleFailureEC2);
            }
            else if (resultBase is GALVENO.Services.Concrete.ServicePoint.Results.ResStateOfCrossSectionOneCombi)
            {
                return GetCheckResult(
                    resultBase as GALVENO.Services.Concrete.ServicePoint.Results.ResStateOfCrossSectionOneCombi);
            }
            // Any result class not listed above yields null, and GetAllSectionResult then drops
            // that result.
            return null;
		}

        /// <summary>
        /// Pattern shared by the typed overloads: create the OM object, fill the common fields with
        /// ConvertResOneBaseData, then copy the check-specific fields. A null result returns null,
        /// so a missing nested result stays missing in the output.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSResponseOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteULSCheckResultResponseEc2 concreteCheckResult = 
                new OM.Concrete.CheckResult.ConcreteULSCheckResultResponseEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
			// Response results also carry the deformation plane, per-point values, areas and force
			// resultants, which ConvertULSCheckResponseOneCombi copies.
			ConvertULSCheckResponseOneCombi(result, concreteCheckResult);
            return concreteCheckResult;
        }

        /// <summary>
        /// Capacity-diagram results keep the base data plus three capacity force sets and the
        /// method used for the diagram check.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDiagramCapacityOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteULSCheckResultDiagramCapacityEc2 concreteCheckResult = 
                new OM.Concrete.CheckResult.ConcreteULSCheckResultDiagramCapacityEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            // Base data comes first so the typed helper cannot be overwritten by it; the two calls
            // fill disjoint fields.
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertULSCheckDiagramCapacityOneCombi(result, concreteCheckResult);
            return concreteCheckResult;
        }
		
        /// <summary>
        /// Maps the calculation's shear method to the OM enum case by case. Any value not listed
        /// maps to NoShearWithNoReinforcement rather than failing.
        /// </summary>
        private static OM.Concrete.CheckResult.ShearMethod GetShearMethod(GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod method)
		{
            switch (method)
            {
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.NoShearWithNoReinforcement:
                    return OM.Concrete.CheckResult.ShearMethod.NoShearWithNoReinforcement;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.NoShearWithReinforcement:
                    return OM.Concrete.CheckResult.ShearMethod.NoShearWithReinforcement;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.LowShearStress:
                    return OM.Concrete.CheckResult.ShearMethod.LowShearStress;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.HighShearStress:
                    return OM.Concrete.CheckResult.ShearMethod.HighShearStress;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.MinShearStress:
                    return OM.Concrete.CheckResult.ShearMethod.MinShearStress;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.InitialCrackFormation1:
                    return OM.Concrete.CheckResult.ShearMethod.InitialCrackFormation1;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.InitialCrackFormation2:
                    return OM.Concrete.CheckResult.ShearMethod.InitialCrackFormation2;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2.ShearMethod.CompletedCrackFormation:
                    return OM.Concrete.CheckResult.ShearMethod.CompletedCrackFormation;
                default:
                    return OM.Concrete.CheckResult.ShearMethod.NoShearWithNoReinforcement;
            }
		}

        /// <summary>
        /// Shear is the widest conversion. After the base data it copies the design and resistance
        /// values, the geometry and material values used, the two method enums, the deformation
        /// plane, reduced forces and the values split between the two reinforcement parts. Most
        /// fields are plain one-to-one copies, so a field added on either side must be added here
        /// by hand.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSShearOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteULSCheckResultShearEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteULSCheckResultShearEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
			ConvertULSCheckShearOneCombi(result, concreteCheckResult);

            // Two methods are kept, the overall one and the one for Vrdc. Both go through
            // GetShearMethod and share its fallback.
            concreteCheckResult.Method = GetShearMethod(result.method);
            concreteCheckResult.MethodVrdc = GetShearMethod(result.methodVrdc);

            // The source fields use lowercase names; each is copied unchanged, with no unit
            // conversion or rounding.
            concreteCheckResult.Reduction = result.Reduction;
            concreteCheckResult.VedNotreduced = result.ved_notreduced;
            concreteCheckResult.Ved = result.ved;  
            concreteCheckResult.Vrdc = result.vrdc; 
            concreteCheckResult.Vrdr = result.vrdr; 
            concreteCheckResult.Vrdmax = result.vrdmax;
            concreteCheckResult.Vrds = result.vrds; 
            concreteCheckResult.Vrd = result.vrd; 
            concreteCheckResult.Alpha = result.alpha; 
            concreteCheckResult.Theta = result.theta;
            concreteCheckResult.Asl = result.asl;
            concreteCheckResult.Asw = result.asw;
            concreteCheckResult.Fywd = result.fywd;
            concreteCheckResult.Bw = result.bw;
            concreteCheckResult.D = result.d;
            concreteCheckResult.Z = result.z;
            concreteCheckResult.Fs = result.fs;
            concreteCheckResult.Nc = result.nc;
            concreteCheckResult.Alphacw = result.alphacw;
            concreteCheckResult.Crdc = result.crdc;
            concreteCheckResult.K = result.k;
            concreteCheckResult.K1 = result.k1;
            concreteCheckResult.Rhol = result.rhol;
            concreteCheckResult.Sigmacp = result.sigmacp;
            concreteCheckResult.Vmin = result.vmin;
            concreteCheckResult.Ni = result.ni;
            concreteCheckResult.Ni1 = result.ni1;
            concreteCheckResult.Iy = result.iy;
            concreteCheckResult.Sy = result.sy;
            concreteCheckResult.Alphal = result.alphal;
            concreteCheckResult.Ac = result.ac;
            concreteCheckResult.Fcvd = result.fcvd;
            concreteCheckResult.Kp = result.kp;
            concreteCheckResult.Fctd = result.fctd;
            concreteCheckResult.SigmacLim = result.sigmaclim;
            concreteCheckResult.Sigmawd = result.sigmawd;
            concreteCheckResult.Sigmac = result.sigmac;
            concreteCheckResult.InfinityCheckValue = result.InfinityCheckValue;
            // ConvertPlaneDeformation returns null for a missing plane, so Plane may be null in
            // the output.
            concreteCheckResult.Plane = ConvertPlaneDeformation(result.Plane);
            concreteCheckResult.Vcd = result.vcd; 
            concreteCheckResult.Vtd = result.vtd;
            concreteCheckResult.Fc = result.fc;
            concreteCheckResult.Ft = result.ft;
            concreteCheckResult.AlphaFc = result.alphaFc;
            concreteCheckResult.AlphaFt = result.alphaFt;
            // The explicit casts turn the calculation's point type into a WPF
            // System.Windows.Point. They rely on a conversion operator defined by the source type.
            concreteCheckResult.Pointcc = (System.Windows.Point)result.Point_cc;
            concreteCheckResult.Pointrt = (System.Windows.Point)result.Point_rt;

            // d, z and bw each record how they were determined. The same mapping is applied three
            // times, with None for values it does not list.
            concreteCheckResult.DType = GetDeterminationType(result.d_type);
            concreteCheckResult.ZType = GetDeterminationType(result.z_type);
            concreteCheckResult.BwType = GetDeterminationType(result.bw_type);
            concreteCheckResult.BwPoint = result.bw_point;
            // Fdred is created before the copy because ConvertInternalForces only writes into an
            // existing object. A null source leaves the new object as constructed.
            concreteCheckResult.Fdred = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(result.Fdred, concreteCheckResult.Fdred);

            // The last group copies the values kept separately for the two reinforcement parts
            // marked _s and _b, plus the reduction of fyd.
            concreteCheckResult.ReductionFyd = result.reductionFyd; 
            concreteCheckResult.Asws = result.asw_s; 
            concreteCheckResult.Aswb = result.asw_b;
            concreteCheckResult.Ncs = result.nc_s;  
            concreteCheckResult.Ncb = result.nc_b; 
            concreteCheckResult.Vrdss = result.vrds_s;
            concreteCheckResult.Vrdsb = result.vrds_b; 
            concreteCheckResult.C = result.c;
            concreteCheckResult.Nb = result.nb; 
            concreteCheckResult.Alphab = result.alphab; 


            return concreteCheckResult;
        }
       
        /// <summary>
        /// Maps how a geometric value was determined to the OM enum. Unlisted values fall back to
        /// None.
        /// </summary>
        private static OM.Concrete.CheckResult.DeterminationType GetDeterminationType(
          GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType determinationType)
        {
            switch (determinationType)
            {
                case GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType.None:
                    return OM.Concrete.CheckResult.DeterminationType.None;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType.Auto:
                    return OM.Concrete.CheckResult.DeterminationType.Auto;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType.User:
                    return OM.Concrete.CheckResult.DeterminationType.User;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType.Buw:
                    return OM.Concrete.CheckResult.DeterminationType.Buw;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.DeterminationType.Autobuw:
                    return OM.Concrete.CheckResult.DeterminationType.Autobuw;
                default:
                    return OM.Concrete.CheckResult.DeterminationType.None;

            }
        }

        /// <summary>
        /// Torsion keeps the base data plus resistance values and the geometry and reinforcement
        /// used for torsion.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSTorsionOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteULSCheckResultTorsionEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteULSCheckResultTorsionEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
			ConvertULSCheckTorsionOneCombi(result, concreteCheckResult);
            concreteCheckResult.Fywd = result.fywd;
            concreteCheckResult.Ft = result.ft;
            concreteCheckResult.Ni = result.ni;
            concreteCheckResult.Alphacw = result.alphacw;
            // Ted is read from Fd.Mx, the torsional moment of the design internal forces, rather
            // than from a field of its own.
            concreteCheckResult.Ted = result.Fd.Mx;
            concreteCheckResult.Trdc = result.trdc;
            concreteCheckResult.Trdmax = result.trdmax;
            concreteCheckResult.Trds = result.trds;
            concreteCheckResult.Trd = result.trd;
            concreteCheckResult.Ak = result.ak;
            concreteCheckResult.Uk = result.uk;
            concreteCheckResult.Te = result.te;
            concreteCheckResult.Theta = result.theta;
            concreteCheckResult.Asl = result.asl;
            concreteCheckResult.Asp = result.asp;
            concreteCheckResult.Asw = result.asw;

            return concreteCheckResult;
        }

        /// <summary>
        /// Interaction results combine shear, torsion and response. Design forces come from Fd. The
        /// three nested results are converted again through the dispatcher, and each part's own
        /// check value and result are copied beside them.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSInteractionOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteULSCheckResultInteractionEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteULSCheckResultInteractionEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertULSCheckInteractionOneCombi(result, concreteCheckResult);
            // N, My, Mz and Mx come straight from the design forces, so they are present even when
            // a nested result is missing.
            concreteCheckResult.Ned = result.Fd.N;
            concreteCheckResult.Medy = result.Fd.My;
            concreteCheckResult.Medz = result.Fd.Mz;
            // Ved comes from the nested shear result, so without one it is NaN while the other
            // forces are still read from Fd.
            concreteCheckResult.Ved = result.shear != null ? result.shear.ved : Double.NaN;
            concreteCheckResult.Ted = result.Fd.Mx;
            concreteCheckResult.CheckValueShearAndTorsion = result.CheckValueShearAndTorsion; 
            concreteCheckResult.CheckValueShearTorsionAndBending = result.CheckValueShearTorsionAndBending; 
            // Casting each nested result to IResOneCombiBase sends it through the dispatcher,
            // which returns null for a missing part. The `as` conversion keeps that null, so
            // Shear, Torsion or Response may be null in the output.
            concreteCheckResult.Shear = GetCheckResult((GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase)result.shear) as OM.Concrete.CheckResult.ConcreteULSCheckResultShearEc2;
            concreteCheckResult.Torsion = GetCheckResult((GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase)result.torsion) as OM.Concrete.CheckResult.ConcreteULSCheckResultTorsionEc2;
            concreteCheckResult.Response = GetCheckResult((GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase)result.response) as OM.Concrete.CheckResult.ConcreteULSCheckResultResponseEc2;

            // The concrete part, the transverse reinforcement (fstw) and the longitudinal
            // reinforcement (fstl) each carry their own check value and result. All three use the
            // same CheckResult mapping as the base result.
            concreteCheckResult.Condition1 = result.condition1;
            concreteCheckResult.Condition2 = result.condition2;
            concreteCheckResult.CheckValueConcrete = result.CheckValueConcrete;
            concreteCheckResult.ResultConcrete = ConvertCheckResult(result.ResultConcrete);

            concreteCheckResult.Asw = result.asw;
            concreteCheckResult.Fstw = result.fstw;
            concreteCheckResult.FstwMax = result.fstwmax;
            concreteCheckResult.CheckValueFstw = result.CheckValueFstw;
            concreteCheckResult.ResultFstw = ConvertCheckResult(result.ResultFstw);

            concreteCheckResult.Asl = result.asl;
            concreteCheckResult.Fstl = result.fstl;
            concreteCheckResult.FstlMax = result.fstlmax;
            concreteCheckResult.CheckValueFstl = result.CheckValueFstl;
            concreteCheckResult.ResultFstl = ConvertCheckResult(result.ResultFstl);

            concreteCheckResult.Fb = result.fb;
            concreteCheckResult.Fst = result.fst;
            concreteCheckResult.Epss = result.epss;
            concreteCheckResult.Epst = result.epst;
            concreteCheckResult.InfinityCheckValue = result.InfinityCheckValue;

            return concreteCheckResult;
        }

        /// <summary>
        /// Stress limitation adds the plane, per-point values for concrete, reinforcement and
        /// tendons, the kind of limit applied, and the stress and limit at the governing point.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStressLimitationOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteSLSCheckResultStressLimitationEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteSLSCheckResultStressLimitationEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
        	ConvertSLSCheckStressLimitationOneCombi(result, concreteCheckResult);
			concreteCheckResult.PlaneDeformation = ConvertPlaneDeformation(result.Plane);

		    // Extremes and ComponentResults are each optional. When either is null the matching OM
		    // lists are left as the new object created them.
		    if (result.Extremes != null)
		    {
				// The concrete points come from Extremes.SelectedEps for polygon components. They
				// are turned into a list of IResultCheckPoint because ConvertCheckConcreteDetailed
				// takes that list type.
				ConvertCheckConcreteDetailed(result.Extremes.SelectedEps<CI.Concrete.Results.IResultPolygonComponent>().ToList<GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint>(), concreteCheckResult.Concrete);
			}

		    if (result.ComponentResults != null)
		    {
				// Only reinforcement and tendon components whose bar has a real CheckValue are
				// converted. double.IsNaN is needed because NaN never compares equal to anything.
				// Example: bars with check values 0.4, NaN and 0.9 give two reinforcement entries.
				ConvertCheckReinforcementDetailed(result.ComponentResults.OfType<CI.Concrete.Results.IResultReinforcementComponent>().Where(bb=>!double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckResult.Reinforcements);
				ConvertCheckTendonDetailed(result.ComponentResults.OfType<CI.Concrete.Results.IResultTendonComponent>().Where(bb => !double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckResult.Tendons);	
			}

            // The switch has no default, so a TypeCheck value not listed leaves the output's
            // TypeCheck as the new object set it.
            switch (result.TypeCheck)
            {
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck.StrassInConcrete:
                    concreteCheckResult.TypeCheck = OM.Concrete.CheckResult.TypeSLSLimitStressCheck.StrassInConcrete;
                    break;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck.StressLimitationConcrete_5_10_NN_2:
                    concreteCheckResult.TypeCheck = OM.Concrete.CheckResult.TypeSLSLimitStressCheck.StressLimitationConcrete_5_10_NN_2;
                    break;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck.StressLimitationConcrete_5_11_NN_2:
                    concreteCheckResult.TypeCheck = OM.Concrete.CheckResult.TypeSLSLimitStressCheck.StressLimitationConcrete_5_11_NN_2;
                    break;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck.StressLimitationReducingNN_2_NA_2_1:
                    concreteCheckResult.TypeCheck = OM.Concrete.CheckResult.TypeSLSLimitStressCheck.StressLimitationReducingNN_2_NA_2_1;
                    break;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck.StressLimitationSteelNN_2:
                    concreteCheckResult.TypeCheck = OM.Concrete.CheckResult.TypeSLSLimitStressCheck.StressLimitationSteelNN_2;
                    break;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck.StressLimitationReducingNN_2_NA_2_2:
                    concreteCheckResult.TypeCheck = OM.Concrete.CheckResult.TypeSLSLimitStressCheck.StressLimitationReducingNN_2_NA_2_2;
                    break;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSLimitStressCheck.StressLimitationPrestressingSteelNN_2:
                    concreteCheckResult.TypeCheck = OM.Concrete.CheckResult.TypeSLSLimitStressCheck.StressLimitationPrestressingSteelNN_2;
                    break;
            }
            // Without a governing check point both Stress and LimitStress become NaN, so a reader
            // can tell a missing point from a zero stress.
            concreteCheckResult.Stress =
                result.CheckExtremePoint != null ? result.CheckExtremePoint.Stress : Double.NaN;
            concreteCheckResult.LimitStress =
                result.CheckExtremePoint != null ? result.CheckExtremePoint.LimStress : Double.NaN;

            return concreteCheckResult;
        }

        /// <summary>
        /// Crack width copies forces, crack geometry, strains, spacings and coefficients. Several
        /// source values are optional and become NaN when absent.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSCrackWidthOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteSLSCheckResultCrackWidthEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteSLSCheckResultCrackWidthEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertSLSCheckCrackWidthOneCombi(result, concreteCheckResult);
            // N, My and Mz are copied from the design forces a second time, into crack-width
            // fields of their own.
            concreteCheckResult.N = result.Fd.N;
            concreteCheckResult.My = result.Fd.My;
            concreteCheckResult.Mz = result.Fd.Mz;
            concreteCheckResult.TypeCheck = GetCrackTypeCheck(result.TypeCheck);
            concreteCheckResult.D = result.D;
            concreteCheckResult.Xu = result.Xu;
            concreteCheckResult.Aceff = result.Aceff;
            concreteCheckResult.Ap = result.Ap_;
            concreteCheckResult.Aseff = result.Aseff;
            concreteCheckResult.Hceff = result.Hceff;
            concreteCheckResult.Eps1 = result.Eps1;
            concreteCheckResult.Eps2 = result.Eps2;
            // W, Wlim, Dist, DistLim, DeltaSigma and LimDeltaSigma may each be missing in the
            // source. A missing one becomes NaN instead of throwing on .Value.
            concreteCheckResult.W = result.W != null ? result.W.Value : Double.NaN;
            concreteCheckResult.Wlim = result.Wlim != null ? result.Wlim.Value : Double.NaN;
            concreteCheckResult.Dist = result.Dist != null ? result.Dist.Value : Double.NaN;
            concreteCheckResult.DistLim = result.DistLim != null ? result.DistLim.Value : Double.NaN;
            concreteCheckResult.DeltaSigma = result.DeltaSigma != null ? result.DeltaSigma.Value : Double.NaN;
            concreteCheckResult.LimDeltaSigma = result.LimDeltaSigma != null ? result.LimDeltaSigma.Value : Double.NaN;
            concreteCheckResult.K1 = result.K1;
            concreteCheckResult.K2 = result.K2;
            concreteCheckResult.K3 = result.K3;
            concreteCheckResult.K4 = result.K4;
            concreteCheckResult.C = result.C;
            concreteCheckResult.Fi = result.Fi;
            concreteCheckResult.Es = result.Es;
            concreteCheckResult.Alfae = result.Alfae;
            concreteCheckResult.RopEff = result.Rop_eff;
            concreteCheckResult.RosEff = result.Ros_eff;
            concreteCheckResult.RoTot = result.Ro_tot;
            concreteCheckResult.Kt = result.Kt;

            // Epssm, Epscm and their difference are all copied from the source; the difference is
            // not recomputed here.
            concreteCheckResult.Epssm = result.Epssm;
            concreteCheckResult.Epscm = result.Epscm;

            concreteCheckResult.EpssmMinusEpscm = result.EpssmMinusEpscm;
            concreteCheckResult.SrMax = result.Sr_max;
            // ConvertResultCreep returns null when there is no creep data, leaving
            // CreepCoefficient null.
            concreteCheckResult.CreepCoefficient = ConvertResultCreep(result.CreepCoefficient);
            // Dir is rebuilt as a WPF Vector from its X and Y components.
            concreteCheckResult.Dir = new System.Windows.Vector(result.Dir.X, result.Dir.Y);
            concreteCheckResult.Fp = new OM.Result.ResultOfInternalForces();
            // Fp is created first, for the same reason as the other force sets:
            // ConvertInternalForces only fills an existing object.
            ConvertInternalForces(result.Fp, concreteCheckResult.Fp);
            concreteCheckResult.As = result.As;

            return concreteCheckResult;
        }

        /// <summary>
        /// Brittle failure results arrive as single results, not inside lists.
        /// ConvertSLSCheckBrittleFailureOneCombi copies the prestress reduction data.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSBrittleFailureEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteSLSCheckResultBrittleFailureEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteSLSCheckResultBrittleFailureEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertSLSCheckBrittleFailureOneCombi(result, concreteCheckResult);
            return concreteCheckResult;
        }

        /// <summary>
        /// Maps the crack-width check type. Values not listed fall through the switch to
        /// NotIdentified.
        /// </summary>
        private static OM.Concrete.CheckResult.TypeSLSCrackWidthCheck GetCrackTypeCheck(GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck typeCheck)
        {
            switch (typeCheck)
            {
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.ConcreteUnderCompressionInCompression_7_1:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.ConcreteUnderCompressionInCompression_7_1;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.ConcreteUnderCompressionInCompression_NN_3_2:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.ConcreteUnderCompressionInCompression_NN_3_2;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.ConcreteUnderCompressionFatigue_7_2:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.ConcreteUnderCompressionFatigue_7_2;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.ConcreteUnderCompressionRailway_7_101:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.ConcreteUnderCompressionRailway_7_101;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.NonPrestressedReinforcementDamageEquivalent_6_3:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.NonPrestressedReinforcementDamageEquivalent_6_3;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.PrestressingReinforcementDamageEquivalentRange_6_3:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.PrestressingReinforcementDamageEquivalentRange_6_3;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.ShearFatigueStrandWeldedIgnored_5_3:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.ShearFatigueStrandWeldedIgnored_5_3;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.ShearFatigue_7_4:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.ShearFatigue_7_4;
                case GALVENO.Services.Concrete.ServicePoint.Calculations.TypeSLSCrackWidthCheck.ShearFatigueConcrete_7_2:
                    return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.ShearFatigueConcrete_7_2;
            }
            return OM.Concrete.CheckResult.TypeSLSCrackWidthCheck.NotIdentified;            
        }

        /// <summary>
        /// Fatigue results keep the max and min forces, one optional point result per clause, the
        /// lambda factors, the bridge type and the factor. Each clause helper returns null when the
        /// source has no result for it, so unused clauses stay null in the output.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResFatigueOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteULSCheckResultFatigueEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteULSCheckResultFatigueEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertULSCheckFatigueOneCombi(result, concreteCheckResult);

            // DecissionMethod uses the same mapping as the per-point Method fields.
            concreteCheckResult.DecissionMethod = GetFatigueMethod(result.DecissionMethod);

            // Both force sets are created before copying, because ConvertInternalForces writes
            // only into existing objects.
            concreteCheckResult.InternalForceMax = new OM.Result.ResultOfInternalForces();
            concreteCheckResult.InternalForceMin = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(result.InternalForceMax, concreteCheckResult.InternalForceMax);
            ConvertInternalForces(result.InternalForceMin, concreteCheckResult.InternalForceMin);

            // Each clause goes to the helper that matches its source type: concrete points,
            // reinforcement points, or the separate shear converter for 6_8_4.
            concreteCheckResult.ConcreteUnderCompression_6_8_7_1 = GetConcreteFatiguePoint(result.ConcreteUnderCompression_6_8_7_1);
            concreteCheckResult.ConcreteUnderCompression_NN_3_2 = GetConcreteFatiguePoint(result.ConcreteUnderCompression_NN_3_2);
            concreteCheckResult.ConcreteUnderCompression_6_8_7_2 = GetConcreteFatiguePoint(result.ConcreteUnderCompression_6_8_7_2);
            concreteCheckResult.ConcreteUnderCompression_6_8_7_101 = GetConcreteFatiguePoint(result.ConcreteUnderCompression_6_8_7_101);
            concreteCheckResult.NonPrestressedReinforcementDamageEquivalentStressRange_6_8_6_3 = GetReinforcementFatiguePoint(result.NonPrestressedReinforcementDamageEquivalentStressRange_6_8_6_3);
            concreteCheckResult.PrestressingReinforcementDamageEquivalentStressRange_6_8_6_3 = GetReinforcementFatiguePoint(result.PrestressingReinforcementDamageEquivalentStressRange_6_8_6_3);
            concreteCheckResult.ShearFatigue_6_8_5_3 = GetReinforcementFatiguePoint(result.ShearFatigue_6_8_5_3);
            concreteCheckResult.ShearFatigue_6_8_4 = GetResShearFatigue_6_8_7_4(result.ShearFatigue_6_8_4);
            concreteCheckResult.ShearFatigue_6_8_2 = GetConcreteFatiguePoint(result.ShearFatigue_6_8_2);

            concreteCheckResult.LambdaS = result.LambdaS;
            concreteCheckResult.LambdaS1 = result.LambdaS1;
            concreteCheckResult.LambdaS2 = result.LambdaS2;
            concreteCheckResult.LambdaS3 = result.LambdaS3;
            concreteCheckResult.LambdaS4 = result.LambdaS4;
            concreteCheckResult.LambdaC = result.LambdaC;
            concreteCheckResult.LambdaC0 = result.LambdaC0;
            concreteCheckResult.LambdaC1 = result.LambdaC1;
            concreteCheckResult.LambdaC23 = result.LambdaC23;
            concreteCheckResult.LambdaC4 = result.LambdaC4;
            concreteCheckResult.Bridge = GetBridgeType(result.Bridge);
            // A missing Factor becomes NaN.
            concreteCheckResult.Factor = result.Factor.HasValue ? result.Factor.Value : double.NaN;

            return concreteCheckResult;
        }

        /// <summary>
        /// Returns null for a missing point so absent clauses stay null. Otherwise it copies the
        /// shared point data through ConvertCheckResultPoint, then the method, the stress ranges
        /// and the calculated and limiting values.
        /// </summary>
        private static OM.Concrete.CheckResult.ReinforcementFatiguePoint GetReinforcementFatiguePoint(GALVENO.Services.Concrete.ServicePoint.Results.IReinforcementFatiguePoint reinforcementFatiguePoint)
        {
            if (reinforcementFatiguePoint == null)
                return null;

            OM.Concrete.CheckResult.ReinforcementFatiguePoint reinforcementFatigue = new OM.Concrete.CheckResult.ReinforcementFatiguePoint();
            ConvertCheckResultPoint(reinforcementFatiguePoint, reinforcementFatigue);

            // The per-point method uses the same mapping as the result-level DecissionMethod.
            reinforcementFatigue.Method = GetFatigueMethod(reinforcementFatiguePoint.Method);

            reinforcementFatigue.NDash = reinforcementFatiguePoint.NDash;
            reinforcementFatigue.DeltaSigmaRsk = reinforcementFatiguePoint.DeltaSigmaRsk;
            reinforcementFatigue.DeltaSigmaEqu = reinforcementFatiguePoint.DeltaSigmaEqu;
            reinforcementFatigue.DeltaSigmaMax = reinforcementFatiguePoint.DeltaSigmaMax;
            reinforcementFatigue.CalculationValue = reinforcementFatiguePoint.CalculationValue;
            reinforcementFatigue.LimitationValue = reinforcementFatiguePoint.LimitationValue;

            return reinforcementFatigue;
        }

        /// <summary>
        /// Same shape as GetReinforcementFatiguePoint, but for concrete: after the shared point
        /// data it adds equivalent stresses and strains, the fatigue strength, the exponent and
        /// LambdaC0.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteFatiguePoint GetConcreteFatiguePoint(GALVENO.Services.Concrete.ServicePoint.Results.IConcreteFatiguePoint concreteFatiguePoint)
        {
            if (concreteFatiguePoint == null)
                return null;

            OM.Concrete.CheckResult.ConcreteFatiguePoint concreteFatigue = new OM.Concrete.CheckResult.ConcreteFatiguePoint();
            ConvertCheckResultPoint(concreteFatiguePoint, concreteFatigue);

            concreteFatigue.Method = GetFatigueMethod(concreteFatiguePoint.Method);

            concreteFatigue.SigmacdMinEqu = concreteFatiguePoint.SigmacdMinEqu;
            concreteFatigue.SigmacdMaxEqu = concreteFatiguePoint.SigmacdMaxEqu;
            concreteFatigue.EcdMaxEqu = concreteFatiguePoint.EcdMaxEqu;
            concreteFatigue.EcdMinEqu = concreteFatiguePoint.EcdMinEqu;
            concreteFatigue.Requ = concreteFatiguePoint.Requ;
            concreteFatigue.Fcdfat = concreteFatiguePoint.Fcdfat;
            concreteFatigue.SigmacMax = concreteFatiguePoint.SigmacMax;
            concreteFatigue.SigmacMin = concreteFatiguePoint.SigmacMin;
            concreteFatigue.Fck = concreteFatiguePoint.Fck;
            concreteFatigue.Exponent = concreteFatiguePoint.Exponent;
            concreteFatigue.LambdaC0 = concreteFatiguePoint.LambdaC0;

            return concreteFatigue;
        }

        /// <summary>
        /// Builds the shear fatigue result without ConvertCheckResultPoint, because the source is
        /// not a check point. It copies the forces, the resistance, both sides of the governing
        /// equation and the check value and limit.
        /// </summary>
        private static OM.Concrete.CheckResult.ResShearFatigue_6_8_7_4 GetResShearFatigue_6_8_7_4(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResShearFatigue_6_8_7_4 resShearFatigue)
        {
            if (resShearFatigue == null)
                return null;

            OM.Concrete.CheckResult.ResShearFatigue_6_8_7_4 shearFatigue = new OM.Concrete.CheckResult.ResShearFatigue_6_8_7_4();
            shearFatigue.Fck = resShearFatigue.Fck;
            shearFatigue.VEdMax = resShearFatigue.VEdMax;
            shearFatigue.VEdMin = resShearFatigue.VEdMin;
            shearFatigue.VRdc = resShearFatigue.VRdc;

            shearFatigue.Result = ConvertCheckResult(resShearFatigue.Result);
            shearFatigue.LeftValue = resShearFatigue.LeftValue;
            shearFatigue.RightValue = resShearFatigue.RightValue;
            shearFatigue.CheckValue = resShearFatigue.CheckValue;
            shearFatigue.LimitCheckValue = resShearFatigue.LimitCheckValue;

            // The Equation switch has no default, so an unlisted equation leaves the output field
            // as constructed.
            switch (resShearFatigue.Equation)
            {
                case GALVENO.Services.Concrete.ServicePoint.Results.Ec2.Equation_6_8_7_Shear.Eq_6_20:
                    shearFatigue.Equation = OM.Concrete.CheckResult.Equation_6_8_7_Shear.Eq_6_20;
                    break;
                case GALVENO.Services.Concrete.ServicePoint.Results.Ec2.Equation_6_8_7_Shear.Eq_6_21:
                    shearFatigue.Equation = OM.Concrete.CheckResult.Equation_6_8_7_Shear.Eq_6_21;
                    break;
            }

            return shearFatigue;
        }

        /// <summary>
        /// Maps the fatigue method case by case. Anything unlisted ends as NotIdentified, the same
        /// as NotIdentified itself.
        /// </summary>
        private static OM.Concrete.CheckResult.FatigueMethod GetFatigueMethod(GALVENO.Services.Concrete.ServicePoint.Results.FatigueMethod method)
        {
            switch (method)
            {
                case fSR.FatigueMethod.NotIdentified:
                    return OM.Concrete.CheckResult.FatigueMethod.NotIdentified;
                case fSR.FatigueMethod.ConcreteUnderCompression_6_8_7_1:
                    return OM.Concrete.CheckResult.FatigueMethod.ConcreteUnderCompression_6_8_7_1;
                case fSR.FatigueMethod.ConcreteUnderCompression_NN_3_2:
                    return OM.Concrete.CheckResult.FatigueMethod.ConcreteUnderCompression_NN_3_2;
                case fSR.FatigueMethod.ConcreteUnderCompression_6_8_7_2:
                    return OM.Concrete.CheckResult.FatigueMethod.ConcreteUnderCompression_6_8_7_2;
                case fSR.FatigueMethod.ConcreteUnderCompression_6_8_7_101:
                    return OM.Concrete.CheckResult.FatigueMethod.ConcreteUnderCompression_6_8_7_101;
                case fSR.FatigueMethod.NonPrestressedReinforcementDamageEquivalentStressRange_6_8_6_3:
                    return OM.Concrete.CheckResult.FatigueMethod.NonPrestressedReinforcementDamageEquivalentStressRange_6_8_6_3;
                case fSR.FatigueMethod.PrestressingReinforcementDamageEquivalentStressRange_6_8_6_3:
                    return OM.Concrete.CheckResult.FatigueMethod.PrestressingReinforcementDamageEquivalentStressRange_6_8_6_3;
                case fSR.FatigueMethod.ShearFatigue_6_8_5_3:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_5_3;
                case fSR.FatigueMethod.ShearFatigue_6_8_4:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_4;
                case fSR.FatigueMethod.ShearFatigue_6_8_2:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_2;
                case fSR.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_25:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_25;
                case fSR.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_26:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_26;
                case fSR.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_27:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_27;
                case fSR.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_28:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_28;
                case fSR.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_29:
                    return OM.Concrete.CheckResult.FatigueMethod.ShearFatigue_6_8_7_101_relaxMu_eq_6_29;
            }

            return OM.Concrete.CheckResult.FatigueMethod.NotIdentified;
        }

        /// <summary>
        /// Maps the bridge type. A value not listed falls to the default branch and becomes
        /// PortalFrameBridge, not NotIdentified.
        /// </summary>
        private static OM.Concrete.CheckResult.TypeOfBridgeEc2 GetBridgeType(GALVENO.Services.MemberData.Concrete.Ec2.TypeOfBridgeEc2 bridge)
        {
            switch (bridge)
            {
                case GALVENO.Services.MemberData.Concrete.Ec2.TypeOfBridgeEc2.NotIdentified:
                    return OM.Concrete.CheckResult.TypeOfBridgeEc2.NotIdentified;
                case GALVENO.Services.MemberData.Concrete.Ec2.TypeOfBridgeEc2.BridgeWithTwoOrMoreBridgeBearings:
                    return OM.Concrete.CheckResult.TypeOfBridgeEc2.BridgeWithTwoOrMoreBridgeBearings;
                case GALVENO.Services.MemberData.Concrete.Ec2.TypeOfBridgeEc2.BridgeWithOneBridgeBearing:
                    return OM.Concrete.CheckResult.TypeOfBridgeEc2.BridgeWithOneBridgeBearing;
                case GALVENO.Services.MemberData.Concrete.Ec2.TypeOfBridgeEc2.PortalFrameBridge:
                    return OM.Concrete.CheckResult.TypeOfBridgeEc2.PortalFrameBridge;
                default:
                    return OM.Concrete.CheckResult.TypeOfBridgeEc2.PortalFrameBridge;
            }
        }

        /// <summary>
        /// Detailing keeps the three check values for longitudinal, shear and prestressing
        /// reinforcement and the section and material values. ConvertCheckDetailingOneCombi adds
        /// one entry per detailing rule that was checked.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDetailingOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteCheckDetailingEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteCheckDetailingEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertCheckDetailingOneCombi(result, concreteCheckResult);

            concreteCheckResult.CheckValueLongReinf = result.CheckValueLongReinf;
            concreteCheckResult.CheckValueShearReinf = result.CheckValueShearReinf;
            concreteCheckResult.CheckValuePrestress = result.CheckValuePrestress;
            concreteCheckResult.Bw = result.bw;
            concreteCheckResult.D = result.d;
            concreteCheckResult.Z = result.z;
            concreteCheckResult.Fyk = result.fyk;
            concreteCheckResult.Fyd = result.fyd;
            concreteCheckResult.Fck = result.fck;
            concreteCheckResult.Fctm = result.fctm;
            concreteCheckResult.Fcd = result.fcd;
            concreteCheckResult.Ac = result.ac;
            concreteCheckResult.Act = result.act;

            

            return concreteCheckResult;
        }

        /// <summary>
        /// Stiffness results get all of their specific data from ConvertSLSCheckStiffnessOneCombi.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStiffnessOneCombiEC2 result)
        {
            OM.Concrete.CheckResult.ConcreteSLSCheckResultStiffnessEc2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteSLSCheckResultStiffnessEc2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertSLSCheckStiffnessOneCombi(result, concreteCheckResult);

            return concreteCheckResult;
        }

        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSDeflectionEC2 result)
        {
            return null;
        }

        /// <summary>
        /// Handles the state-of-section result, which is not an Ec2 class. Its specific fields are
        /// filled by ConvertResStateOfCrossSectionOneCombi.
        /// </summary>
        private static OM.Concrete.CheckResult.ConcreteCheckResultBase GetCheckResult(GALVENO.Services.Concrete.ServicePoint.Results.ResStateOfCrossSectionOneCombi result)
        {
            OM.Concrete.CheckResult.ConcreteCheckStateOfCrossSectionEC2 concreteCheckResult =
                new OM.Concrete.CheckResult.ConcreteCheckStateOfCrossSectionEC2();
            if (result == null || concreteCheckResult == null)
            {
                return null;
            }
            ConvertResOneBaseData(result, concreteCheckResult);
            ConvertResStateOfCrossSectionOneCombi(result, concreteCheckResult);
            return concreteCheckResult;
        }

        /// <summary>
        /// Classifies a result list by its runtime class into the OM check type;
        /// GetAllSectionResult skips any list that gets null. The first matching `is` wins, so
        /// order matters if one listed class derives from another.
        /// </summary>
        private static OM.Concrete.CheckResult.CheckResultType? GetCheckResultType(GALVENO.Services.Concrete.ServicePoint.Results.IResListChecks result)
		{
            if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSResponseEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.UltimateResponse;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDiagramCapacityEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.UltimateCapacityDiagram;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSShearEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.UltimateShear;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSTorsionEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.UltimateTorsion;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSInteractionEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.UltimateInteraction;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStressLimitationEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.ServiceabilityStressLimitation;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSCrackWidthEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.ServiceabilityCrackWidth;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResFatigueEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.UltimateFatigue;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDetailingEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.UltimateDetailing;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStiffnessEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.ServiceabilityStiffness;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.ResStateOfCrossSection)
            {
                return OM.Concrete.CheckResult.CheckResultType.ServiceabilityStateOfCrossSection;
            }
			return null;
		}

        /// <summary>
        /// Single results are classified separately. Deflection gets null and is skipped, brittle
        /// failure gets ServiceabilityBrittleFailure, and anything else is skipped as well.
        /// </summary>
        private static OM.Concrete.CheckResult.CheckResultType? GetCheckResultType(GALVENO.Services.Concrete.ServicePoint.Results.IResOneCombiBase result)
        {
            if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.IResSLSDeflectionEC2)
            {
                return null;
            }
            else if (result is GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSBrittleFailureEC2)
            {
                return OM.Concrete.CheckResult.CheckResultType.ServiceabilityBrittleFailure;
            }
            else return null;
        }

        #endregion   
        #region Member data retrieval

        /// <summary>
        /// Copies the description and severity. Either argument being null makes it return without
        /// changes; GetNonConformityIssue relies on this when the issue is of another class.
        /// </summary>
        private static void ConvertNonConformityIssue(GALVENO.Services.NonConformity.NonConformityIssue nonConformityIssue, NonConformityIssue iomNonConformityIssue)
        {
            if (iomNonConformityIssue == null || nonConformityIssue == null)
                return;
            iomNonConformityIssue.Description = nonConformityIssue.Description;
            iomNonConformityIssue.Severity = ConvertNoncSeverity(nonConformityIssue.Severity);
        }
        #endregion
        #region Convert functions

        /// <summary>
        /// Fills the fields every OM check result shares: design forces, non-conformities, result,
        /// check value, limit, calculation type and combination type. The typed GetCheckResult
        /// overloads call it before their own copying.
        /// </summary>
        private static void ConvertResOneBaseData(GALVENO.Services.Concrete.ServicePoint.Results.ResOneCombiBase resOneCombiBase, OM.Concrete.CheckResult.ConcreteCheckResultBase concreteCheckResultBase)
        {
            // A new forces object is made each time so results never share one.
            // ConvertInternalForces only writes into it.
            concreteCheckResultBase.InternalForces = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(resOneCombiBase.Fd, concreteCheckResultBase.InternalForces);

            // Non-conformities are appended to the list already on the OM object, so that list
            // must exist and the source's non-conformity object must not be null.
            ConvertNonconformities(resOneCombiBase.NonConformityInSection, concreteCheckResultBase.NonConformities);

            // The outcome and the calculation and combination types go through mappings with their
            // own fallbacks, so unknown values never throw here.
            concreteCheckResultBase.Result = ConvertCheckResult(resOneCombiBase.Result);
            concreteCheckResultBase.CheckValue = resOneCombiBase.CheckValue;
            concreteCheckResultBase.LimitCheckValue = resOneCombiBase.LimitCheckValue;
            concreteCheckResultBase.Check = ConvertCheck(resOneCombiBase.Check);
            concreteCheckResultBase.CombiType = ConvertCombinationType(resOneCombiBase.CombiType);
        }

        /// <summary>
        /// Copies the state of the section: plane, per-point values, resisting forces, the planes
        /// for the uncracked, cracked and crack-resistance states, and the resulting state.
        /// </summary>
        private static void ConvertResStateOfCrossSectionOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.ResStateOfCrossSectionOneCombi resStateOfCrossSectionOneCombi, OM.Concrete.CheckResult.ConcreteCheckStateOfCrossSection concreteCheckStateOfCrossSection)
        {
            concreteCheckStateOfCrossSection.PlaneDeformation = ConvertPlaneDeformation(resStateOfCrossSectionOneCombi.Plane);
            if (resStateOfCrossSectionOneCombi.Extremes != null)
            {
                ConvertCheckConcreteDetailed(resStateOfCrossSectionOneCombi.Extremes.SelectedEps<CI.Concrete.Results.IResultPolygonComponent>().ToList<GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint>(), concreteCheckStateOfCrossSection.Concrete);
            }
            if (resStateOfCrossSectionOneCombi.ComponentResults != null)
            {
                ConvertCheckReinforcementDetailed(resStateOfCrossSectionOneCombi.ComponentResults.OfType<CI.Concrete.Results.IResultReinforcementComponent>().Where(bb => !double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckStateOfCrossSection.Reinforcements);
                ConvertCheckTendonDetailed(resStateOfCrossSectionOneCombi.ComponentResults.OfType<CI.Concrete.Results.IResultTendonComponent>().Where(bb => !double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckStateOfCrossSection.Tendons);
            }
            // Fr is always created, even when the source has no resisting forces, in which case it
            // keeps its constructed values.
            concreteCheckStateOfCrossSection.Fr = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(resStateOfCrossSectionOneCombi.Fr, concreteCheckStateOfCrossSection.Fr);
            concreteCheckStateOfCrossSection.PlaneUncracked = ConvertPlaneDeformation(resStateOfCrossSectionOneCombi.Plane_uncracked);
            concreteCheckStateOfCrossSection.PlaneCracked = ConvertPlaneDeformation(resStateOfCrossSectionOneCombi.Plane_cracked);
            concreteCheckStateOfCrossSection.PlaneCrackResistance = ConvertPlaneDeformation(resStateOfCrossSectionOneCombi.Plane_crackResistance);
            concreteCheckStateOfCrossSection.StateOfSection = ConvertStateOfCrossSection(resStateOfCrossSectionOneCombi.StateOfSection);
            // Depth and X are copied only when Extremes exist. Otherwise both are set to NaN, so
            // they are not mistaken for real values.
            if (resStateOfCrossSectionOneCombi.Extremes != null)
            {
                concreteCheckStateOfCrossSection.Depth = resStateOfCrossSectionOneCombi.Depth;
                concreteCheckStateOfCrossSection.X = resStateOfCrossSectionOneCombi.X;
            }
            else
            {
                concreteCheckStateOfCrossSection.Depth = double.NaN;
                concreteCheckStateOfCrossSection.X = double.NaN;
            }
        }

        /// <summary>
        /// Maps the section state. Unknown values are reported as ErrorNorm.
        /// </summary>
        private static OM.Concrete.CheckResult.StateOfCrackCrossSection ConvertStateOfCrossSection(GALVENO.Services.Concrete.StateOfCrackCrossSection StateOfCrossSection)
        {
            switch (StateOfCrossSection)
            {
                case GALVENO.Services.Concrete.StateOfCrackCrossSection.Uncracked:
                    return OM.Concrete.CheckResult.StateOfCrackCrossSection.Uncracked;
                case GALVENO.Services.Concrete.StateOfCrackCrossSection.Cracked:
                    return OM.Concrete.CheckResult.StateOfCrackCrossSection.Cracked;
                case GALVENO.Services.Concrete.StateOfCrackCrossSection.Failure:
                    return OM.Concrete.CheckResult.StateOfCrackCrossSection.Failure;
                case GALVENO.Services.Concrete.StateOfCrackCrossSection.ErrorNorm:
                    return OM.Concrete.CheckResult.StateOfCrackCrossSection.ErrorNorm;
                case GALVENO.Services.Concrete.StateOfCrackCrossSection.Equilibrium:
                    return OM.Concrete.CheckResult.StateOfCrackCrossSection.Equilibrium;
                default:
                    return OM.Concrete.CheckResult.StateOfCrackCrossSection.ErrorNorm;
            }
        }

        /// <summary>
        /// Maps the load combination type case by case. A value not listed ends as
        /// CharacteristicCombination_Eurocode.
        /// </summary>
        private static OM.Concrete.CheckResult.CombinationType ConvertCombinationType(CombinationType combiType)
        {
            switch (combiType)
            {
                case CombinationType.CharacteristicCombination_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.CharacteristicCombination_Eurocode;
                case CombinationType.DesignCombinationXF_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.DesignCombinationXF_Eurocode;
                case CombinationType.DesignCombined_ConcreteFractile_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.DesignCombined_ConcreteFractile_Eurocode;
                case CombinationType.DesignCombination_ConcreteFractile_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.DesignCombination_ConcreteFractile_Eurocode;
                case CombinationType.DesignCombined_YieldBoundary_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.DesignCombined_YieldBoundary_Eurocode;
                case CombinationType.DesignCombination_YieldBoundary_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.DesignCombination_YieldBoundary_Eurocode;
                case CombinationType.QuasiPermanentCombination_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.QuasiPermanentCombination_Eurocode;
                case CombinationType.RareCombination_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.RareCombination_Eurocode;
                case CombinationType.FrequentCombination_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.FrequentCombination_Eurocode;
                case CombinationType.AccidentalCombination_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.AccidentalCombination_Eurocode;
                case CombinationType.ActionsAtSLS_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.ActionsAtSLS_Eurocode;
                case CombinationType.ActionsAtULS_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.ActionsAtULS_Eurocode;
                case CombinationType.General_SLS_CZ:
                    return OM.Concrete.CheckResult.CombinationType.General_SLS_CZ;
                case CombinationType.General_ULS_Eurocode:
                    return OM.Concrete.CheckResult.CombinationType.General_ULS_Eurocode;
                case CombinationType.SeismicCombination_Limit_SLS_CZ:
                    return OM.Concrete.CheckResult.CombinationType.SeismicCombination_Limit_SLS_CZ;
                case CombinationType.Frequent_SLS_CZ:
                    return OM.Concrete.CheckResult.CombinationType.Frequent_SLS_CZ;
                case CombinationType.ULS_Dilatation_CZ:
                    return OM.Concrete.CheckResult.CombinationType.ULS_Dilatation_CZ;
                case CombinationType.ULS_Fundamental_CZ:
                    return OM.Concrete.CheckResult.CombinationType.ULS_Fundamental_CZ;
                case CombinationType.ULS_Seismic_10_CZ:
                    return OM.Concrete.CheckResult.CombinationType.ULS_Seismic_10_CZ;
                case CombinationType.ULS_Seismic_11_CZ:
                    return OM.Concrete.CheckResult.CombinationType.ULS_Seismic_11_CZ;
                case CombinationType.ULS_Special_CZ:
                    return OM.Concrete.CheckResult.CombinationType.ULS_Special_CZ;
                case CombinationType.ULS_Transient_CZ:
                    return OM.Concrete.CheckResult.CombinationType.ULS_Transient_CZ;
            }
            return OM.Concrete.CheckResult.CombinationType.CharacteristicCombination_Eurocode;
        }

		/// <summary>
		/// Copies the values every check point has: total, added, initial and limit strain and
		/// stress, its index and 2D position, and its result and check values. It is used for
		/// fatigue points and for the detailed concrete, reinforcement and tendon lists. Both
		/// arguments must be non-null.
		/// </summary>
		private static void ConvertCheckResultPoint(GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint resPoint, OM.Concrete.CheckResult.CheckResultPoint point)
		{
			
			point.Strain = resPoint.Strain;
			point.Stress = resPoint.Stress;
			point.AddStrain = resPoint.AddStrain;
			point.AddStress = resPoint.AddStress;
			point.IniStrain = resPoint.IniStrain;
			point.IniStress = resPoint.IniStress;
			point.LimStrain = resPoint.LimStrain;
			point.LimStress = resPoint.LimStress;

			point.PointIndex = resPoint.PointIndex;
			// The position is rebuilt as a WPF Point from its X and Y.
			point.Point2D = new System.Windows.Point(resPoint.Point2D.X,resPoint.Point2D.Y);
			point.Result = ConvertCheckResult(resPoint.Result);
			point.CheckValue = resPoint.CheckValue;
			point.LimitCheckValue = resPoint.LimitCheckValue;
        }

		/// <summary>
		/// Appends one OM concrete point per source point, in source order, to the given list. A
		/// null target list makes it return without reading the source. The source must be
		/// non-null, which the callers ensure by building it with ToList.
		/// </summary>
		private static void ConvertCheckConcreteDetailed(IList<GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint> resConcrete, List<OM.Concrete.CheckResult.CheckResultPointConcrete> concreteList)
		{
			if (concreteList == null)
				return;
			foreach (GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint iResultCheckPoint in resConcrete)
			{
				OM.Concrete.CheckResult.CheckResultPointConcrete concreteCheckResult = new OM.Concrete.CheckResult.CheckResultPointConcrete();
				ConvertCheckResultPoint(iResultCheckPoint, concreteCheckResult);
				concreteCheckResult.Epsc = iResultCheckPoint.Epsc;
				concreteCheckResult.Epsci = iResultCheckPoint.Epsci;
				concreteCheckResult.IncrementStrain = iResultCheckPoint.IncrementStrain;
				concreteCheckResult.IncrementStress = iResultCheckPoint.IncrementStress;

				concreteList.Add(concreteCheckResult);
			}
		}

		/// <summary>
		/// Same as the concrete version, for reinforcement. Point values come from the component's
		/// Bar, and the cover from the component itself.
		/// </summary>
		private static void ConvertCheckReinforcementDetailed(IList<CI.Concrete.Results.IResultReinforcementComponent> resReinforcement, List<OM.Concrete.CheckResult.CheckResultPointReinforcement> reinforcementList)
		{
			if (reinforcementList == null)
				return;
			foreach (CI.Concrete.Results.IResultReinforcementComponent result in resReinforcement)
			{
				OM.Concrete.CheckResult.CheckResultPointReinforcement reinforcementCheckResult = new OM.Concrete.CheckResult.CheckResultPointReinforcement();
				ConvertCheckResultPoint(result.Bar, reinforcementCheckResult);
				reinforcementCheckResult.IniStressConcrete = result.Bar.IniStressConcrete;
				reinforcementCheckResult.DeltaSigma = result.Bar.DeltaSigma;
				reinforcementCheckResult.DeltaStrain = result.Bar.DeltaStrain;
				reinforcementCheckResult.IncrementStrain = result.Bar.IncrementStrain;
				reinforcementCheckResult.IncrementStress = result.Bar.IncrementStress;

				reinforcementCheckResult.Cover = result.Cover;


				reinforcementList.Add(reinforcementCheckResult);
			}
		}

		/// <summary>
		/// Tendons add the decompression distance and its limit, both NaN when absent, and three
		/// concrete strains on top of the shared point data.
		/// </summary>
		private static void ConvertCheckTendonDetailed(IList<CI.Concrete.Results.IResultTendonComponent> resTendon, List<OM.Concrete.CheckResult.CheckResultPointTendon> tendonList)
		{
			if (tendonList == null)
				return;
			foreach (CI.Concrete.Results.IResultTendonComponent result in resTendon)
			{
				OM.Concrete.CheckResult.CheckResultPointTendon tendonCheckResult = new OM.Concrete.CheckResult.CheckResultPointTendon();
				ConvertCheckResultPoint(result.Bar, tendonCheckResult);
				tendonCheckResult.IniStressConcrete = result.Bar.IniStressConcrete;
				tendonCheckResult.DistDecomp = result.Bar.DistDecomp.HasValue?result.Bar.DistDecomp.Value:Double.NaN;
				tendonCheckResult.LimDistDecomp = result.Bar.LimDistDecomp.HasValue ? result.Bar.LimDistDecomp.Value : Double.NaN;
				tendonCheckResult.DeltaSigma = result.Bar.DeltaSigma;
				tendonCheckResult.DeltaStrain = result.Bar.DeltaStrain;
				tendonCheckResult.IncrementStrain = result.Bar.IncrementStrain;
				tendonCheckResult.IncrementStress = result.Bar.IncrementStress;

				tendonCheckResult.Cover = result.Cover;
				tendonCheckResult.EpscIni = result.Bar.Epsci;
				tendonCheckResult.EpscAdd = result.Bar.Epsc;
				// EpscTot is the sum of the initial and additional concrete strains. Example:
				// Epsci 0.0002 and Epsc -0.0005 give -0.0003.
				tendonCheckResult.EpscTot = result.Bar.Epsci + result.Bar.Epsc;

				tendonList.Add(tendonCheckResult);
			}
		}

		/// <summary>
		/// Fills the response-specific part: plane, per-point values, the depths and areas, and the
		/// six force sets Fcc through Ftt. Each force set is copied into a new OM object.
		/// </summary>
		private static void ConvertULSCheckResponseOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.ResULSCheckResponseOneCombi resULSCheckResponse, OM.Concrete.CheckResult.ConcreteULSCheckResultResponse concreteCheckResponse)
		{
			concreteCheckResponse.PlaneDeformation = ConvertPlaneDeformation(resULSCheckResponse.Plane);
		    if (resULSCheckResponse.Extremes != null)
		    {
                ConvertCheckConcreteDetailed(resULSCheckResponse.Extremes.SelectedEps<CI.Concrete.Results.IResultPolygonComponent>().ToList<GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint>(), concreteCheckResponse.Concrete);
			}
		    if (resULSCheckResponse.ComponentResults != null)
		    {
                ConvertCheckReinforcementDetailed(resULSCheckResponse.ComponentResults.OfType<CI.Concrete.Results.IResultReinforcementComponent>().Where(bb => !double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckResponse.Reinforcements);
				ConvertCheckTendonDetailed(resULSCheckResponse.ComponentResults.OfType<CI.Concrete.Results.IResultTendonComponent>().Where(bb => !double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckResponse.Tendons);	
			}

            if (CI.Extension.IsEqual(resULSCheckResponse.Xu, resULSCheckResponse.Xuini))
				concreteCheckResponse.Xu = resULSCheckResponse.Xu;
			else
				concreteCheckResponse.Xu = resULSCheckResponse.Xuini;

			concreteCheckResponse.D = resULSCheckResponse.D;
			concreteCheckResponse.Z = resULSCheckResponse.Z;
			concreteCheckResponse.Acc = resULSCheckResponse.Acc;
			concreteCheckResponse.Act = resULSCheckResponse.Act;
			concreteCheckResponse.Arc = resULSCheckResponse.Arc;
			concreteCheckResponse.Art = resULSCheckResponse.Art;
			concreteCheckResponse.Atc = resULSCheckResponse.Atc;
			concreteCheckResponse.Att = resULSCheckResponse.Att;

			concreteCheckResponse.Fcc = new OM.Result.ResultOfInternalForces();
			ConvertInternalForces(resULSCheckResponse.Fcc, concreteCheckResponse.Fcc);
			concreteCheckResponse.Fct = new OM.Result.ResultOfInternalForces(); 
			ConvertInternalForces(resULSCheckResponse.Fct, concreteCheckResponse.Fct);
			concreteCheckResponse.Frc = new OM.Result.ResultOfInternalForces(); 
			ConvertInternalForces(resULSCheckResponse.Frc, concreteCheckResponse.Frc);
			concreteCheckResponse.Frt = new OM.Result.ResultOfInternalForces(); 
			ConvertInternalForces(resULSCheckResponse.Frt, concreteCheckResponse.Frt);
			concreteCheckResponse.Ftc = new OM.Result.ResultOfInternalForces(); 
			ConvertInternalForces(resULSCheckResponse.Ftc, concreteCheckResponse.Ftc);
			concreteCheckResponse.Ftt = new OM.Result.ResultOfInternalForces(); 
			ConvertInternalForces(resULSCheckResponse.Ftt, concreteCheckResponse.Ftt);
		}

		/// <summary>
		/// Copies the three capacity force sets and maps the check method. The switch tests whole
		/// values, so a CheckMethod holding several flags combined matches no case and leaves the
		/// output's method as constructed.
		/// </summary>
		private static void ConvertULSCheckDiagramCapacityOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.ResultDiagramCapacityOneCombi resULSCheckDiagramCapacity, OM.Concrete.CheckResult.ConcreteULSCheckResultDiagramCapacity concreteCheckDiagramCapacity)
		{
			concreteCheckDiagramCapacity.Fu = new OM.Result.ResultOfInternalForces();
			ConvertInternalForces(resULSCheckDiagramCapacity.Fu, concreteCheckDiagramCapacity.Fu);
			concreteCheckDiagramCapacity.Fu1 = new OM.Result.ResultOfInternalForces();
			ConvertInternalForces(resULSCheckDiagramCapacity.Fu1, concreteCheckDiagramCapacity.Fu1);
			concreteCheckDiagramCapacity.Fu2 = new OM.Result.ResultOfInternalForces();
			ConvertInternalForces(resULSCheckDiagramCapacity.Fu2, concreteCheckDiagramCapacity.Fu2);
			switch (resULSCheckDiagramCapacity.CheckMethod)
			{
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.Idea:
					concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.Idea;
					break;
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.Norm:                                                            // nová norma je čistý TTA, tady nechceme měnit
                    concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.Norm;
					break;
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.Storm:
                    concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.Storm;
					break;
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.Fuji:
					concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.Fuji;
                    break;
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.NonCirc:
                    concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.NonCirc;
                    break;
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.NonCirc2:
                    concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.NonCirc2;
                    break;
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.Daj:
                    concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.Daj;
                    break;
                case GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.Ijs:
                    concreteCheckDiagramCapacity.CheckMethod = OM.Concrete.CheckResult.IntDiagCheckMethod.Ijs;
                    break;
			}
		}

        private static void ConvertULSCheckShearOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSShearOneCombiEC2 resULSCheckShear, OM.Concrete.CheckResult.ConcreteULSCheckResultShear concreteCheckShear)
		{

		}

        private static void ConvertULSCheckTorsionOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSTorsionOneCombiEC2 resULSCheckTorsion, OM.Concrete.CheckResult.ConcreteULSCheckResultTorsion concreteCheckTorsion)
		{

		}

        private static void ConvertULSCheckInteractionOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSInteractionOneCombiEC2 resULSCheckInteraction, OM.Concrete.CheckResult.ConcreteULSCheckResultInteraction concreteCheckInteraction)
		{

		}

		private static void ConvertSLSCheckStressLimitationOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStressLimitationOneCombiEC2 resSLSCheckStressLimitation, OM.Concrete.CheckResult.ConcreteSLSCheckResultStressLimitation concreteCheckStressLimitation)
		{

		}

		/// <summary>
		/// Crack width shares the plane and detailed-point copying with the response and stress
		/// limitation conversions. The caller sets the crack-specific values.
		/// </summary>
		private static void ConvertSLSCheckCrackWidthOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSCrackWidthOneCombiEC2 resSLSCheckCrackWidth, OM.Concrete.CheckResult.ConcreteSLSCheckResultCrackWidth concreteCheckCrackWidth)
		{
			concreteCheckCrackWidth.PlaneDeformation = ConvertPlaneDeformation(resSLSCheckCrackWidth.Plane);
		    if (resSLSCheckCrackWidth.Extremes != null)
		    {
                ConvertCheckConcreteDetailed(resSLSCheckCrackWidth.Extremes.SelectedEps<CI.Concrete.Results.IResultPolygonComponent>().ToList<GALVENO.Services.Concrete.ServicePoint.Results.IResultCheckPoint>(), concreteCheckCrackWidth.Concrete);
			}
		    if (resSLSCheckCrackWidth.ComponentResults != null)
		    {
                ConvertCheckReinforcementDetailed(resSLSCheckCrackWidth.ComponentResults.OfType<CI.Concrete.Results.IResultReinforcementComponent>().Where(bb => !double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckCrackWidth.Reinforcements);
				ConvertCheckTendonDetailed(resSLSCheckCrackWidth.ComponentResults.OfType<CI.Concrete.Results.IResultTendonComponent>().Where(bb => !double.IsNaN(bb.Bar.CheckValue)).ToList(), concreteCheckCrackWidth.Tendons);	
			}
        }

        /// <summary>
        /// Copies the prestress reduction data: original and reduced area and forces, the factor,
        /// the forces with reduced prestress, the cracking forces, the reinforcement areas and the
        /// calculation outcome. Each force set gets a new OM object before its values are copied.
        /// </summary>
        private static void ConvertSLSCheckBrittleFailureOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSBrittleFailureEC2 resSLSCheckBrittleFailure, OM.Concrete.CheckResult.ConcreteSLSCheckResultBrittleFailure concreteCheckBrittleFailure)
        {
            concreteCheckBrittleFailure.OriginalPrestressArea = resSLSCheckBrittleFailure.OriginalPrestressArea;
            concreteCheckBrittleFailure.OriginalPrestressForce = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(resSLSCheckBrittleFailure.OriginalPrestressForce, concreteCheckBrittleFailure.OriginalPrestressForce);
            concreteCheckBrittleFailure.PrestressReductionFactor = resSLSCheckBrittleFailure.PrestressReductionFactor;
            concreteCheckBrittleFailure.ReducedPrestressArea = resSLSCheckBrittleFailure.ReducedPrestressArea;
            concreteCheckBrittleFailure.ReducedPrestressForce = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(resSLSCheckBrittleFailure.ReducedPrestressForce, concreteCheckBrittleFailure.ReducedPrestressForce);
            concreteCheckBrittleFailure.Fctm = resSLSCheckBrittleFailure.Fctm;
            concreteCheckBrittleFailure.SigmaCt = resSLSCheckBrittleFailure.SigmaCt;
            concreteCheckBrittleFailure.ForcesWithReducedPrestress = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(resSLSCheckBrittleFailure.ForcesWithReducedPrestress, concreteCheckBrittleFailure.ForcesWithReducedPrestress);
            concreteCheckBrittleFailure.UltimiteForcesWithReducedPrestress = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(resSLSCheckBrittleFailure.UltimiteForcesWithReducedPrestress, concreteCheckBrittleFailure.UltimiteForcesWithReducedPrestress);
            concreteCheckBrittleFailure.CrackingForces = new OM.Result.ResultOfInternalForces();
            ConvertInternalForces(resSLSCheckBrittleFailure.CrackingForces, concreteCheckBrittleFailure.CrackingForces);
            concreteCheckBrittleFailure.Z = resSLSCheckBrittleFailure.Z;
            concreteCheckBrittleFailure.Asmin = resSLSCheckBrittleFailure.Asmin;
            concreteCheckBrittleFailure.Asinp = resSLSCheckBrittleFailure.Asinp;
            concreteCheckBrittleFailure.Asreq = resSLSCheckBrittleFailure.Asreq;
            concreteCheckBrittleFailure.Fyk = resSLSCheckBrittleFailure.Fyk;
            concreteCheckBrittleFailure.CalculationResult = GetReducedPrestress(resSLSCheckBrittleFailure.CalculationResult);
        }
        /// <summary>
        /// Maps the reduced prestress outcome. Unlisted values become None.
        /// </summary>
        private static OM.Concrete.CheckResult.ResultReducedPrestress GetReducedPrestress(GALVENO.Services.Concrete.ServicePoint.Results.ResultReducedPrestress reduced)
        {
            switch (reduced)
            {
                case GALVENO.Services.Concrete.ServicePoint.Results.ResultReducedPrestress.None:
                    return OM.Concrete.CheckResult.ResultReducedPrestress.None;
                case GALVENO.Services.Concrete.ServicePoint.Results.ResultReducedPrestress.ReduceForcesWithPrestress:
                    return OM.Concrete.CheckResult.ResultReducedPrestress.ReduceForcesWithPrestress;
                case GALVENO.Services.Concrete.ServicePoint.Results.ResultReducedPrestress.MinAreaConditionRequired:
                    return OM.Concrete.CheckResult.ResultReducedPrestress.MinAreaConditionRequired;
                default:
                    return OM.Concrete.CheckResult.ResultReducedPrestress.None;

            }
        }

        private static void ConvertULSCheckFatigueOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResFatigueOneCombiEC2 resULSCheckFatigue, OM.Concrete.CheckResult.ConcreteULSCheckResultFatigue concreteCheckFatigue)
        {

        }

        /// <summary>
        /// Adds one CheckDetailingValue for each detailing rule whose flag is set in type, in the
        /// fixed order below. Each test masks type with the flag and compares the result with the
        /// flag, so it holds only when all the flag's bits are set. Example: MinLongReinfPercentage
        /// together with MaxShearReinfDistance gives two entries, percentage first. Entries are
        /// appended to the existing Values list.
        /// </summary>
        private static void ConvertCheckDetailingOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResULSDetailingOneCombiEC2 resCheckDetailing, OM.Concrete.CheckResult.ConcreteCheckDetailing concreteCheckDetailing)
        {
            if (resCheckDetailing == null || concreteCheckDetailing == null)
                return;
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfPercentage) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfPercentage)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();

                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinLongReinfPercentage;
                detValue.Value = resCheckDetailing.MinLongReinfPercentage;
                detValue.LimitValue = resCheckDetailing.MinLongReinfPercentageCheck;
                detValue.Ratio = resCheckDetailing.CalcMinLongReinfPercentageCheckValue;
                // Check comes from calling the source's method, while Ratio is read from a
                // property. The same pairing repeats for every rule below.
                detValue.Check = resCheckDetailing.CheckMinLongReinfPercentageCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxLongReinfPercentage) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxLongReinfPercentage)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MaxLongReinfPercentage;
                detValue.Value = resCheckDetailing.MaxLongReinfPercentage;
                detValue.LimitValue = resCheckDetailing.MaxLongReinfPercentageCheck;
                detValue.Ratio = resCheckDetailing.CalcMaxLongReinfPercentageCheckValue;
                detValue.Check = resCheckDetailing.CheckMaxLongReinfPercentageCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfDistance) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfDistance)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinLongReinfDistance;
                detValue.Value = resCheckDetailing.MinLongReinfDistance;
                detValue.LimitValue = resCheckDetailing.MinLongReinfDistanceCheck;
                detValue.Ratio = resCheckDetailing.CalcMinLongReinfDistanceCheckValue;
                detValue.Check = resCheckDetailing.CheckMinLongReinfDistanceCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxLongReinfDistance) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxLongReinfDistance)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MaxLongReinfDistance;
                detValue.Value = resCheckDetailing.MaxLongReinfDistance;
                detValue.LimitValue = resCheckDetailing.MaxLongReinfDistanceCheck;
                detValue.Ratio = resCheckDetailing.CalcMaxLongReinfDistanceCheckValue;
                detValue.Check = resCheckDetailing.CheckMaxLongReinfDistanceCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfDiameter) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfDiameter)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinLongReinfDiameter;
                detValue.Value = resCheckDetailing.MinLongReinfDiameter;
                detValue.LimitValue = resCheckDetailing.MinLongReinfDiameterCheck;
                detValue.Ratio = resCheckDetailing.CalcMinLongReinfDiameterCheckValue;
                detValue.Check = resCheckDetailing.CheckMinLongReinfDiameterCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfNumber) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinLongReinfNumber)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinLongReinfNumber;
                detValue.Value = resCheckDetailing.MinLongReinfNumber;
                detValue.LimitValue = resCheckDetailing.MinLongReinfNumberCheck;
                detValue.Ratio = resCheckDetailing.CalcMinLongReinfNumberCheckValue;
                detValue.Check = resCheckDetailing.CheckMinLongReinfNumberCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinShearReinfPercentage) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinShearReinfPercentage)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinShearReinfPercentage;
                detValue.Value = resCheckDetailing.MinShearReinfPercentage;
                detValue.LimitValue = resCheckDetailing.MinShearReinfPercentageCheck;
                detValue.Ratio = resCheckDetailing.CalcMinShearReinfPercentageCheckValue;
                detValue.Check = resCheckDetailing.CheckMinShearReinfPercentageCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxShearReinfPercentage) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxShearReinfPercentage)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MaxShearReinfPercentage;
                detValue.Value = resCheckDetailing.MaxShearReinfPercentage;
                detValue.LimitValue = resCheckDetailing.MaxShearReinfPercentageCheck;
                detValue.Ratio = resCheckDetailing.CalcMaxShearReinfPercentageCheckValue;
                detValue.Check = resCheckDetailing.CheckMaxShearReinfPercentageCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxShearReinfDistance) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxShearReinfDistance)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MaxShearReinfDistance;
                detValue.Value = resCheckDetailing.MaxShearReinfDistance;
                detValue.LimitValue = resCheckDetailing.MaxShearReinfDistanceCheck;
                detValue.Ratio = resCheckDetailing.CalcMaxShearReinfDistanceCheckValue;
                detValue.Check = resCheckDetailing.CheckMaxShearReinfDistanceCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxShearReinfTransDistance) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxShearReinfTransDistance)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MaxShearReinfTransDistance;
                detValue.Value = resCheckDetailing.MaxShearReinfTransDistance;
                detValue.LimitValue = resCheckDetailing.MaxShearReinfTransDistanceCheck;
                detValue.Ratio = resCheckDetailing.CalcMaxShearReinfTransDistanceCheckValue;
                detValue.Check = resCheckDetailing.CheckMaxShearReinfTransDistanceCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinShearReinfDiameter) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinShearReinfDiameter)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinShearReinfDiameter;
                detValue.Value = resCheckDetailing.MinShearReinfDiameter;
                detValue.LimitValue = resCheckDetailing.MinShearReinfDiameterCheck;
                detValue.Ratio = resCheckDetailing.CalcMinShearReinfDiameterCheckValue;
                detValue.Check = resCheckDetailing.CheckMinShearReinfDiameterCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinShearReinfMandrelDiameter) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinShearReinfMandrelDiameter)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinShearReinfMandrelDiameter;
                detValue.Value = resCheckDetailing.MinShearReinfMandrelDiameter;
                detValue.LimitValue = resCheckDetailing.MinShearReinfMandrelDiameterCheck;
                detValue.Ratio = resCheckDetailing.CalcMinShearReinfMandrelDiameterCheckValue;
                detValue.Check = resCheckDetailing.CheckMinShearReinfMandrelDiameterCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinTendonDistance) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinTendonDistance)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinTendonDistance;
                detValue.Value = resCheckDetailing.MinTendonDistance;
                detValue.LimitValue = resCheckDetailing.MinTendonDistanceCheck;
                detValue.Ratio = resCheckDetailing.CalcMinTendonDistanceCheckValue;
                detValue.Check = resCheckDetailing.CheckMinTendonDistanceCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinDuctDistance) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MinDuctDistance)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MinDuctDistance;
                detValue.Value = resCheckDetailing.MinDuctDistance;
                detValue.LimitValue = resCheckDetailing.MinDuctDistanceCheck;
                detValue.Ratio = resCheckDetailing.CalcMinDuctDistanceCheckValue;
                detValue.Check = resCheckDetailing.CheckMinDuctDistanceCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
            if ((resCheckDetailing.type & GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxBentUpReinfDist) == GALVENO.Services.Concrete.ServicePoint.CheckDetailingType.MaxBentUpReinfDist)
            {
                OM.Concrete.CheckResult.CheckDetailingValue detValue = new OM.Concrete.CheckResult.CheckDetailingValue();
                
                detValue.DetailingType = OM.Concrete.CheckResult.DetailingType.MaxBentUpReinfDist;
                detValue.Value = resCheckDetailing.MaxBentUpReinfDist;
                detValue.LimitValue = resCheckDetailing.MaxBentUpReinfDistCheck;
                detValue.Ratio = resCheckDetailing.CalcMaxBentUpReinfDistCheckValue;
                detValue.Check = resCheckDetailing.CheckMaxBentUpReinfDistCheckValue();

                concreteCheckDetailing.Values.Add(detValue);
            }
		}

		/// <summary>
		/// Optional stiffness sets, section properties and resisting forces are converted only when
		/// present, each into a new OM object; missing ones leave the output property unset.
		/// Shrinkage states and planes go through helpers that return null for missing input.
		/// </summary>
		private static void ConvertSLSCheckStiffnessOneCombi(GALVENO.Services.Concrete.ServicePoint.Results.Ec2.ResSLSStiffnessOneCombiEC2 resSLSCheckStiffness, OM.Concrete.CheckResult.ConcreteSLSCheckResultStiffness concreteCheckStiffness)
		{
			if (resSLSCheckStiffness == null || concreteCheckStiffness == null)
				return;
				
			if (resSLSCheckStiffness.LinearStiff != null)
			{
				concreteCheckStiffness.LinearStiffness = new OM.Concrete.CheckResult.SectionStiffnesses();
				ConvertSectionStiffnesses(resSLSCheckStiffness.LinearStiff, concreteCheckStiffness.LinearStiffness);
			}
            if (resSLSCheckStiffness.Stiff != null)
            {
                concreteCheckStiffness.Stiffness = new OM.Concrete.CheckResult.SectionStiffnesses();
                ConvertSectionStiffnesses(resSLSCheckStiffness.Stiff, concreteCheckStiffness.Stiffness);
            }
            if (resSLSCheckStiffness.Stiff_I != null)
            {
                concreteCheckStiffness.StiffnessI = new OM.Concrete.CheckResult.SectionStiffnesses();
                ConvertSectionStiffnesses(resSLSCheckStiffness.Stiff_I, concreteCheckStiffness.StiffnessI);
            }
            if (resSLSCheckStiffness.Stiff_II != null)
            {
                concreteCheckStiffness.StiffnessII = new OM.Concrete.CheckResult.SectionStiffnesses();
                ConvertSectionStiffnesses(resSLSCheckStiffness.Stiff_II, concreteCheckStiffness.StiffnessII);
            }
            if (resSLSCheckStiffness.Chars_I != null)
            {
                concreteCheckStiffness.CharacteristicsI = new OM.Geometry2D.SectionCharacteristics();
                ConvertSectionCharacteristics(resSLSCheckStiffness.Chars_I, concreteCheckStiffness.CharacteristicsI);
            }
            if (resSLSCheckStiffness.Chars_II != null)
            {
                concreteCheckStiffness.CharacteristicsII = new OM.Geometry2D.SectionCharacteristics();
                ConvertSectionCharacteristics(resSLSCheckStiffness.Chars_II, concreteCheckStiffness.CharacteristicsII);
            }
			if (resSLSCheckStiffness.Fr != null)
			{
				concreteCheckStiffness.Fr = new OM.Result.ResultOfInternalForces();
				ConvertInternalForces(resSLSCheckStiffness.Fr, concreteCheckStiffness.Fr);
			}
			concreteCheckStiffness.Shrinkage = ConvertShrinkageState(resSLSCheckStiffness.Shrinkage);
			concreteCheckStiffness.ShrinkageI = ConvertShrinkageState(resSLSCheckStiffness.Shrinkage_I);
			concreteCheckStiffness.ShrinkageII = ConvertShrinkageState(resSLSCheckStiffness.Shrinkage_II);
			concreteCheckStiffness.As = resSLSCheckStiffness.As;
			concreteCheckStiffness.Asc = resSLSCheckStiffness.Asc;
			concreteCheckStiffness.Ast = resSLSCheckStiffness.Ast;
			concreteCheckStiffness.SigmaSs = resSLSCheckStiffness.Sigma_ss;
			concreteCheckStiffness.SigmaSr = resSLSCheckStiffness.Sigma_sr;
			concreteCheckStiffness.Zeta = resSLSCheckStiffness.Zeta;
			concreteCheckStiffness.Beta = resSLSCheckStiffness.Beta;
            concreteCheckStiffness.Plane = ConvertPlaneDeformation(resSLSCheckStiffness.Plane);
			concreteCheckStiffness.PlaneI = ConvertPlaneDeformation(resSLSCheckStiffness.Plane_I);
			concreteCheckStiffness.PlaneII = ConvertPlaneDeformation(resSLSCheckStiffness.Plane_II);
		}

		/// <summary>
		/// Returns null when there is no creep data. Otherwise it copies the shared interval values
		/// and the coefficient.
		/// </summary>
		private static OM.Concrete.CheckResult.ConcreteResultCreep ConvertResultCreep(GALVENO.Services.Concrete.ServicePoint.Results.IResCreep creep)
		{
			if (creep == null)
				return null;
			OM.Concrete.CheckResult.ConcreteResultCreep resCreep = new OM.Concrete.CheckResult.ConcreteResultCreep();
			ConvertCreepShrinkageBase(creep, resCreep);
			resCreep.CreepCoefficient = creep.CreepCoefficient;
			return resCreep;
		}

		private static OM.Concrete.CheckResult.ConcreteResultShrinkage ConvertResultShrinkage(GALVENO.Services.Concrete.ServicePoint.Results.IResShrinkage shrinkage)
		{
			if (shrinkage == null)
				return null;
			OM.Concrete.CheckResult.ConcreteResultShrinkage resShrinkage = new OM.Concrete.CheckResult.ConcreteResultShrinkage();
			ConvertCreepShrinkageBase(shrinkage, resShrinkage);
			resShrinkage.ShrinkageCoefficient = shrinkage.ShrinkageCoefficient;
			return resShrinkage;
		}
		/// <summary>
		/// Copies the time, humidity and area values that creep and shrinkage results share. Both
		/// arguments must be non-null.
		/// </summary>
		private static void ConvertCreepShrinkageBase(GALVENO.Services.Concrete.ServicePoint.Calculations.IResCreepAndShrinkageOneTimeInterval creepShrinkage, OM.Concrete.CheckResult.ConcreteResultCreepAndShrinkageOneTimeInterval iomCreepShrinkage)
		{
			iomCreepShrinkage.Automatic = creepShrinkage.Automatic;
			iomCreepShrinkage.T = creepShrinkage.T;
			iomCreepShrinkage.T0 = creepShrinkage.T0;
			iomCreepShrinkage.Ts = creepShrinkage.Ts;
			iomCreepShrinkage.Rh = creepShrinkage.Rh;
			iomCreepShrinkage.UseGammalt = creepShrinkage.UseGammalt;
			iomCreepShrinkage.Ac = creepShrinkage.Ac;
			iomCreepShrinkage.H0 = creepShrinkage.H0;
		}
		/// <summary>
		/// Copies the three strain parameters of a deformation plane. A null plane gives null.
		/// </summary>
		private static OM.Concrete.CheckResult.ConcreteCheckPlaneDeformation ConvertPlaneDeformation(CI.Common.PlaneDeformation planeDeformation)
		{
			if (planeDeformation == null)
				return null;
			OM.Concrete.CheckResult.ConcreteCheckPlaneDeformation planeDef = new OM.Concrete.CheckResult.ConcreteCheckPlaneDeformation();
			planeDef.EpsX = planeDeformation.EpsX;
			planeDef.EpsY = planeDeformation.EpsY;
			planeDef.EpsZ = planeDeformation.EpsZ;
			return planeDef;
		}
		/// <summary>
		/// Copies one shrinkage state. Null in gives null out.
		/// </summary>
		private static OM.Concrete.CheckResult.ShrinkageState ConvertShrinkageState(GALVENO.Services.Concrete.ServicePoint.Results.ShrinkageState state)
		{
			if (state == null)
				return null;
			OM.Concrete.CheckResult.ShrinkageState sh = new OM.Concrete.CheckResult.ShrinkageState();
			sh.S = state.S;
			sh.I = state.I;
			sh.AlfaE = state.AlfaE;
			sh.Rsh = state.Rsh;
			return sh;
		}
        /// <summary>
        /// Copies the stiffness values. A null on either side makes it return without changes.
        /// </summary>
        private static void ConvertSectionStiffnesses(CI.Analysis.ISectStiffnesses stiffnesses, OM.Concrete.CheckResult.SectionStiffnesses iomStiffnesses)
		{
			if (stiffnesses == null || iomStiffnesses == null)
				return;
			iomStiffnesses.Alfa = stiffnesses.Alfa;
			iomStiffnesses.EAx = stiffnesses.EAx;
			iomStiffnesses.EccX = stiffnesses.EccX;
			iomStiffnesses.EccY = stiffnesses.EccY;
			iomStiffnesses.EccZ = stiffnesses.EccZ;
			iomStiffnesses.EIy = stiffnesses.EIy;
			iomStiffnesses.EIz = stiffnesses.EIz;
			iomStiffnesses.EDyz = stiffnesses.EDyz;
			iomStiffnesses.GAy = stiffnesses.GAy;
			iomStiffnesses.GAz = stiffnesses.GAz;
			iomStiffnesses.GIx = stiffnesses.GIx;
		}

        /// <summary>
        /// Copies the section properties field by field. A null on either side makes it return
        /// without changes.
        /// </summary>
        private static void ConvertSectionCharacteristics(CI.Geometry2D.ISectModelCalcChar characteristics, OM.Geometry2D.SectionCharacteristics iomCharacteristics)
		{
			if (characteristics == null || iomCharacteristics == null)
				return;
			iomCharacteristics.A = characteristics.A;
			iomCharacteristics.Sy = characteristics.Sy;
			iomCharacteristics.Sz = characteristics.Sz;
			iomCharacteristics.Iy = characteristics.Iy;
			iomCharacteristics.Iz = characteristics.Iz;
			iomCharacteristics.Dyz = characteristics.Dyz;
			iomCharacteristics.Cgy = characteristics.Cgy;
			iomCharacteristics.Cgz = characteristics.Cgz;
			iomCharacteristics.Rgy = characteristics.Rgy;
			iomCharacteristics.Rgz = characteristics.Rgz;
			iomCharacteristics.E = characteristics.E;
			iomCharacteristics.Wely = characteristics.Wely;
			iomCharacteristics.Welz = characteristics.Welz;
			iomCharacteristics.Wply = characteristics.Wply;
			iomCharacteristics.Wplz = characteristics.Wplz;
			iomCharacteristics.Iw = characteristics.Iw;
			iomCharacteristics.It = characteristics.It;
            iomCharacteristics.Y0 = characteristics.y0;
            iomCharacteristics.Z0 = characteristics.z0;
            iomCharacteristics.Ay = characteristics.Ay;
            iomCharacteristics.Az = characteristics.Az;
        }

		/// <summary>
		/// Copies the six internal force components into an existing target. A null source leaves
		/// the target as it was, so the callers' newly created target keeps its constructed values.
		/// The target itself must not be null.
		/// </summary>
		private static void ConvertInternalForces(CI.Common.InternalForce iF, OM.Result.ResultOfInternalForces iomIF)
		{
			if (iF != null)
			{
				iomIF.N = iF.N;
				iomIF.Qy = iF.Qy;
				iomIF.Qz = iF.Qz;
				iomIF.Mx = iF.Mx;
				iomIF.My = iF.My;
				iomIF.Mz = iF.Mz;
			}
		}

        /// <summary>
        /// Appends one OM NonConformity per item. Each takes its guid from the item's Purpose and
        /// its severity from ConvertNoncSeverity. Nothing already in the list is removed.
        /// </summary>
        private static void ConvertNonconformities(GALVENO.Services.NonConformity.INonConformityInSection nonConformities, List<NonConformity> iomNonConformities)
        {
            foreach (GALVENO.Services.NonConformity.INonConformity nonConformity in nonConformities.Items)
            {
                NonConformity noncFromList = new NonConformity();
                noncFromList.Guid = nonConformity.Purpose;
                noncFromList.Severity = ConvertNoncSeverity(nonConformity.Severity);
                iomNonConformities.Add(noncFromList);
            }
        }

        /// <summary>
        /// Maps the severity. Unknown values are reported as Information.
        /// </summary>
        private static SyneLin.OpenModel.Message.NonConformitySeverity ConvertNoncSeverity(
            GALVENO.Services.NonConformity.NonConformitySeverity severity)
        {
            switch (severity)
            {
                case GALVENO.Services.NonConformity.NonConformitySeverity.Information:
                    return NonConformitySeverity.Information;
                case GALVENO.Services.NonConformity.NonConformitySeverity.Warning:
                    return NonConformitySeverity.Warning;
                case GALVENO.Services.NonConformity.NonConformitySeverity.Error:
                    return NonConformitySeverity.Error;
                case GALVENO.Services.NonConformity.NonConformitySeverity.CriticalError:
                    return NonConformitySeverity.CriticalError;
                default:
                    return NonConformitySeverity.Information;
            }
        }

		/// <summary>
		/// Maps the check outcome case by case. Any value not listed becomes NotIdentified.
		/// </summary>
		private static OM.Concrete.CheckResult.CheckResult ConvertCheckResult(CI.Results.Checks.CheckResult checkResult)
		{
			switch (checkResult)
			{
				case CI.Results.Checks.CheckResult.NotIdentified:
					return OM.Concrete.CheckResult.CheckResult.NotIdentified;
				case CI.Results.Checks.CheckResult.Success:
					return OM.Concrete.CheckResult.CheckResult.Success;
				case CI.Results.Checks.CheckResult.Failed:
					return OM.Concrete.CheckResult.CheckResult.Failed;
				case CI.Results.Checks.CheckResult.LimitFailed:
					return OM.Concrete.CheckResult.CheckResult.LimitFailed;
				case CI.Results.Checks.CheckResult.LimitSuccess:
					return OM.Concrete.CheckResult.CheckResult.LimitSuccess;
				case CI.Results.Checks.CheckResult.Inactive:
					return OM.Concrete.CheckResult.CheckResult.Inactive;
				case CI.Results.Checks.CheckResult.Ignored:
					return OM.Concrete.CheckResult.CheckResult.Ignored;
			}
			return OM.Concrete.CheckResult.CheckResult.NotIdentified;
		}

		/// <summary>
		/// Maps the calculation type case by case. A value not listed falls back to Positive.
		/// </summary>
		private static OM.Concrete.CheckResult.CalculationType ConvertCheck(CI.Results.Checks.CalculationType check)
		{
			switch (check)
			{
				case CI.Results.Checks.CalculationType.Positive:
					return OM.Concrete.CheckResult.CalculationType.Positive;
				case CI.Results.Checks.CalculationType.Negative:
					return OM.Concrete.CheckResult.CalculationType.Negative;
				case CI.Results.Checks.CalculationType.AnalysisType:
					return OM.Concrete.CheckResult.CalculationType.AnalysisType;
				case CI.Results.Checks.CalculationType.InterpolationPlastic:
					return OM.Concrete.CheckResult.CalculationType.InterpolationPlastic;
				case CI.Results.Checks.CalculationType.InterpolationPlasticForCompression:
					return OM.Concrete.CheckResult.CalculationType.InterpolationPlasticForCompression;
				case CI.Results.Checks.CalculationType.AxialForceCheckType:
					return OM.Concrete.CheckResult.CalculationType.AxialForceCheckType;
				case CI.Results.Checks.CalculationType.RVysT:
					return OM.Concrete.CheckResult.CalculationType.RVysT;
				case CI.Results.Checks.CalculationType.Rpiext:
					return OM.Concrete.CheckResult.CalculationType.Rpiext;
				case CI.Results.Checks.CalculationType.Rtwint:
					return OM.Concrete.CheckResult.CalculationType.Rtwint;
				case CI.Results.Checks.CalculationType.Tpiext:
					return OM.Concrete.CheckResult.CalculationType.Tpiext;
				case CI.Results.Checks.CalculationType.Ttwint:
					return OM.Concrete.CheckResult.CalculationType.Ttwint;
				case CI.Results.Checks.CalculationType.Rtz71:
					return OM.Concrete.CheckResult.CalculationType.Rtz71;
				case CI.Results.Checks.CalculationType.Rtz81:
					return OM.Concrete.CheckResult.CalculationType.Rtz81;
				case CI.Results.Checks.CalculationType.Rtz91:
					return OM.Concrete.CheckResult.CalculationType.Rtz91;
				case CI.Results.Checks.CalculationType.Ttz81:
					return OM.Concrete.CheckResult.CalculationType.Ttz81;
				case CI.Results.Checks.CalculationType.Ttz91:
					return OM.Concrete.CheckResult.CalculationType.Ttz91;
				case CI.Results.Checks.CalculationType.Ttz10:
					return OM.Concrete.CheckResult.CalculationType.Ttz10;
				case CI.Results.Checks.CalculationType.Ttz11:
					return OM.Concrete.CheckResult.CalculationType.Ttz11;
				case CI.Results.Checks.CalculationType.Ttz13:
					return OM.Concrete.CheckResult.CalculationType.Ttz13;
				case CI.Results.Checks.CalculationType.Ttz14:
					return OM.Concrete.CheckResult.CalculationType.Ttz14;
				case CI.Results.Checks.CalculationType.TPlus122:
					return OM.Concrete.CheckResult.CalculationType.TPlus122;
				case CI.Results.Checks.CalculationType.TPlus151:
					return OM.Concrete.CheckResult.CalculationType.TPlus151;
				case CI.Results.Checks.CalculationType.TPlus152:
					return OM.Concrete.CheckResult.CalculationType.TPlus152;
				case CI.Results.Checks.CalculationType.TPlus153:
					return OM.Concrete.CheckResult.CalculationType.TPlus153;
				case CI.Results.Checks.CalculationType.Megc4_1:
					return OM.Concrete.CheckResult.CalculationType.Megc4_1;
				case CI.Results.Checks.CalculationType.Megc4_104:
					return OM.Concrete.CheckResult.CalculationType.Megc4_104;
				case CI.Results.Checks.CalculationType.Megc4_108:
					return OM.Concrete.CheckResult.CalculationType.Megc4_108;
				case CI.Results.Checks.CalculationType.Megc4_110:
					return OM.Concrete.CheckResult.CalculationType.Megc4_110;
				case CI.Results.Checks.CalculationType.Megc5_2:
					return OM.Concrete.CheckResult.CalculationType.Megc5_2;
				case CI.Results.Checks.CalculationType.Megc5_4_10_12:
					return OM.Concrete.CheckResult.CalculationType.Megc5_4_10_12;
				case CI.Results.Checks.CalculationType.MII135:
					return OM.Concrete.CheckResult.CalculationType.MII135;
				case CI.Results.Checks.CalculationType.MII137:
					return OM.Concrete.CheckResult.CalculationType.MII137;
				case CI.Results.Checks.CalculationType.MII139:
					return OM.Concrete.CheckResult.CalculationType.MII139;
				case CI.Results.Checks.CalculationType.MII123:
					return OM.Concrete.CheckResult.CalculationType.MII123;
				case CI.Results.Checks.CalculationType.MII124:
					return OM.Concrete.CheckResult.CalculationType.MII124;
				case CI.Results.Checks.CalculationType.MII125:
					return OM.Concrete.CheckResult.CalculationType.MII125;
				case CI.Results.Checks.CalculationType.MII126:
					return OM.Concrete.CheckResult.CalculationType.MII126;
				case CI.Results.Checks.CalculationType.MII127:
					return OM.Concrete.CheckResult.CalculationType.MII127;
				case CI.Results.Checks.CalculationType.MIII131:
					return OM.Concrete.CheckResult.CalculationType.MIII131;
				case CI.Results.Checks.CalculationType.MIII133:
					return OM.Concrete.CheckResult.CalculationType.MIII133;
				case CI.Results.Checks.CalculationType.MIII135:
					return OM.Concrete.CheckResult.CalculationType.MIII135;
				case CI.Results.Checks.CalculationType.MIII143:
					return OM.Concrete.CheckResult.CalculationType.MIII143;
				case CI.Results.Checks.CalculationType.RZRAD22:
					return OM.Concrete.CheckResult.CalculationType.RZRAD22;
			}
			return OM.Concrete.CheckResult.CalculationType.Positive;
		}
		#endregion
	}
}
