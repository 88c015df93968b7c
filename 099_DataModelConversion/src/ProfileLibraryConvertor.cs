/*
 * Maps a ProfileLibrary value to the library GUID stored on Module1. Any value not listed falls
 * back to one default GUID.
 */
using DataModelConversion.ConversionUtils.Enums;

namespace DataModelConversion
{
    public class ProfileLibraryConvertor
    {
        /// <summary>
        /// The private constructor keeps the class from being created; it is used through its
        /// static method.
        /// </summary>
        private ProfileLibraryConvertor()
        { }

        public static _GUID ConvertProfileLibrary(ProfileLibrary catLibId)
        {
            switch (catLibId)
            {
                case ProfileLibrary.cClimaxLGuid:
                    return Module1._GUID_f90f8b2c_2342_11d5_b6a2_000000000000;

                case ProfileLibrary.cEurocodeCoreCatalogGuid:
                    return Module1._GUID_30c746e6_0c70_11d5_b64d_000000000000;

                case ProfileLibrary.cfibersec_lguid:
                    return Module1._GUID_d2a140e1_535b_464e_a2ca_2d9eeac816b7;
                case ProfileLibrary.csweden_lguid:
                    return Module1._GUID_3186612e_8983_48fa_803b_b3d4b9b2e558;
                case ProfileLibrary.ctubes_lguid:
                    return Module1._GUID_2acb3d45_d25c_4595_aa7b_6bf7b7e1be22;
                case ProfileLibrary.cBamnameSectionLibrary:
                    return Module1._GUID_c714a615_192a_11d5_b679_000000000000;
                // Covers every enum member not listed above, including integers cast to
                // ProfileLibrary outside its defined members.
                default:
                    return Module1._GUID_9c0046b0_3ba1_489e_bc41_69bf5830a1b9;

            }
        }
    }
}
