/*
 * Settings for geotechnical solid analysis and the load-factor search that goes with them.
 * GeotechnicalSolidsSettings stores a reset flag and an optional bisection tuple, which
 * Bisection.Convert builds from XML with defaults. A Bisection instance is advanced by one
 * Pokracovat call per solved step. Each call raises lambda after convergence or backs off after
 * failure, and a false result means the search should stop.
 */
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class GeotechnicalSolidsSettings : AnalysisGeotechnicalSettings
        {
            public GeotechnicalSolidsSettings(bool reset_small_strain_state)
            {
                this.reset_small_strain_state = reset_small_strain_state;
            }

            public bool reset_small_strain_state { get; private set; }

            /// <summary>
            /// Stays null until SetBisection is called; its tuple shape matches what
            /// Bisection.Convert returns.
            /// </summary>
            public (List<int>, List<int>, double lambda, double delta_lambda, 
                double delta_lambda_min, int 
                maximum_number_steps)? bisection_set
            { get; private set; }

            public void SetBisection((List<int>, List<int>, double, double,
                double, int) set)
            {
                bisection_set = set;
            }

            [Serializable]
            public class Bisection
            {
                /// <summary>
                /// Starts at step 1, with the bounds open at (MinValue, MaxValue), doubling allowed
                /// and converged_last false.
                /// </summary>
                public Bisection(List<int> solids, List<int> surfaces, double lambda = 1.0,
                    double delta_lambda = 0.1, double delta_lambda_min = 0.01,
                    int maximum_number_steps = 1000)
                {
                    this.solids = solids;
                    this.surfaces = surfaces;

                    step = 1;
                    set = (lambda, delta_lambda, delta_lambda_min, maximum_number_steps);

                    this.lambda = lambda;
                    this.delta_lambda = delta_lambda;
                }
                public (double lambda, double delta_lambda,
                    double delta_lambda_min, int maximum_number_steps) set { get; private set; }

                /// <summary>
                /// Item1 tracks the highest converged lambda and Item2 the lowest failed one.
                /// </summary>
                private (double, double)? limits = (Double.MinValue, Double.MaxValue);

                public List<int> solids { get; private set; }
                public List<int> surfaces
                { get; private set; }
                public int step { get; private set; }

                public double lambda
                { get; private set; }
                public double delta_lambda
                { get; private set; }

                bool double_step = true;
                public bool converged_last { get; private set; }

                /// <summary>
                /// Trace with 1.0, 0.1 and 0.01. A convergence sets the lower bound to 1.0 and
                /// lambda to 1.1. A second one sets the lower bound to 1.1 and lambda to 1.2, then
                /// doubles to lambda 1.3 with delta 0.2. A failure sets the upper bound to 1.3,
                /// returns to 1.1, halves delta to 0.1 and tries 1.2.
                /// </summary>
                public bool Pokracovat(bool convergence)
                {
                    var vr = true;

                    var delta_lambda_min = set.delta_lambda_min;
                    var maximum_number_steps = set.maximum_number_steps;
                    var limit_precision = delta_lambda_min * 0.1; 

                    step++;
                    // The search stops when the step count passes the maximum, or when delta has
                    // fallen below the minimum by more than a 10% tolerance.
                    if (step > maximum_number_steps)
                    {
                        vr = false;
                    }
                    else if(delta_lambda < (delta_lambda_min - limit_precision))
                    {
                        vr = false;
                    }
                    else if (convergence)
                    {
                        if (limits != null && lambda > limits.Value.Item1)
                        {
                            limits = (lambda, limits.Value.Item2);
                        }

                        lambda += delta_lambda;
                        
                        // Doubling needs two convergences in a row and the step after next staying
                        // below the failed bound.
                        if (double_step && limits != null && converged_last &&  
                            limits.Value.Item2 - limit_precision > lambda + delta_lambda )
                        {
                            lambda += delta_lambda;
                            delta_lambda += delta_lambda;
                        }
                        else if (limits != null &&
                            limits.Value.Item2 - limit_precision <= lambda + delta_lambda)
                        {
                            // When the next step would reach the failed bound, delta is halved and
                            // lambda pulled back. With bounds 1.2 and 1.3, lambda 1.3 and delta
                            // 0.1 become lambda 1.25 and delta 0.05.
                            delta_lambda = 0.5 * delta_lambda;
                            lambda -= delta_lambda;
                        }
                        converged_last = true;
                    }
                    else if (delta_lambda > delta_lambda_min)
                    {
                        if (limits != null && lambda < limits.Value.Item2)
                        {
                            limits = (limits.Value.Item1, lambda);
                        }

                        // After a failure with delta above the minimum, the failed bound is
                        // recorded, lambda returns to the last converged value and then moves
                        // forward by half the previous delta.
                        lambda -= delta_lambda;
                        delta_lambda = 0.5 * delta_lambda;
                        lambda += delta_lambda;
                        converged_last = false;
                    }
                    else
                    {
                        // A failure once delta is at or below the minimum ends the search.
                        vr = false;
                    }
                    return vr;
                }

                /// <summary>
                /// A null XML node gives null lists and the defaults 1.0, 0.1, 0.01 and 1000; each
                /// unspecified optional value takes the same default.
                /// </summary>
                public static (List<int> solids, List<int> surfaces, double, double, double,
                    int) Convert(direct_material_parameters_reduction bisection,
                    VelkaData vd = null)
                {
                    if (bisection == null)
                    {
                        return (null, null, 1.0, 0.1, 0.01, 1000);
                    }
                    
                    var solids = VelkaData.ConvertUintArrayToList(
                        bisection.solids, true);
                    var surfaces = VelkaData.ConvertUintArrayToList(
                        bisection.surfaces, true);

                    // When vd is given and the XML lists no solids or surfaces, the lists fall
                    // back to all solids without contacts and all surface ids, and an empty result
                    // is turned into null.
                    if (vd != null && !(solids?.Count > 0) && !(surfaces?.Count > 0))
                    {
                        solids = vd.solids.SolidsWithoutContacts().Select(x => x.id).ToList();
                        surfaces = vd.surfaces.surfaceIds.Keys.ToList();
                        if(solids?.Count == 0)
                        {
                            solids = null;
                        }
                        if (surfaces?.Count == 0)
                        {
                            surfaces = null;
                        }
                    }
                    return (
                        solids, surfaces,
                        bisection.lambdaSpecified ? bisection.lambda : 1.0, 
                        bisection.delta_lambdaSpecified ? bisection.delta_lambda : 0.1,
                        bisection.delta_lambda_minSpecified ? bisection.delta_lambda_min : 0.01,
                        bisection.maximum_number_stepsSpecified ? 
                        (int)bisection.maximum_number_steps : 1000);
                }
            }
        }
    }
}
