namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>ProfileLibraryIdTimber</c> defines type of profile from timber profile library for use when preparing geometry for shell projection.
    /// </summary>
    public enum ProfileLibraryIdTimber
    {
        /// <summary>
        /// Timber profile library Rectangle
        /// </summary>
        Timber_Rectangle = 0,

        /// <summary>
        /// Timber profile library circle
        /// </summary>
        Timber_Circle = 1,

        /// <summary>
        /// Timber profile library 2 rectangle
        /// </summary>
        Timber_2_Rectangles = 2,

        /// <summary>
        /// Timber profile library 3 rectangle
        /// </summary>
        Timber_3_Rectangles = 3,

        /// <summary>
        /// Timber profile library T-Profile
        /// </summary>
        Timber_T_profile = 4,

        /// <summary>
        /// Timber profile library I-Profile asymmetric
        /// </summary>
        Timber_I_non_symmetrical = 5,

        /// <summary>
        /// Timber profile library I-Profile symmetric
        /// </summary>
        Timber_I_symmetrical = 6,

        /// <summary>
        /// Timber profile library 2 rectangle contact
        /// </summary>
        Timber_2_Rectangles_Contact = 7,

        /// <summary>
        /// Timber profile library 3 rectangle contact
        /// </summary>
        Timber_3_Rectangles_Contact = 8,

        /// <summary>
        /// Timber profile library Cross
        /// </summary>
        Timber_Cross = 9,

        /// <summary>
        /// Timber profile library 2+1 element fill
        /// </summary>
        Timber_2_plus_1_El_fill = 10,

        /// <summary>
        /// Timber profile library 2+3 element fill
        /// </summary>
        Timber_2_plus_3_El_fill = 11,

        /// <summary>
        /// Timber profile library 3+2 element fill
        /// </summary>
        Timber_3_plus_2_El_fill = 12,

        /// <summary>
        /// Timber profile library box
        /// </summary>
        Timber_Box = 13,

        /// <summary>
        /// Timber profile library box1
        /// </summary>
        Timber_Box1 = 14,

        /// <summary>
        /// Timber profile library box2
        /// </summary>
        Timber_Box2 = 15,
    }
}
