/*
 * Ties a cross-section to a one-dimensional element for construction-stage analysis, together with
 * per-part information keyed by integer. The cross-section and element setters compare references
 * and call Modify only when a different object is assigned. Part information is held in a
 * dictionary that starts empty and can be replaced wholesale only from inside the assembly.
 */
using System.Collections.Generic;
using CI.DataModel;
using CI.StructModel.Primitive3D.Geometry;
using CI.StructModel.Structure;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Libraries.CrossSection;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    class ConstructionStageCrossSection : ElementBase, IConstructionStageCrossSection
    {
        private ICrossSection crossSection;
        private IElement1D element1D;
        private IDictionary<int, ICrossSectionPartInfo> crossSectionParts;

        public ConstructionStageCrossSection()
            : base()
        {
            this.crossSection = null;
            this.element1D = null;
            // Starts empty rather than null, so callers can add parts without checking.
            this.crossSectionParts = new Dictionary<int, ICrossSectionPartInfo>();
        }

        public ICrossSection CrossSection
        {
            get
            {
                return this.crossSection;
            }
            set
            {
                if (this.crossSection != value)
                {
                    this.crossSection = value;
                    this.Modify();
                }
            }
        }

        public IElement1D Element1D
        {
            get
            {
                return this.element1D;
            }
            set
            {
                if (this.element1D != value)
                {
                    this.element1D = value;
                    this.Modify();
                }
            }
        }

        public IDictionary<int, ICrossSectionPartInfo> CrossSectionParts
        {
            get { return this.crossSectionParts; }
            // Replacing the dictionary calls Modify, but adding or removing entries in the
            // returned dictionary does not.
            internal set
            {
                if (this.crossSectionParts != value)
                {
                    this.crossSectionParts = value;
                    this.Modify();
                }
            }
        }
    }
}
