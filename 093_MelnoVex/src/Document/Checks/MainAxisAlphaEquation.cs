using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation that shows angle of main axis in the second order effect calculation
    /// </summary>
    public class MainAxisAlphaEquation : HtmlEquation
    {
        public MainAxisAlphaEquation(SecondOrderEffectResultECVM secondOrderEffectResultECVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var alpha = new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), secondOrderEffectResultECVM.MainAxisAngle);
            // Only the angle value is shown, with no unit conversion.
            var equationAlpha = new DocumentExpressValue(alpha, UnitSystem.NONE);
            AddEquation(equationAlpha);
        }
    }
}
