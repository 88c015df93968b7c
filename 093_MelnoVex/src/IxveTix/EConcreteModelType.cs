/*
 * Concrete model kinds with implicit values numbered from zero in declaration order, so inserting
 * or reordering members changes the numbers.
 */
namespace IxveTix
{
    public enum EConcreteModelType
    {
        eLinear,
        eShortTerm,
        eLongTerm,
        eInitialReinf,
        eConcrNonLinear,
        eConcrElastic,
        eConcrConcrete,
        eStabilized,
        eMonotonous,
        Short,
        Long,
        SLSConstantCreepParameter,
        ULSConstantCreepParameter,
        TimeDependentCreep
    }
}
