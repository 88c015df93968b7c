/*
 * Tells whether the layer at a given index has a symmetric counterpart in an ordered list of
 * rectangular bar layers.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers
{
    using System;
    using System.Collections.Generic;
    using Concrete.Recognizer.LayersRecognizers;

    public interface IXEP_LayersSymmetryChecker
    {
        Boolean ExistSymmetricLayer(Int32 layerInx, List<XEP_BarsLayerRect> allLayersOrdered);
    }
}
