/*
 * Extends the stirrup zone with a shape sub-object that travels with the zone. Update fills the
 * input's shapes, detailing, torsion and active-state data from the shape, and CreateFrom fills
 * the shape from the input's shapes, detailing and active-state data. In element form the shape is
 * a child named "StirrupZoneShape". The Clear override replaces the shape with a new one from the
 * factory, so every read starts from a fresh shape.
 */
namespace JalteRex.EmdData.Impl
{
    using System;
    
    using Inputs;
    using Interface;
    using Infrastructure;
    using General.Interface;

    using PrideLor.Exceptions;

    using ResTrans = ResTrans.Resources;

    class XEP_EmdStirrupZoneData4Shapes : XEP_EmdStirrupZoneData, IXEP_EmdStirrupZoneData
    {
        public XEP_EmdStirrupZoneData4Shapes()
        { 
            // The base constructor has already run Clear through this override, so this call
            // replaces that shape once more.
            Clear();
        }

        #region IXEP_EmdStirrupZoneData Members

        public override IXEP_EmdStirrupZoneShapeData ZoneShape
        {
            get
            {
                return m_zoneShape;
            }
        }

        public override void Update(double sectionPos, IXEP_StirrupZoneIO zoneInput)
        {
            base.Update(sectionPos, zoneInput);

            zoneInput.Shapes = ZoneShape.Create();
            zoneInput.DetailingInfo = ZoneShape.CreateDetailingInfo();
            zoneInput.TorsionInfo = ZoneShape.CreateTorsionInfo();
            zoneInput.IsActiveInfo = ZoneShape.CreateIsActiveInfo();
        }

        public override void CreateFrom(IXEP_StirrupZoneIO zoneInput, double sectionPos, double zoneBeg, double zoneEnd, int zoneID)
        {
            base.CreateFrom(zoneInput, sectionPos, zoneBeg, zoneEnd, zoneID);

            ZoneShape.CreateFrom(zoneInput.Shapes, zoneInput.DetailingInfo, zoneInput.IsActiveInfo);
        }
        
        public override IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = base.CreateEmdElement();
            
            elem.Elements.Add(ZoneShape.CreateEmdElement());
            
            return elem;
        }

        public override void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();

            // The base read calls Clear again through the override, so the shape is replaced twice
            // before any child is read; an element with no children leaves a fresh shape.
            base.CreateFromEmdElement(elem);
 
            foreach (IXEP_EmdElement subElem in elem.Elements)
            {
                if (subElem.Name == "StirrupZoneShape")
                {
                    // Children are checked under the fixed file name "Reinforcement.emd" rather
                    // than a name passed in.
                    ZoneShape.CheckElemStructure(subElem, "Reinforcement.emd");
                    ZoneShape.CreateFromEmdElement(subElem);
                }
                else
                {
                    XEP_Exceptions.Throw<InvalidOperationException>(ResTrans.INVALID_ELEM + subElem.Name);
                }
            }
        }

        #endregion

        protected override void Clear()
        {
            base.Clear();

            m_zoneShape = XEP_EmdFactory.CreateEmdStirrupZoneShapeData();
        }

        IXEP_EmdStirrupZoneShapeData m_zoneShape;
    }
}
