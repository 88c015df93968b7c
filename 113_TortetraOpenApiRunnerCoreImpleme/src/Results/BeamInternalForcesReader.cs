/*
 * Reads beam internal-force results from a results API and attaches them to the curve members of
 * an analysis model. ReadResults builds one result key for each pair of curve member and load
 * case, and for each pair of member and load combination, and stores each loaded result under the
 * name "BeamForces_{member}_{case}". AddResultsToAdm rebuilds that name for each member and load
 * case, reads the stored result layer by layer and section by section, and writes it to the
 * member's Results list as one InternalForces1D for each load case.
 */
using System.Collections.Generic;
using UnitsNet;
using UnitsNet.Units;
using TORTETRA.OpenAPI.Results;
using TORTETRA.OpenAPI.Utils;
using GarveNor.Extensions;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace Tortetra.OpenApiRunner.Core.Implementation.Results
{
    public class BeamInternalForcesReader : IResultReader
    {
        public OpenApiE2EResults ReadResults(ResultConfigJson resultConfig, ResultsAPI resultsApi, AnalysisModel model)
        {
            var res = new OpenApiE2EResults();
            // An empty result set is returned when the API or the model is null, or when the beam
            // inner-forces flag in the config is off.
            if (resultsApi == null || model == null || !IsValidRead(resultConfig)) return res;
            
            foreach (StructuralCurveMember member in model.OfType(typeof(StructuralCurveMember)))
            {
                foreach (StructuralLoadCase loadCase in model.OfType(typeof(StructuralLoadCase)))
                {
                    // Create result and key
                    var result = new OpenApiE2EResult($"BeamForces_{member.Name}_{loadCase.Name}")
                    {
                        ResultKey = new ResultKey()
                        {
                            EntityType = Results64Enums.eDsElementType.eDsElementType_Beam,
                            EntityName = member.Name,
                            CaseType = Results64Enums.eDsElementType.eDsElementType_LoadCase,
                            CaseId = loadCase.Id,
                            Dimension = Results64Enums.eDimension.eDim_1D,
                            ResultType = Results64Enums.eResultType.eResultTypeLocInternForce,
                            CoordSystem = Results64Enums.eCoordSystem.eCoordSys_Local
                        }
                    };
                    // Load result from DotNetApi
                    result.Result = resultsApi.LoadResult(result.ResultKey);
                    // Add to tortetra results
                    res.SetResult(result);
                }
                // Combination results use the same name pattern as load cases, with CaseType set
                // to Combination.
                foreach (StructuralLoadCombination loadCase in model.OfType(typeof(StructuralLoadCombination)))
                {
                    // Create result and key
                    var result = new OpenApiE2EResult($"BeamForces_{member.Name}_{loadCase.Name}")
                    {
                        ResultKey = new ResultKey()
                        {
                            EntityType = Results64Enums.eDsElementType.eDsElementType_Beam,
                            EntityName = member.Name,
                            CaseType = Results64Enums.eDsElementType.eDsElementType_Combination,
                            CaseId = loadCase.Id,
                            Dimension = Results64Enums.eDimension.eDim_1D,
                            ResultType = Results64Enums.eResultType.eResultTypeLocInternForce,
                            CoordSystem = Results64Enums.eCoordSystem.eCoordSys_Local
                        }
                    };
                    // Load result from DotNetApi
                    result.Result = resultsApi.LoadResult(result.ResultKey);
                    // Add to tortetra results
                    res.SetResult(result);
                }
            }

            return res;
        }

        public void AddResultsToAdm(OpenApiE2EResults resultsTortetra, AnalysisModel model)
        {
            if (resultsTortetra == null || model == null) return;
            // Only StructuralLoadCase entries are looked up here, so each member's list holds
            // load-case forces.
            foreach (StructuralCurveMember member in model.OfType(typeof(StructuralCurveMember)))
            {
                List<Result1DBase> memberResult = new List<Result1DBase>();
                foreach (StructuralLoadCase loadCase in model.OfType(typeof(StructuralLoadCase)))
                {
                    string resultName = $"BeamForces_{member.Name}_{loadCase.Name}";
                    var result = resultsTortetra.GetResult(resultName);
                    // A load case with no stored result, or with a null Result, is left out of the
                    // member's list.
                    if (result?.Result == null) 
                        continue;

                    var scResult = result.Result;
                    List<Section> secList = new List<Section>();
                    int actLayer = scResult.GetLayersCount();
                    // SetActualLayer must come before GetSectionCount, because the section count
                    // is read for the active layer.
                    for (int layerIndex = 0; layerIndex < actLayer; layerIndex++)
                    {
                        scResult.SetActualLayer(layerIndex);
                        int actSection = scResult.GetSectionCount();
                        for (int secIndex = 0; secIndex < actSection; secIndex++)
                        {
                            var magn = new InternalForcesMagnitude1D
                            {
                                N = scResult.GetValue((int)Result1DColumns.SingleValue, secIndex),
                                Vy = scResult.GetValue((int)Result1DColumns.Py, secIndex),
                                Vz = scResult.GetValue((int)Result1DColumns.Pz, secIndex),
                                Mx = scResult.GetValue((int)Result1DColumns.Mx, secIndex),
                                My = scResult.GetValue((int)Result1DColumns.My, secIndex),
                                Mz = scResult.GetValue((int)Result1DColumns.Mz, secIndex),
                            };
                            // The section position from the API is taken as meters.
                            secList.Add(new Section(Length.FromMeters(scResult.GetSectionPosX(secIndex)), magn));
                        }
                    }

                    var res3 = new InternalForces1D(member.Name, loadCase.Name, ModelExchanger.AnalysisDataModel.Enums.Results.LoadGroup.SingleLoad,
                                ModelExchanger.AnalysisDataModel.Enums.CoordinateSystem.Local,
                                member.LCSAdjustment.Rotation, member.LCSAdjustment.LCS,
                                member.LCSAdjustment.X ?? Length.Zero, member.LCSAdjustment.Y ?? Length.Zero, member.LCSAdjustment.Z ?? Length.Zero,
                                secList);
                    memberResult.Add(res3);
                }

                // The member's Results are replaced every time, even by an empty list when no load
                // case had a result.
                member.Results = memberResult;
            }
        }

        private bool IsValidRead(ResultConfigJson resultConfig)
        {
            // Beam results are read only when IsBeamInnerForcesOn is true.
            return resultConfig.IsBeamInnerForcesOn;
        }
    }
}
