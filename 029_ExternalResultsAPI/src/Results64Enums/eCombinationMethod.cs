/*
 * Lists the methods for combining results, with minus one reserved for an undefined method.
 */
namespace Results64Enums {
  public enum eCombinationMethod {
    /// <summary>
    /// Undefined is negative, so the default value zero is Strain rather than Undefined.
    /// </summary>
    eCombinationMethod_Undefined = -1,
    eCombinationMethod_Strain = 0,
    eCombinationMethod_Conservative = 1,
    eCombinationMethod_Slab_Strain = 2,
    eCombinationMethod_OnlyExtremes = 3,
    eCombinationMethod_Node_Strain = 4,
    eCombinationMethod_SlabStress = 5,
    eCombinationMethod_All = 6,
    eCombinationMethod_Strain_Class_Separate = 7,
    eCombinationMethod_FemBase_Strain = 8,
    eCombinationMethod_Strain_Class_ULS_SLS_Separate = 9,
    eCombinationMethod_Strain_Class_SpecificCombiSeparate = 10,
    eCombinationMethod_All_SpecificCombiSeparate = 11,
    eCombinationMethod_StrainNoExtreme = 12
  }
}
