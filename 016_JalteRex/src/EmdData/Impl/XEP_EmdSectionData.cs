/*
 * Stores one section record, an ID and four doubles, and maps it to and from a generic element
 * named "Section". CreateEmdElement and CheckElemStructure both enumerate the public instance
 * properties by reflection, so every public property is written as an attribute and is required as
 * essential by the check. CreateFromEmdElement instead reads the five properties one by one, under
 * names taken from lambda expressions. A new public property would therefore be written and
 * demanded at once, but would be read back only after a matching line is added to
 * CreateFromEmdElement.
 */
namespace JalteRex.EmdData.Impl
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Collections.Generic;

    using General.Interface;
    using Infrastructure;
    using Interface;
    using EmdElemCheckers.Interface;
    using EmdElemCheckers;
    using ResTrans = ResTrans.Resources;
    using EmdFiles.Impl;

    using PrideLor.PropertySupport;

    internal class XEP_EmdSectionData : IXEP_EmdSectionData
    {
        public const String c_elemName = "Section";

        public XEP_EmdSectionData()
        {
            ID = 0;
            Dx = 0;
            X = 0;
            Y = 0;
            Z = 0;
        }

        public long ID { get; set; }
        public double Dx { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = c_elemName;
            // Each property becomes an attribute of the same name holding its ToString text; .NET
            // does not guarantee the order GetProperties returns, so the attribute order is not
            // fixed.
            foreach (PropertyInfo info in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(info.Name, info.GetValue(this, null).ToString()));
            }

            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // The element name must match "Section" before any attribute is read.
            XEP_BaseEmdFile.CheckName(elem.Name, c_elemName);

            ID = elem.GetAttribute(XEP_PropertySupport.ExtractPropertyName(() => ID)).GetIntValue();
            Dx = elem.GetAttribute(XEP_PropertySupport.ExtractPropertyName(() => Dx)).GetDoubleValue();
            X = elem.GetAttribute(XEP_PropertySupport.ExtractPropertyName(() => X)).GetDoubleValue();
            Y = elem.GetAttribute(XEP_PropertySupport.ExtractPropertyName(() => Y)).GetDoubleValue();
            Z = elem.GetAttribute(XEP_PropertySupport.ExtractPropertyName(() => Z)).GetDoubleValue();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, String emdFileName)
        {
            IXEP_ElemChecker elemChecker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            elemChecker.FileName = emdFileName;
            elemChecker.Name = c_elemName;

            IList<String> list = new List<String>();
            foreach (PropertyInfo info in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                list.Add(info.Name);
            }
            elemChecker.AddAttNameEssential(list.ToArray());
            elemChecker.CheckElem(elem);

            return elemChecker;
        }
    }
}
