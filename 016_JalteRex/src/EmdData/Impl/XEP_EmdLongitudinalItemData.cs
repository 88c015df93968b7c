/*
 * Builds the element for one longitudinal item: an element named after the item, with child
 * elements Diameter, TypeOfCover and Cover in that order. Each child carries its value as text
 * under the attribute "NoNameAttribut".
 */
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using System;
using PrideLor.Exceptions;

namespace JalteRex.EmdData.Impl
{
    public class XEP_EmdLongitudinalItemData : IXEP_EmdLongitudinalItemData
    {
        public IXEP_EmdElement CreateEmdElement(IXEP_LongitudinalItemIO longiItemIO)
        {
            // The null check comes before Name or any other member of the item is read.
            XEP_Exceptions.CheckNull<ArgumentException>(longiItemIO);

            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            element.Name = longiItemIO.Name;

            IXEP_EmdElement dbarElem = XEP_EmdFactory.CreateEmdElement();
            dbarElem.Name = "Diameter";
            // Each value is written through its own ToString() with no format argument.
            dbarElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longiItemIO.Diameter.ToString()));

            IXEP_EmdElement typeOfCoverElem = XEP_EmdFactory.CreateEmdElement();
            typeOfCoverElem.Name = "TypeOfCover";
            typeOfCoverElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longiItemIO.TypeOfCover.ToString()));

            IXEP_EmdElement coverElem = XEP_EmdFactory.CreateEmdElement();
            coverElem.Name = "Cover";
            coverElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longiItemIO.Cover.ToString()));

            element.Elements.Add(dbarElem);
            element.Elements.Add(typeOfCoverElem);
            element.Elements.Add(coverElem);
            return element;
        }
    }
}
