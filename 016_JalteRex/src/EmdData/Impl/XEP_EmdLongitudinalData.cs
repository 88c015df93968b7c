/*
 * Keeps a list of longitudinal items and writes it as an element named "Longitudinal", with one
 * child per item named after that item. Each child holds three elements, Diameter, TypeOfCover and
 * Cover, each carrying its value as text under the attribute "NoNameAttribut". This is the same
 * shape XEP_EmdLongitudinalItemData builds for a single item.
 */
using System.Collections.Generic;
using PrideLor.Exceptions;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    internal class XEP_EmdLongitudinalData : IXEP_EmdLongitudinalData
    {
        private List<IXEP_LongitudinalItemIO> m_longItems;

        public void CreateFrom(IXEP_LongitudinalIO longitudinalIO)
        {
            // Only the reference returned by LongItems is stored; no copy is made here.
            m_longItems = longitudinalIO.LongItems;
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            element.Name = "Longitudinal";

            // m_longItems is null until CreateFrom runs, and foreach over null throws, so
            // CreateFrom must come first.
            foreach (var item in m_longItems)
            {
                IXEP_EmdElement nameElem = XEP_EmdFactory.CreateEmdElement();
                nameElem.Name = item.Name;

                IXEP_EmdElement dbarElem = XEP_EmdFactory.CreateEmdElement();
                dbarElem.Name = "Diameter";
                dbarElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", item.Diameter.ToString()));

                IXEP_EmdElement typeOfCoverElem = XEP_EmdFactory.CreateEmdElement();
                typeOfCoverElem.Name = "TypeOfCover";
                typeOfCoverElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", item.TypeOfCover.ToString()));

                IXEP_EmdElement coverElem = XEP_EmdFactory.CreateEmdElement();
                coverElem.Name = "Cover";
                coverElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", item.Cover.ToString()));

                nameElem.Elements.Add(dbarElem);
                nameElem.Elements.Add(typeOfCoverElem);
                nameElem.Elements.Add(coverElem);

                element.Elements.Add(nameElem);
            }

            return element;
        }
    }
}
