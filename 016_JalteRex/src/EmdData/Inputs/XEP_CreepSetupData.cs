/*
 * Declares five plain input holders: creep setup values, corrosion-attack settings, longitudinal
 * reinforcement and its items, and stirrup data. Every holder except XEP_StirrupsIO has a
 * constructor that sets numbers to 0, strings to string.Empty and lists to new empty lists.
 */
using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs
{
    public class XEP_CreepSetupData : IXEP_CreepSetupData
    {
        public XEP_CreepSetupData()
        {
            TypePhi = 0;
            Phi = 0;
            RH = 0;
            T0 = 0;
        }
        #region IXEP_CreepSetupData Members

        public int TypePhi { get; set; }
        public double Phi { get; set; }
        public double RH { get; set; }
        public double T0 { get; set; }

        #endregion
    }

    /// <summary>
    /// Five integer corrosion settings, all 0 when the object is constructed.
    /// </summary>
    public class XEP_CorrosionAttack : IXEP_CorrosionAttack
    {
        public XEP_CorrosionAttack()
        {
            Carbonation = 0;
            Chlorides = 0;
            ChloridesFromSea = 0;
            FreezeThaw = 0;
            Chemical = 0;
        }
        #region IXEP_CorrosionAttack Members

        public int Carbonation { get; set; }
        public int Chlorides { get; set; }
        public int ChloridesFromSea { get; set; }
        public int FreezeThaw { get; set; }
        public int Chemical { get; set; }

        #endregion
    }

    public class XEP_LongitudinalIO : IXEP_LongitudinalIO
    {
        public XEP_LongitudinalIO()
        {
            RefMaterial = string.Empty;
            // LongItems is typed as a concrete List rather than IList and starts empty, so items
            // can be added to it directly.
            LongItems = new List<IXEP_LongitudinalItemIO>();
        }
        #region IXEP_LongitudinalIO Members

        public string RefMaterial { get; set; }
        public List<IXEP_LongitudinalItemIO> LongItems { get; set; }

        #endregion
    }

    /// <summary>
    /// One named longitudinal item with Diameter, a TypeOfCover code and Cover, all 0 when the
    /// object is constructed.
    /// </summary>
    public class XEP_LongitudinalItemIO : IXEP_LongitudinalItemIO
    {
        public XEP_LongitudinalItemIO()
        {
            Name = string.Empty;
            Diameter = 0;
            TypeOfCover = 0;
            Cover = 0;
        }
        #region IXEP_LongitudinalItemIO Members

        public string Name { get; set; }
        public double Diameter { get; set; }
        public int TypeOfCover { get; set; }
        public double Cover { get; set; }

        #endregion
    }

    public class XEP_StirrupsIO : IXEP_StirrupsIO
    {
        #region IXEP_StirrupsIO Members

        /// <summary>
        /// With no constructor, this string stays null until it is assigned, unlike the
        /// string.Empty that the other holders start with.
        /// </summary>
        public string RefMaterial { get; set; }
        public double Diameter { get; set; }
        public int NumOfCuts { get; set; }
        public double Angle { get; set; }

        #endregion
    }
}
