namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Enum to define the type of Information for the Model Exchange.
    /// </summary>
    public enum AdmModelExchangeInformationType
    {
        /// <summary>
        /// Not supported Load Group type in Tortetra Model
        /// 
        /// </summary>
        NotSupportedLoadGroupType,

        /// <summary>
        /// Not supported cross section for Cross Section Stair.
        /// <para>Possible to have cross sections not supported by Cross Section Stair.</para>
        /// </summary>
        NotSupportedCssExport,

        /// <summary>
        /// Not supported eccentricity in EZ cross section stair import
        /// <para> In the EZ file is possible do define eccentricity in Y or Z for Cross Section Stair without define in Cross Section Stair.</para>
        /// <para> In this case the new Cross Section is not the same</para>
        /// </summary>
        NotSupportedEccentricityEzImport,

        /// <summary>
        /// Not supported type of connection in rib generation
        /// </summary>
        Rib_NotSupportedTypeConnection,

        /// <summary>
        /// Invalid manufactured cross section not find during import, use by default IPE200 cross section
        /// </summary>
        InvalidManufacturedCssNotFindUsedDefaultIPE200Import,

        /// <summary>
        /// Load type not supported by Tortetra
        /// </summary>
        NotSupportedLoadTypeExport,

        /// <summary>
        /// Not supported global property for REL_CONNECT_RIGID_MEMBERS in ADM model export
        /// </summary>
        NotSupportedRelConnectsRigidMemberExport,

        /// <summary>
        /// Not supported global property for REL_CONNECT_RIGID_MEMBERS in ADM model import
        /// </summary>
        NotSupportedRelConnectsRigidMemberImport,

        /// <summary>
        /// Not supported information in the Model Info in Adm model export
        /// </summary>
        NotSupportedModelInfoExport,

        /// <summary>
        /// Not supported information in the Model Info in Adm model import
        /// </summary>
        NotSupportedModelInfoImport,
        CrossLinkNotSupported,
        EdgeConnectionWarning,
        Warning,
        SurfaceActionRotationAngleWarning,
    }
}
