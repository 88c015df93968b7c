/*
 * Chooses how a deformation key is picked; Count equals the number of members.
 */
namespace Results64Enums {
  public enum eDeformationKeyMethod {
    eDeformationKeyMethod_Undefined = 0,
    eDeformationKeyMethod_MaxGlobalValue = 1,
    eDeformationKeyMethod_MaxMemberValue = 2,
    eDeformationKeyMethod_Count = 3
  }
}
