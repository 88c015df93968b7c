/*
 * Holds the data for one cross-section part: the stage it belongs to, its material, its age and a
 * NotationalH value. The fields start at their defaults, so stage and material are null and age
 * and NotationalH are 0 until set. Each setter calls Modify only when the new value differs,
 * comparing references for the stage and material and using IsEqual for the doubles.
 */
using CI;
using CI.DataModel;
using CI.StructModel.Structure;
using CI.StructModel.Loading;
using CI.StructModel.Libraries.Material;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    class CrossSectionPartInfo : PersistentBase, ICrossSectionPartInfo
    {
        private IConstructionStage stage;
        private IMaterial material;
        private double age;
        private double notationalH;

        public IConstructionStage Stage
        {
            get { return this.stage; }
            set
            {
                if (this.stage != value)
                {
                    this.stage = value;
                    this.Modify();
                }
            }
        }

        public IMaterial Material
        {
            get { return this.material; }
            set
            {
                if (this.material != value)
                {
                    this.material = value;
                    this.Modify();
                }
            }
        }

        public double Age
        {
            get { return this.age; }
            set
            {
                // IsEqual decides what counts as a change, so a value it treats as equal leaves
                // the object unmodified.
                if (!this.age.IsEqual(value))
                {
                    this.age = value;
                    this.Modify();
                }
            }
        }

        public double NotationalH
        {
            get { return this.notationalH; }
            set
            {
                if (!this.notationalH.IsEqual(value))
                {
                    this.notationalH = value;
                    this.Modify();
                }
            }
        }
    }
}
