namespace ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers
{
    /// <summary>
    /// Recognises the layers of bars of a circular section.
    /// </summary>
    public interface IXEP_LayersRecognizerCircle : IXEP_LayersRecognizer
    {
    }
}
