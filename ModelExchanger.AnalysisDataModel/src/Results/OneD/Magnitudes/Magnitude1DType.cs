namespace ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes
{
    /// <summary>
    /// The kind of a result magnitude in a section of a 1D member.
    /// </summary>
    public enum Magnitude1DType
    {
        InternalForces,
        Deformation,
        ReinforcementDesign
    }
}
