/*
 * Rectangular variant of the layers recognizer that takes mandrel, stirrup diameter and a stirrups
 * flag through Init.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers
{
    using System;

    public interface IXEP_LayersRecognizerRect : IXEP_LayersRecognizer
    {
        void Init(Double mandrel, Double stirrupD, Boolean bAreStirrups);
    }
}
