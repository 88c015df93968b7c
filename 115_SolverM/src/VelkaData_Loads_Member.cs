/*
 * Operations on member loads, written as type switches on the runtime class. Only MemberLoad_Force
 * is recognised, and each method then works through its component list. GetLenght reports the span
 * that the components cover, and SetInflMultiplier stores a multiplier pair. The other two methods
 * adjust moving-load components: RotateAndMoveMemberLoads rotates and/or shifts them, while
 * SetMemberLoadsValuesAndDistances overwrites the value and distance arrays of variable components
 * through the name-based setter in Functions.
 */
using SolverMc;
using System;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        #region MemberLoad

        [Serializable]
        public partial class MemberLoad_base
        {
            public bool parmanent_actions;

            #region Methods

            /// <summary>
            /// For a force load the span runs from the smallest component start to the largest
            /// component end. For example, components covering (1, 3) and (2, 5) give (1, 5). Any
            /// other load type returns (0, 0). An empty component list makes LINQ Min throw.
            /// </summary>
            public (double lenght1, double lenght2) GetLenght()
            {
                (double, double) lenght = (0, 0);

                switch (this)
                {
                    case MemberLoad_Force mlf:
                        lenght = (mlf.components.Min(x => x.GetLenght().Item1), mlf.components.Max(x => x.GetLenght().Item2));
                        break;
                }

                return lenght;
            }

            public void SetInflMultiplier((double y, double z)? infl_multiplier)
            {

                // Load types other than MemberLoad_Force are ignored without an error.
                switch (this)
                {
                    case MemberLoad_Force mlf:
                        mlf.infl_multiplier = infl_multiplier;
                        break;
                }
            }

            public void RotateAndMoveMemberLoads(double? lineLenght, double? move)
            {
                switch (this)
                {
                    case MemberLoad_Force mlf:

                        // Each component is rotated before it is moved, and a null argument skips
                        // that step. An unsupported component throws only after the earlier
                        // components in the list have already been changed.
                        for (int cIx = 0; cIx < mlf.components.Count; cIx++)
                        {
                            switch (mlf.components[cIx])
                            {
                                case MemberLoad_concentrated_force concentrated_force:
                                    if(lineLenght != null) concentrated_force.Rotate((double)lineLenght);
                                    if (move != null) concentrated_force.Move((double)move);
                                    break;
                                case MemberLoad_concentrated_local_force concentrated_local_force:
                                    if (lineLenght != null) concentrated_local_force.Rotate((double)lineLenght);
                                    if (move != null) concentrated_local_force.Move((double)move);
                                    break;
                                case MemberLoad_variable_force variable_force:
                                    if (lineLenght != null) variable_force.Rotate((double)lineLenght);
                                    if (move != null) variable_force.Move((double)move);
                                    break;
                                case MemberLoad_variable_local_force variable_local_force:
                                    if (lineLenght != null) variable_local_force.Rotate((double)lineLenght);
                                    if (move != null) variable_local_force.Move((double)move);
                                    break;
                                default:
                                    throw new Exception("Unsupported member load force in moving_load \"RotateAndMoveMemberLoads\".");
                            }
                        }

                        break;
                    default:
                        // Non-force member loads cannot be used as moving loads here and always
                        // throw.
                        throw new Exception("Unsupported member load in moving_load in \"RotateAndMoveMemberLoads\".");
                }
            }

            /// <summary>
            /// Only variable force components are accepted; a concentrated component throws. A null
            /// array leaves the matching member unchanged. The same arrays are handed to every
            /// variable component in the loop.
            /// </summary>
            public void SetMemberLoadsValuesAndDistances(double[] values, double[] distances)
            {
                switch (this)
                {
                    case MemberLoad_Force mlf:

                        for (int cIx = 0; cIx < mlf.components.Count; cIx++)
                        {
                            switch (mlf.components[cIx])
                            {
                                case MemberLoad_variable_force variable_force:

                                    // The member is set by its name as a string, so renaming the
                                    // member on the variable force classes would break this call
                                    // at run time, not at compile time.
                                    if (values != null) Functions.SetObjectValueByName(variable_force, "values", values);
                                    if (distances != null) Functions.SetObjectValueByName(variable_force, "distances", distances);

                                    break;
                                case MemberLoad_variable_local_force variable_local_force:

                                    if (values != null) Functions.SetObjectValueByName(variable_local_force, "values", values);
                                    if (distances != null) Functions.SetObjectValueByName(variable_local_force, "distances", distances);

                                    break;
                                default:
                                    throw new Exception("Unsupported member load force in moving_load \"SetMemberLoadsValuesAndDistances\".");
                            }
                        }

                        break;
                    default:
                        throw new Exception("Unsupported member load in moving_load in \"SetMemberLoadsValuesAndDistances\".");
                }
            }

            #endregion

        }

        #endregion

    }
}
