/*
 * Declares a single free bar and a dictionary of such bars. A bar carries its position, diameter,
 * material, detailing flag, ID and name. Both the bar and the dictionary persist through XML and
 * build models for drawing. XEP_MaterialPreparator4SectionAddData rewrites a bar's Material in
 * place.
 */
using PrideLor.SharedInterface;
using PrideLor.Utility;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.Reinforcement4General;

namespace ZalraVanProperties.Model.Abstract.FreeBars
{
    public interface IXEP_FreeBarProperties : IXEP_XmlElemReader, IXEP_XmlElemCreator, IXEP_IHaveID, IXEP_IHaveName
    {
        double PositionY { get; set; }
        double PositionZ { get; set; }
        double BarDiameter { get; set; }
        bool Detailing { get; set; }
        string Material { get; set; }


        IXEP_FreeBar CreateModel4Draw();
        void PrepareName();
    }

    public interface IXEP_FreeBarsProperties : IXEP_DictionaryManager<IXEP_FreeBarProperties>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        IXEP_FreeBars CreateModel4Draw();
    }
}
