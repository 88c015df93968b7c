/*
 * Thirteen language codes numbered 0 to 12, with ENU at 0.
 */
namespace Solver
{
    public enum eLang
    {
        ENU = 0,
        DEU = 1,
        CSY = 2,
        ITA = 3,
        ESP = 4,
        FRA = 5,
        RUS = 6,
        PLK = 7,
        HUN = 8,
        SVK = 9,
        PTG = 10,
        NLD = 11,
        ELL = 12
    }
}
