/*
 * Directions a load can act in; with XYZ a direction vector gives it.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum ActionDirection
    {
        X,
        Y,
        Z,
        FZ,
        GZ,
        PX,
        Vector,
        XYZ
    }
}
