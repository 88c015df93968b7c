namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents an input for the attck of corrosion
    /// </summary>
    public interface IXEP_CorrosionAttack
    {
        /// <summary>
        /// 1 if check corrosion attck, 0 - if not
        /// </summary>
        int Carbonation { get; set; }

        /// <summary>
        /// Flag of check corrosion attck by the chlorides,
        /// 1 if check corrosion attck, 0 - if not
        /// </summary>
        int Chlorides { get; set; }

        /// <summary>
        /// 1 if check corrosion attck, 0 - if not
        /// </summary>
        int ChloridesFromSea { get; set; }

        /// <summary>
        /// 1 if check corrosion attck, 0 - if not
        /// </summary>
        int FreezeThaw { get; set; }

        /// <summary>
        /// 1 if check corrosion attck, 0 - if not
        /// </summary>
        int Chemical { get; set; }
    }
}
