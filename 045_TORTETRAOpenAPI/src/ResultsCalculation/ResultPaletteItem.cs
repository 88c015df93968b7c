using System;

namespace TORTETRA.OpenAPI.ResultsCalculation
{
    /// <summary>
    /// Class for storing Guids and calculation type.
    /// Data_Source -> Data-source (Beam result palette; node result palette; ...), Result_Presentor_Creator -> Extreme (tag)
    /// Tag CalculationType : "-1" = "WithoutLoadcaseOrCombi" / "0" = "Loadcase" / "1" = "Combination" / "2" = "StatGroup"
    /// Special version for reaction/intensity in supports with CalculateLoadCase flag.
    /// </summary>
    class ResultPaletteItem
    {
        /// <summary>
        /// Immutable after construction. CalculateLoadCase true means the request is sent even for
        /// a single load case.
        /// </summary>
        public ResultPaletteItem(Guid dataSource, Guid resultPresentCreator, int calculationType, bool calculateLoadCase)
        {
            DataSource = dataSource;
            ResultPresentCreator = resultPresentCreator;
            CalculationType = calculationType;
            CalculateLoadCase = calculateLoadCase;
        }

        /// <summary>
        /// Written twice into the request, as both DataSource and ResultGUID.
        /// </summary>
        public Guid DataSource { get; }
        public Guid ResultPresentCreator { get; }
        public int CalculationType { get; }
        public bool CalculateLoadCase { get; }
    }
}
