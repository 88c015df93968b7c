using GarveNor;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// Spring constants of the soil under a surface support; surface supports refer to it by UniqueName.
    /// </summary>
    public class Subsoil : IHasName
    {
        public string Name { get; set; }

        public string UniqueName => Name;

        public string Description { get; set; }

        public SpecificWeight C1X { get; set; }

        public SpecificWeight C1Y { get; set; }

        public string C1Z { get; set; }

        public SpecificWeight Stiffness { get; set; }

        public ForcePerLength C2X { get; set; }

        public ForcePerLength C2Y { get; set; }
    }
}
