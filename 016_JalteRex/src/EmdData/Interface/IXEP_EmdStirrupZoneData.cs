using JalteRex.EmdData.Inputs;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// One StirrupZone element of Reinforcement.emd: the zone's range and settings, and either
    /// its stirrup positions or its stirrup shape.
    /// </summary>
    public interface IXEP_EmdStirrupZoneData : IXEP_EmdElemConvertor
    {
        int ZoneID { get; set; }
        string Material { get; set; }
        double ZoneBeg { get; set; }
        double ZoneEnd { get; set; }
        int IsAutoCutsCalc { get; set; }
        int NumCutUser { get; set; }
        string Position { get; set; }
        double Coeff { get; set; }
        IXEP_EmdStirrupZoneShapeData ZoneShape { get; }

        /// <summary>
        /// Fills the zone input from this zone, for the section at sectionPos.
        /// </summary>
        void Update(double sectionPos, IXEP_StirrupZoneIO zoneInput);

        void CreateFrom(IXEP_StirrupZoneIO zoneInput, double sectionPos, double zoneBeg, double zoneEnd, int zoneID);
    }
}
