namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// One load case of a combination with its factor and multiplier.
    /// </summary>
    public class StructuralLoadCombinationDataBase<TLoadCase>
    {
        public StructuralLoadCombinationDataBase()
        {
        }

        public StructuralLoadCombinationDataBase(TLoadCase loadCase, double factor, double multiplier)
        {
            LoadCase = loadCase;
            Factor = factor;
            Multiplier = multiplier;
        }

        public TLoadCase LoadCase { get; set; }

        public double Factor { get; set; }

        public double Multiplier { get; set; }
    }
}
