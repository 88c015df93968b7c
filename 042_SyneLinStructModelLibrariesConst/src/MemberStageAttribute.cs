/*
 * Stores a single diaphragm flag for a member in a stage; the setter calls Modify on every
 * assignment, even when the value is unchanged.
 */
using CI.DataModel;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    public class MemberStageAttribute: PersistentBase, IMemberStageAttribute
    {
        bool isDiafragm;

        public MemberStageAttribute() : base()
        {
            this.isDiafragm = false;
        }

        public bool IsDiafragm
        {
            get { return isDiafragm; }
            set { isDiafragm = value; this.Modify(); }
        }

        public override object Clone()
        {
            // The result of base.Clone is cast with as, so it is null if the base returns some
            // other type.
            MemberStageAttribute clone = base.Clone() as MemberStageAttribute;
            return clone;
        }
    }

}
