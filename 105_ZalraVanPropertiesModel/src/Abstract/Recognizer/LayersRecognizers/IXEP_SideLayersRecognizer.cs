/*
 * Derives side layers from a dictionary of rectangular bar layers keyed by layer key, using
 * mandrel and stirrup diameter, with rounding optional.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers
{
    using System;
    using System.Collections.Generic;
    using Concrete.Recognizer.LayersRecognizers;

    public interface IXEP_SideLayersRecognizer
    {
        List<XEP_BarsLayerRect> RecognizeSideLayer(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict, 
            Double mandrel, Double stirrupD, Boolean useRounding);
    }
}
