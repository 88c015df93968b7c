namespace DataModelConversion.ConversionUtils.Enums
{
    /// <summary>
    /// Enum <c>TortetraProfileLibraryId</c> defines Id of profile in Tortetra internal cross-sections libraries.
    /// </summary>
    public enum TortetraProfileLibraryId
    {
        /// <summary>
        /// Not used cross-section
        /// </summary>
        NotUsed = -1,

        /// <summary>
        /// Double rectangle cross-section
        /// </summary>
        DoubleRectangle = 2,

        /// <summary>
        /// Triple rectangle cross-section
        /// </summary>
        TripleRectangle = 3,

        /// <summary>
        /// Rectangle cross-section with plates Cross-section
        /// </summary>
        RectangleWithPlates = 10,

        /// <summary>
        /// Double rectangle cross-section with plates
        /// </summary>
        DoubleRectangleWithPlates = 12,

        /// <summary>
        /// Double box cross-section
        /// </summary>
        DoubleBox = 15,

        /// <summary>
        /// I-Section Cross-section
        /// </summary>
        ISection = 100,

        /// <summary>
        /// I-Section with haunch cross-section
        /// </summary>
        ISectionWithHaunch = 101,

        /// <summary>
        /// Rectangle cross-section
        /// </summary>
        Rectangle = 102,

        /// <summary>
        /// Circle cross-section
        /// </summary>
        Circle = 103,

        /// <summary>
        /// Oval cross-section
        /// </summary>
        Oval = 104,

        /// <summary>
        /// T-Section cross-section
        /// </summary>
        TSection = 105,

        /// <summary>
        /// L-Section cross-section
        /// </summary>
        LSection = 106,

        /// <summary>
        /// U-Section cross-section
        /// </summary>
        USection = 107,

        /// <summary>
        /// Tube cross-section
        /// </summary>
        Pipe = 108,

        /// <summary>
        /// X Section cross-section
        /// </summary>
        XSection = 109,

        /// <summary>
        /// Z Section cross-section
        /// </summary>
        ZSection = 110,

        /// <summary>
        /// C Section cross-section
        /// </summary>
        CSection = 112,

        /// <summary>
        /// Box cross-section
        /// </summary>
        Box = 113,

        /// <summary>
        /// Polygon cross-section
        /// </summary>
        Polygon = 114,

        /// <summary>
        /// L-Section Opposite cross-section
        /// </summary>
        LSectionOpposite = 206,

        /// <summary>
        /// Rolled I cross-section
        /// </summary>
        IRolled = 300,

        /// <summary>
        /// Tube cross-section
        /// </summary>
        Tube = 301,

        /// <summary>
        /// Angle cross-section
        /// </summary>
        Angle = 303,

        /// <summary>
        /// Channel profile cross-section
        /// </summary>
        Channel = 304,

        /// <summary>
        /// T profile cross-section
        /// </summary>
        TTee = 305,

        /// <summary>
        /// Rolled I asymmetric cross-section
        /// </summary>
        IRolledAsymmetric = 308,

        /// <summary>
        /// Z Section Cross-section
        /// </summary>
        ZZee = 309,

        /// <summary>
        /// Cold-formed channel Cross-section
        /// </summary>
        ColdFormedChannel = 310,

        /// <summary>
        /// Cold-formed channel with lips Cross-section
        /// </summary>
        ColdFormedChannelWithLips = 311,

        /// <summary>
        /// Cold-formed Z Cross-section
        /// </summary>
        ColdFormedZee = 312,

        /// <summary>
        /// Double I pair Cross-section
        /// </summary>
        Pairs_DoubleISection = 400,

        /// <summary>
        /// Double channel FTF pair Cross-section
        /// </summary>
        Pairs_DoubleChannelFtf = 401,

        /// <summary>
        /// Double channel BTB pair Cross-section
        /// </summary>
        Pairs_DoubleChannelBtb = 402,

        /// <summary>
        /// Starred angle pair Cross-section
        /// </summary>
        Pairs_StarredAngle = 404,

        /// <summary>
        /// Double angle BTB pair Cross-section
        /// </summary>
        Pairs_DoubleAngleBtb = 408,

        /// <summary>
        /// Double angle FTF pair Cross-section
        /// </summary>
        Pairs_DoubleAngleFtf = 405,

        /// <summary>
        /// Double angle BTB long legs pair Cross-section
        /// </summary>
        Pairs_DoubleAngleBtbLl = 403,

        /// <summary>
        /// Double angle FTF long legs pair Cross-section
        /// </summary>
        Pairs_DoubleAngleFtfLl = 409,

        /// <summary>
        /// Four angle BTB pair Cross-section
        /// </summary>
        Pairs_FourAngleBtb = 406,

        /// <summary>
        /// Four rolled angle FTF pair Cross-section
        /// </summary>
        Pairs_FourAngleFtf = 407,

        /// <summary>
        /// Four rolled angle I pair Cross-section
        /// </summary>
        Pairs_FourAngleI = 412,

        /// <summary>
        /// Double pipe pair Cross-section
        /// </summary>
        Pairs_DoublePipe = 411,
    }
}
