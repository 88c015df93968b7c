/*
 * Base for supports that refer to the supported member by ApiGuid. It carries a constraint type
 * and a stiffness for each of six components: X, Y, Z, Rx, Ry and Rz. The constructor starts every
 * component as Rigid with stiffness 1.0. Derived constructors call it implicitly, so a LineSupport
 * built from just an id and a name already has those values.
 */
namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    public class SupportBase : StructureEntity
    {
        public SupportBase()
        {
            ConstraintX = OpenAPIEnums.eConstraintType.Rigid;
            ConstraintY = OpenAPIEnums.eConstraintType.Rigid;
            ConstraintZ = OpenAPIEnums.eConstraintType.Rigid;
            ConstraintRx = OpenAPIEnums.eConstraintType.Rigid;
            ConstraintRy = OpenAPIEnums.eConstraintType.Rigid;
            ConstraintRz = OpenAPIEnums.eConstraintType.Rigid;
            StiffnessX = 1.0;
            StiffnessY = 1.0;
            StiffnessZ = 1.0;
            StiffnessRx = 1.0;
            StiffnessRy = 1.0;
            StiffnessRz = 1.0;
        }

        public ApiGuid Member { get; set; }
        public OpenAPIEnums.eConstraintType ConstraintX { get; set; }
        public OpenAPIEnums.eConstraintType ConstraintY { get; set; }
        public OpenAPIEnums.eConstraintType ConstraintZ { get; set; }
        public OpenAPIEnums.eConstraintType ConstraintRx { get; set; }
        public OpenAPIEnums.eConstraintType ConstraintRy { get; set; }
        public OpenAPIEnums.eConstraintType ConstraintRz { get; set; }
        public double StiffnessX { get; set; }
        public double StiffnessY { get; set; }
        public double StiffnessZ { get; set; }
        public double StiffnessRx { get; set; }
        public double StiffnessRy { get; set; }
        public double StiffnessRz { get; set; }
    }
}
