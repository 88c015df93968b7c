/*
 * Holds a combination's id, name and type, set once in the constructor and exposed read-only
 * through IXEP_CombiInfo, since the setters are private.
 */
namespace XEP_SectionCheckServices.Entities
{
    #region using
    using XEP_SectionCheckInterfaces.Sdf;
    #endregion

    public class XEP_CombiInfo : IXEP_CombiInfo
    {
        #region Constructors

        public XEP_CombiInfo(int combiId, string name, int combiType)
        {
            CombiID = combiId;
            Name = name;
            CombiType = combiType;
        }

        #endregion

        #region Implementation of IXEP_CombiInfo

        public int CombiID { get; private set; }

        public string Name { get; private set; }

        public int CombiType { get; private set; }

        #endregion
    }
}
