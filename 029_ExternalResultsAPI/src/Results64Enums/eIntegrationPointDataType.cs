/*
 * Selects whether integration point data holds stresses or strains; default is stress.
 */
namespace Results64Enums {
  public enum eIntegrationPointDataType {
    eIntegrationPointDataType_Stress = 0,
    eIntegrationPointDataType_Strains = 1
  }
}
