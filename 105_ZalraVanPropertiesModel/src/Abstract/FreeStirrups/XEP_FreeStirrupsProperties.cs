/*
 * Declares a single free stirrup and a dictionary of such stirrups. A stirrup carries stirrup data
 * and a list of branches, with an ID, a name and XML persistence. Both levels build models for
 * drawing. XEP_MaterialPreparator4SectionAddData rewrites StirrupData.Material in place when the
 * materials file rejects it.
 */
using System.Collections.Generic;
using PrideLor.Exceptions;
using PrideLor.SharedInterface;
using PrideLor.Utility;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Concrete.Reinforcement4General;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

namespace ZalraVanProperties.Model.Abstract.FreeStirrups
{
    public interface IXEP_FreeStirrupProperties : IXEP_IHaveID, IXEP_IHaveName, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        IXEP_StirrupData StirrupData { get; set; }
        IList<IXEP_StirrupBranch> Branches { get; set; }

        void PrepareName();
        IXEP_FreeStirrup CreateModel4Draw();
    }

    public interface IXEP_FreeStirrupsProperties : IXEP_DictionaryManager<IXEP_FreeStirrupProperties>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        IXEP_FreeStirrups CreateModel4Draw();
    }
}
