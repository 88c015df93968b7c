namespace ModelExchanger.AnalysisDataModel.Enums
{
    /// <summary>
    /// What a reader does with a model it read: only check it, or check it and correct what it can.
    /// </summary>
    public enum AnalysisModelImportValidity
    {
        Check,
        CheckAndCorrect
    }
}
