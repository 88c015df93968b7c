namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Individual implementation class for material with the individual rules inside
    /// </summary>
    public class UpdateStrategyDataMaterial : UpdateStrategyData
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public UpdateStrategyDataMaterial()
        {
            // Materials are not deleted and recreated on update. The Material strategy type
            // defines how their Guid is handled.
            IsElementForDeleteDuringUpdate = false;
            UpdateStrategyType = UpdateStrategyType.Material;
        }

        #endregion
    }
}
