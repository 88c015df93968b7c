/*
 * Base type for a stirrup zone: eight values filled either from an input object or from a
 * "StirrupZone" element, and written back to the input or to a new element. Subclasses override
 * the virtual members to add a zone shape, which is null here. Clear sets the defaults and the
 * constructor calls it, so a subclass override of Clear also runs during construction. Three
 * properties are stored under attribute names that differ from their own: ZoneID as "ID", Material
 * as "@Material" and Coeff as "Coeff_ϕ_m".
 */
namespace JalteRex.EmdData.Impl
{
    using System;

    using Inputs;
    using Interface;
    using Infrastructure;
    using EmdFiles.Impl;
    using General.Interface;
    using ResTrans = ResTrans.Resources;
    using EmdElemCheckers.Interface;
    using EmdElemCheckers;

    using PrideLor.Exceptions;
    using PrideLor.PropertySupport;

    abstract class XEP_EmdStirrupZoneData : IXEP_EmdStirrupZoneData
    {
        public XEP_EmdStirrupZoneData()
        {
            Clear();
        }

        public int ZoneID { get; set; }

        public String Material { get; set; }

        public double ZoneBeg { get; set; }

        public double ZoneEnd { get; set; }

        public int IsAutoCutsCalc { get; set; }

        public int NumCutUser { get; set; }

        public String Position { get; set; }

        public double Coeff { get; set; }

        public virtual IXEP_EmdStirrupZoneShapeData ZoneShape { get { return null; } }

        public virtual void Update(double sectionPos, IXEP_StirrupZoneIO zoneInput)
        {
            // Only the user cut count goes back to the input; sectionPos is not used here.
            zoneInput.NumCut = NumCutUser;
        }

        public virtual void CreateFrom(IXEP_StirrupZoneIO zoneInput, double sectionPos, double zoneBeg, double zoneEnd, int zoneID)
        {
            Material = zoneInput.RefMaterial;

            NumCutUser = zoneInput.NumCut;
            Coeff = zoneInput.Mandrel;
            ZoneBeg = zoneBeg;
            ZoneEnd = zoneEnd;
            ZoneID = zoneID;
            // These two values are fixed rather than taken from the input, so a zone built this
            // way has IsAutoCutsCalc 1 and Position "Current" whatever the input holds.
            IsAutoCutsCalc = 1;
            Position = "Current";
        }

        public virtual IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();

            elem.Name = "StirrupZone";

            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ID", ZoneID.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("@Material", Material));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ZoneBeg", ZoneBeg.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ZoneEnd", ZoneEnd.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("IsAutoCutsCalc", IsAutoCutsCalc.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NumCutUser", NumCutUser.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Position", Position));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Coeff_ϕ_m", Coeff.ToString()));

            return elem;
        }

        public virtual void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Clear first resets every field, including any that a subclass resets in its
            // override, before the attributes overwrite the eight base values.
            Clear();

            this.ZoneID = elem.GetAttribute("ID").GetIntValue();
            this.Material = elem.GetAttribute("@Material").Value;
            this.ZoneBeg = elem.GetAttribute("ZoneBeg").GetDoubleValue();
            this.ZoneEnd = elem.GetAttribute("ZoneEnd").GetDoubleValue();
            this.IsAutoCutsCalc = elem.GetAttribute("IsAutoCutsCalc").GetIntValue();
            this.NumCutUser = elem.GetAttribute("NumCutUser").GetIntValue();
            this.Position = elem.GetAttribute("Position").Value;
            this.Coeff = elem.GetAttribute("Coeff_ϕ_m").GetDoubleValue();
        }

        public virtual IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, String emdFileName)
        {
            IXEP_ElemChecker elemChecker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            elemChecker.FileName = emdFileName;
            elemChecker.Name = "StirrupZone";

            // These eight names must match the ones written by CreateEmdElement and read by
            // CreateFromEmdElement, so a renamed attribute has to be changed in all three methods
            // together.
            elemChecker.AddAttNameEssential("ID",
                "@Material",
                "ZoneBeg",
                "ZoneEnd",
                "IsAutoCutsCalc",
                "NumCutUser",
                "Position",
                "Coeff_ϕ_m");
            elemChecker.CheckElem(elem);

            return elemChecker;
        }

        protected virtual void Clear()
        {
            // These are the defaults for a new object and before each read of an element: ZoneID
            // -1, two user cuts, Coeff 4, IsAutoCutsCalc 1 and Position "Current".
            this.ZoneID = -1;
            this.Material = String.Empty;
            this.ZoneBeg = 0;
            this.ZoneEnd = 0;
            this.IsAutoCutsCalc = 1;
            this.NumCutUser = 2;
            this.Position = "Current";
            this.Coeff = 4;
        }

    }
}
