/*
 * Stores a support's stage settings: an internal-support flag, a move-to-design-position flag and
 * a vertical displacement, all starting at false or 0. Each setter calls Modify on every
 * assignment without comparing to the old value.
 */
using CI.DataModel;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    public class SupportStageAttribute: PersistentBase, ISupportStageAttribute
    {
        bool internalSupport;
        bool toDesignPosition;
        double displacementZ;

        public SupportStageAttribute() : base()
        {
            this.internalSupport = false;
            this.toDesignPosition = false;
            this.displacementZ = 0;
        }

        public bool InternalSupport
        {
            get { return internalSupport; }
            set { internalSupport = value; this.Modify(); }
        }

        public bool ToDesignPosition
        {
            get { return toDesignPosition; }
            set { toDesignPosition = value; this.Modify(); }
        }

        public double DisplacementZ
        {
            get { return displacementZ; }
            set { displacementZ = value; this.Modify(); }
        }

        public override object Clone()
        {
            // The result of base.Clone is cast with as, so it is null if the base returns some
            // other type.
            SupportStageAttribute clone = base.Clone() as SupportStageAttribute;
            return clone;
        }
    }

}
