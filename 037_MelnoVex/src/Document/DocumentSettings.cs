using IxveTix;

namespace MelnoVex.Document
{
    /// <summary>
    /// What every table, equation and picture of one document shares: where it is written, the
    /// picture format, the units and the log.
    /// </summary>
    public class DocumentSettings
    {
        public DocumentSettings(CalculationInputData projectData)
        {
            ProjectData = projectData;
            IO = projectData.DCEIO;
            UnitSystem = projectData.UnitSystem;
            OutputFormat = projectData.OutputFormat;
            MaximumPresentValue = projectData.MaximumPresentValue;
            ExtendexOutputFromAB = projectData.ExtendedOutput;
        }

        public CalculationInputData ProjectData { get; }

        public DceIo IO { get; }

        public UnitSystem UnitSystem { get; }

        public OutputFormat OutputFormat { get; }

        public EPictureTypes PictureType { get; set; } = EPictureTypes.SVG;

        public double? MaximumPresentValue { get; set; }

        public bool ExtendexOutputFromAB { get; set; }

        public Logger Logger { get; set; } = new Logger();
    }
}
