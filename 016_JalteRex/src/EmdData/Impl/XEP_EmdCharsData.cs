/*
 * Converts five numeric values (dy, dz, cYUCS, cZUCS, alpha) to and from an element named "Chars",
 * with one attribute per value under the same name. CreateEmdElement writes them with
 * double.ToString, and CreateFromEmdElement reads them back through GetDoubleValue.
 * CheckElemStructure checks an element with an exact-attribute checker that is tagged with the
 * file name.
 */
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdData.Interface;
using JalteRex.General;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
namespace JalteRex.EmdData.Impl
{
    class XEP_EmdCharsData : IXEP_EmdCharsData, IXEP_EmdElemConvertor
    {
        public double dy { get; set; }
        public double dz { get; set; }
        public double cYUCS { get; set; }
        public double cZUCS { get; set; }
        public double alpha { get; set; }

        private void Create()
        {
            
        }

        public IXEP_EmdElement CreateEmdElement()
        {
             IXEP_EmdElement _elem = XEP_EmdFactory.CreateEmdElement();
            _elem.Name = "Chars";
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("dy", dy.ToString()));
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("dz", dz.ToString()));
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("cYUCS", cYUCS.ToString()));
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("cZUCS", cZUCS.ToString()));
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("alpha", alpha.ToString()));
            return _elem;
        }
        

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Reads by attribute name in the same order that CreateEmdElement writes them, so the
            // names here and there must match exactly.
            dy = elem.GetAttribute("dy").GetDoubleValue();
            dz = elem.GetAttribute("dz").GetDoubleValue();
            cYUCS = elem.GetAttribute("cYUCS").GetDoubleValue();
            cZUCS = elem.GetAttribute("cZUCS").GetDoubleValue();
            alpha = elem.GetAttribute("alpha").GetDoubleValue();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // This convertor uses the exact-attribute checker type, where the other convertors use
            // the base checker with a list of essential names; no attribute list is passed here.
            IXEP_ElemChecker _checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eExactAttChecker);
            _checker.FileName = emdFileName;
            _checker.Name = "Chars";
            _checker.CheckElem(elem);
            return _checker;
        }
    }
}
