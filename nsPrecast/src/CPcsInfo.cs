namespace nsPrecast
{
    /// <summary>
    /// Information on a precast element of the production data (PCS); so far only its fill state, which the
    /// planner's database stores per element (tabAttribDormerio.ObjectFillStatus).
    /// </summary>
    public class CPcsInfo
    {
        /// <summary>How far an element is loaded: not yet, as a matrix, as a checked matrix, or onto a trolley.</summary>
        public enum FILLSTATUS
        {
            NotLoaded = 0,
            LoadedAsMatrix = 1,
            LoadedAsMatrixChecked = 2,
            LoadedOnTrolley = 3
        }
    }
}
