/*
 * Collects the linear stress results of a section and turns them into force lists for output: one
 * entry per extreme type in AllLinearStressResults, plus stress point and principal stress point
 * results. Each force gatherer looks up the min and max entries of a normal or principal pair and
 * returns an empty list if either is missing. Otherwise it adds the max entry's forces, then the
 * min entry's when they are not a duplicate. It then appends non-duplicate forces from
 * StressPointsResults for the normal pair or from PrincipalStressPointsResults for the principal
 * pair. Every added object gets its Settings overwritten, so the gatherer called last decides the
 * tag on any object reached by several of them.
 */
using IxveTix;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class LinearStressResultVM : BaseCheckResultVM, IResults
    {
        /// <summary>
        /// Both One... flags start true and both response results null; all lists start empty, so
        /// the gatherers below return empty lists until AllLinearStressResults is filled.
        /// </summary>
        public LinearStressResultVM()
        {
            StressPointsResults = new List<StressPointResultVM>();
            PrincipalStressPointsResults = new List<StressPointResultVM>();
            ResponseResult = null;
            ResponseInitialResult = null;
            OnlyOneNumericalModel = true;
            OnlyOneCombination = true;
            AllModelsCrossSectionResults = new List<LinearStressCrossSectionResultsVM>();
            AllLinearStressResults = new List<LinearStressOneResultVM>();
        }
        public override Document.OutputType OutputType
        {
            get
            {
                return Document.OutputType.LinearStressChapter;
            }
        }

        /// <summary>
        /// Stress points of the normal case; their InputInternalForces feed the normal gatherers
        /// after the min and max entries.
        /// </summary>
        public IList<StressPointResultVM> StressPointsResults { get; set; }

        public ResponseResultVM ResponseResult { get; set; }
        public ResponseResultVM ResponseInitialResult { get; set; }
        public bool OnlyOneNumericalModel { get; set; }
        public bool OnlyOneCombination { get; set; }

        public List<LinearStressCrossSectionResultsVM> AllModelsCrossSectionResults { get; set; }

        /// <summary>
        /// One entry per extreme type is expected; lookups match on ResultTypeId and take the first
        /// match.
        /// </summary>
        public List<LinearStressOneResultVM> AllLinearStressResults { get; set; }

        /// <summary>
        /// Backing cache for AllLinearNormalStressResults; null until the first read.
        /// </summary>
        private IEnumerable<LinearStressOneResultVM> normalStressResults;
        public IEnumerable<LinearStressOneResultVM> AllLinearNormalStressResults 
        {
            get
            {
                // The filter is built once on first read and cached; since Where is deferred,
                // later additions to the same list show up, but assigning a new list to
                // AllLinearStressResults leaves the cache bound to the old one.
                if(normalStressResults == null)
                {
                    normalStressResults = AllLinearStressResults.Where(c => c.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Normal ||
                        c.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Normal);
                }

                return normalStressResults;
            }
        }

        private IEnumerable<LinearStressOneResultVM> principalStressResults;
        public IEnumerable<LinearStressOneResultVM> AllLinearPrincipalStressResults
        {
            get
            {
                // Cached the same way as the normal filter, with the same binding to the list
                // present at first read.
                if (principalStressResults == null)
                {
                    principalStressResults = AllLinearStressResults.Where(c => c.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Principal ||
                        c.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Principal);
                }

                return principalStressResults;
            }
        }

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get 
            {
                // Normal min/max pair using each entry's own InternalForces rather than total
                // resultants, tagged eFlexure; stress points are then deduplicated against them by
                // IsEqualNMM alone.
                return GetInternalForces(ELinearStressResultTypeId.Min_Stress_Normal, ELinearStressResultTypeId.Max_Stress_Normal, false,
                    InternalForcesSettings.eFlexure);
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            // Normal pair tagged eFlexure; the principal counterpart below uses eAll.
            return GetAllInputInternalForces(ELinearStressResultTypeId.Min_Stress_Normal, ELinearStressResultTypeId.Max_Stress_Normal, 
                InternalForcesSettings.eFlexure);
        }

        /// <summary>
        /// Получение все расчетных усилий вычисленного напряжения для главных напряжений
        /// </summary>
        /// <returns>Все вычисленные напряжения</returns>
        public List<InputInternalForcesVM> GetAllInputInternalForcesPrincipalStress()
        {
            // Same gathering for the principal pair, tagged eAll and extended with
            // PrincipalStressPointsResults.
            return GetAllInputInternalForces(ELinearStressResultTypeId.Min_Stress_Principal, ELinearStressResultTypeId.Max_Stress_Principal,
                InternalForcesSettings.eAll);
        }

        /// <summary>
        /// Вернуть все расчетные усилия
        /// </summary>
        /// <param name="minStressType">Минимальное напряжения</param>
        /// <param name="maxStressType">Максимальное напряжение</param>
        /// <returns>Всие создынные внутренние усилия</returns>
        private List<InputInternalForcesVM> GetAllInputInternalForces(ELinearStressResultTypeId minStressType,
            ELinearStressResultTypeId maxStressType, InternalForcesSettings setting)
        {
            List<InputInternalForcesVM> retForces = new List<InputInternalForcesVM>();

            // Find returns the first entry of each type, so any further entry of the same type is
            // ignored.
            LinearStressOneResultVM internalForcesMin = AllLinearStressResults.Find(c => c.ResultTypeId == minStressType);
            LinearStressOneResultVM internalForcesMax = AllLinearStressResults.Find(c => c.ResultTypeId == maxStressType);

            // Both extremes must exist; if only one is found, no forces at all are returned, not
            // even from stress points.
            if (internalForcesMin == null || internalForcesMax == null)
            {
                return retForces;
            }

            // The max entry goes first, so it is the one kept when the duplicate check drops the
            // min entry.
            if (internalForcesMax.InputInternalForces != null)
            {
                // Settings is written onto the stored InputInternalForces object, so the tag
                // persists after this call and is seen by anything else holding that object.
                internalForcesMax.InputInternalForces.Settings = setting;
                retForces.Add(internalForcesMax.InputInternalForces);
            }

            // The min entry is skipped when ExistInputInternalForcesInList finds it among the
            // forces gathered so far, that is, against the max entry.
            if (internalForcesMin.InputInternalForces != null && !ExistInputInternalForcesInList(internalForcesMin.InputInternalForces, retForces))
            {
                internalForcesMin.InputInternalForces.Settings = setting;
                retForces.Add(internalForcesMin.InputInternalForces);
            }



            // Any pair whose min type is not Min_Stress_Normal is treated as principal and draws
            // on PrincipalStressPointsResults.
            if(minStressType == ELinearStressResultTypeId.Min_Stress_Normal)
            {
                MinStressNormal(setting, retForces);
            }
            else
            {
                PrincipalStressPointResult(setting, retForces);
            }

            return retForces;
        }

        /// <summary>
        /// Получить все внутренние силы для главных напряжений
        /// </summary>
        /// <param name="minStressType">Минимальный результат типа напряжений</param>
        /// <param name="maxStressType">Максимальный результат типа напряжений</param>
        /// <returns></returns>
        private List<InternalForcesVM> GetInternalForces(ELinearStressResultTypeId minStressType, ELinearStressResultTypeId maxStressType,
            bool isTotalResultantForces, InternalForcesSettings setting)
        {
            List<InternalForcesVM> retForces = new List<InternalForcesVM>();

            LinearStressOneResultVM internalForcesMin = AllLinearStressResults.Find(c => c.ResultTypeId == minStressType);
            LinearStressOneResultVM internalForcesMax = AllLinearStressResults.Find(c => c.ResultTypeId == maxStressType);

            if (internalForcesMin == null || internalForcesMax == null)
            {
                return retForces;
            }

            // With isTotalResultantForces set, an extreme without InputInternalForces
            // contributes no force.
            InternalForcesVM currentForces = isTotalResultantForces ? internalForcesMax.InputInternalForces?.TotalResultantForces : internalForcesMax.InternalForces;

            if (currentForces != null)
            {
                currentForces.Settings = setting;
                retForces.Add(currentForces);
            }

            //#8093
            InternalForcesVM currentForces2 = isTotalResultantForces ? internalForcesMin.InputInternalForces?.TotalResultantForces : internalForcesMin.InternalForces;

            if (currentForces2 != null)
            {
                // Min is listed if max has no forces or differs from it in N, My, Mz beyond 0.001, or in
                // extreme name or combination name; e.g. equal forces under another combination
                // still appear twice.
                if(currentForces == null || !currentForces2.IsEqualNMM(currentForces, 0.001) ||
                    (!AreExtremeNamesEqual(currentForces2.ExtremeName, currentForces?.ExtremeName) || currentForces2.CombiName != currentForces?.CombiName)
                    )
                {
                    currentForces2.Settings = setting;
                    retForces.Add(currentForces2);
                }
            }

            if (minStressType == ELinearStressResultTypeId.Min_Stress_Normal)
            {
                MinStressNormal(isTotalResultantForces, setting, retForces);
            }
            else
            {
                PrincipalStressPointResult(isTotalResultantForces, setting, retForces);
            }

            if (!retForces.Any())
            {
                return new List<InternalForcesVM>();
            }

            return retForces;
        }


        /// <summary>
        /// Compares by Value; e.g. two distinct objects with the same Value count as equal, while a
        /// null name and a non-null name do not.
        /// </summary>
        private bool AreExtremeNamesEqual(VALTETIAString extremeName1, VALTETIAString extremeName2)
        {
            if (extremeName1 == null && extremeName2 == null) return true; //If BOTH null, consider them true.
            if (extremeName1 == null || extremeName2 == null) return false;
            return extremeName1.Value == extremeName2.Value;
        }



        /// <summary>
        /// Результат для точки с большим напряжением
        /// </summary>
        /// <param name="retForces">Возвращенные результаты</param>
        private void PrincipalStressPointResult(InternalForcesSettings setting, List<InputInternalForcesVM> retForces)
        {
            // Each point's InputInternalForces is added unless ExistInputInternalForcesInList
            // finds it in the list, which already holds the max and min entries.
            if (PrincipalStressPointsResults != null && PrincipalStressPointsResults.Any())
            {
                IEnumerable<InputInternalForcesVM> internalForcesStressPoints = PrincipalStressPointsResults.Select(stressPoint => stressPoint.InputInternalForces);
                foreach (InputInternalForcesVM curInternalForcesStressPoint in internalForcesStressPoints)
                {
                    if (!ExistInputInternalForcesInList(curInternalForcesStressPoint, retForces))
                    {
                        // Only newly added points are retagged; points found as duplicates keep
                        // their earlier Settings.
                        curInternalForcesStressPoint.Settings = setting;
                        retForces.Add(curInternalForcesStressPoint);
                    }
                }
            }
        }


        /// <summary>
        /// Результат для точки с большим напряжением
        /// </summary>
        /// <param name="thisForces">Возвращенные результаты</param>
        private void PrincipalStressPointResult(bool isTotalResultantForces, InternalForcesSettings setting, List<InternalForcesVM> thisForces)
        {
            if (PrincipalStressPointsResults != null && PrincipalStressPointsResults.Any())
            {
                foreach (StressPointResultVM stressPoint in PrincipalStressPointsResults)
                {
                    // The candidate is TotalResultantForces in total-resultant mode and
                    // TotalForces otherwise; a null candidate is skipped.
                    InternalForcesVM currentForces = isTotalResultantForces ? stressPoint.InputInternalForces.TotalResultantForces : stressPoint.InputInternalForces.TotalForces;

                    //#8093
                    if (currentForces != null)
                    {
                        // A point is skipped only if some listed force matches it by IsEqualNMM
                        // within 0.001, by extreme name and by combination name; e.g. equal forces
                        // from another combination are added again. Because the point's name is
                        // wrapped in a new object, a listed force with a null ExtremeName never
                        // matches.
                        if (!thisForces.Exists(c => c.IsEqualNMM(stressPoint.InputInternalForces.TotalForces, 0.001) &&
                            AreExtremeNamesEqual(c.ExtremeName, new VALTETIAStringDoesNotTranslate(stressPoint.ExtremName)) && c.CombiName == stressPoint.CombiName)) //#10002
                        {
                            currentForces.Settings = setting;
                            thisForces.Add(currentForces);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the InputInternalForcesVM overload below, but takes the TotalResultantForces
        /// or TotalForces of each point and skips nulls.
        /// </summary>
        private void MinStressNormal(bool isTotalResultantForces, InternalForcesSettings setting, List<InternalForcesVM> thisForces)
        {
            // Если есть точки напряжения
            if (StressPointsResults != null && StressPointsResults.Any())
            {
                IEnumerable<InputInternalForcesVM> internalForcesStressPoints = StressPointsResults.Select(stressPoint => stressPoint.InputInternalForces);
                foreach (InputInternalForcesVM internalForcesStressPoint in internalForcesStressPoints)
                {
                    InternalForcesVM stressPointForce = isTotalResultantForces ? internalForcesStressPoint.TotalResultantForces : internalForcesStressPoint.TotalForces;

                    // Duplicates are judged by IsEqualNMM within 0.001 only, with names ignored;
                    // e.g. a point whose forces match the max entry's within 0.001 under another
                    // combination is dropped here, unlike in the principal case.
                    if (stressPointForce != null && !thisForces.Exists(c => c.IsEqualNMM(stressPointForce, 0.001)))
                    {
                        stressPointForce.Settings = setting;
                        thisForces.Add(stressPointForce);
                    }
                }
            }
        }

        private void MinStressNormal(InternalForcesSettings setting, List<InputInternalForcesVM> retForces)
        {
            // Если есть точки напряжения
            if (StressPointsResults != null && StressPointsResults.Any())
            {
                IEnumerable<InputInternalForcesVM> internalForcesStressPoints = StressPointsResults.Select(stressPoint => stressPoint.InputInternalForces);
                foreach (InputInternalForcesVM internalForcesStressPoint in internalForcesStressPoints)
                {
                    // Duplicates are decided by ExistInputInternalForcesInList, not by the 0.001
                    // IsEqualNMM test used in the InternalForcesVM overload.
                    if (!ExistInputInternalForcesInList(internalForcesStressPoint, retForces))
                    {
                        internalForcesStressPoint.Settings = setting;
                        retForces.Add(internalForcesStressPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Read by the principal gatherers; when null or empty they add nothing beyond the min and
        /// max entries.
        /// </summary>
        public IList<StressPointResultVM> PrincipalStressPointsResults { get; set; }

        public List<InternalForcesVM> PrincipalForces
        {
            get
            {
                // Principal pair using each entry's own InternalForces, tagged eAll.
                return GetInternalForces(ELinearStressResultTypeId.Min_Stress_Principal, ELinearStressResultTypeId.Max_Stress_Principal, false,
                    InternalForcesSettings.eAll);
            }
        }

        public List<InternalForcesVM> PrincipalTotalResultantForces
        {
            get 
            { 
                // Same as PrincipalForces but reads total resultant forces, both for the extremes
                // and for each principal stress point.
                return GetInternalForces(ELinearStressResultTypeId.Min_Stress_Principal, ELinearStressResultTypeId.Max_Stress_Principal, true,
                    InternalForcesSettings.eAll);
            }
        }
    }
}
