namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Profile library ids of the main program's 2021 catalogue that the conversion treats apart.
    /// </summary>
    public enum ProfileLibraryIdTortetra2021
    {
        /// <summary>
        /// The profile whose second parameter is kept in millimetres by the main program.
        /// </summary>
        ProfileId1800 = 1800,
    }
}
