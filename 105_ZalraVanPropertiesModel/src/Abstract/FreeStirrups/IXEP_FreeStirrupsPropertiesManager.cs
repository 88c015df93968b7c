/*
 * Dictionary of free-stirrup property groups that can be read from and written to XML. A stirrup
 * is added by shape ID with a material, an angle and a branch list, and removed by shape ID.
 */
using System.Collections.Generic;
using PrideLor.Utility;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.Reiforcement4Layout;

namespace ZalraVanProperties.Model.Abstract.FreeStirrups
{
    public interface IXEP_FreeStirrupsPropertiesManager : IXEP_DictionaryManager<IXEP_FreeStirrupsProperties>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        void AddStirrup(int shapeID, string material, double angle, IList<IXEP_StirrupBranch> branches);
        void RemoveStirrup(int shapeID, IXEP_FreeStirrupProperties prop);
    }
}
