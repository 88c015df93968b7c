namespace DataModelConversion.ConversionUtils.SafExchange
{
    /// <summary>
    /// Saf exchange state.
    /// </summary>
    public enum SafExchangeState
    {
        /// <summary>
        /// Error with exchange input.
        /// </summary>
        InvalidInput,

        /// <summary>
        /// Exchange error Tortetra to Nordevan.
        /// </summary>
        ErrorTortetraNordevan,

        /// <summary>
        /// Exchange error Nordevan to Adm.
        /// </summary>
        ErrorNordevanAdm,

        /// <summary>
        /// Exchange error Nordevan.
        /// </summary>
        ErrorNordevan,

        /// <summary>
        /// Exchange error Adm.
        /// </summary>
        ErrorAdm,

        /// <summary>
        /// Exchange error Adm to Saf.
        /// </summary>
        ErrorAdmSaf,

        /// <summary>
        /// Exchange OK.
        /// </summary>
        Ok,

        /// <summary>
        /// Tranformation wasn't don`t.
        /// </summary>
        NotDone,

        ErrorValidationNordevanAdm,

        ErrorValidationAdm,

    }
}
