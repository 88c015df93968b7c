/*
 * A bar layer for rectangular sections, keyed by its Y coordinate, that adds a distance value and
 * a flag for central bars.
 */
namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    public class XEP_BarsLayerRect : XEP_BarsLayer
    {
        XEP_BarsLayerKeyRect m_key;
        public XEP_BarsLayerKeyRect Key
        {
            get { return m_key; }
            set { m_key = value; }
        }
        public double Distance { get; set; }
        public bool HasCentralBars { get; set; }
        
        public XEP_BarsLayerRect(XEP_BarsLayerKeyRect k)
        {
            m_key = k;
        }
    }
}
