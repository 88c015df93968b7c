/*
 * Stirrup values as read-write properties: five doubles and an int Multiply.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdStirrupData :IXEP_EmdElemConvertor
    {
        double DX { get; set; }
        double D { get; set; }
        int Multiply { get; set; }
        double DsL { get; set; }
        double DsR { get; set; }
        double Dss { get; set; }
    }
}
