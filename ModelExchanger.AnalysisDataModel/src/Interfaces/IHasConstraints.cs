using ModelExchanger.AnalysisDataModel.Subtypes;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// Constraints of the three translations, with stiffnesses of type T.
    /// </summary>
    public interface IHasTranslationConstraints<T>
    {
        Constraint<T> TranslationX { get; set; }

        Constraint<T> TranslationY { get; set; }

        Constraint<T> TranslationZ { get; set; }
    }

    /// <summary>
    /// Constraints of the three rotations, with stiffnesses of type T.
    /// </summary>
    public interface IHasRotationalConstraints<T>
    {
        Constraint<T> RotationX { get; set; }

        Constraint<T> RotationY { get; set; }

        Constraint<T> RotationZ { get; set; }
    }
}
