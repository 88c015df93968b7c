/*
 * Pairs an int Type with a stiffness of any value type.
 */
namespace DataModelDataAccess.Subtypes
{
    public class Constraint<TStiffness> where TStiffness : struct
    {
        public int Type { get; set; }

        public TStiffness Stiffness { get; set; }
    }
}
