using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// How one degree of freedom is held: its kind and, for a flexible one, its stiffness.
    /// </summary>
    public class Constraint<TStiffness>
    {
        public Constraint()
        {
        }

        public Constraint(ConstraintType type, TStiffness stiffness)
        {
            Type = type;
            Stiffness = stiffness;
        }

        public ConstraintType Type { get; set; }

        public TStiffness Stiffness { get; set; }
    }

    /// <summary>
    /// A constraint with a stiffness and the capacity it carries at most.
    /// </summary>
    public class Constraint<TStiffness, TCapacity> : Constraint<TStiffness>
    {
        public Constraint()
        {
        }

        public Constraint(ConstraintType type, TStiffness stiffness, TCapacity capacity) : base(type, stiffness)
        {
            Capacity = capacity;
        }

        public TCapacity Capacity { get; set; }
    }
}
