/*
 * A bar layer for circular sections, identified by a radius key that the constructor sets and the
 * Key property can later replace.
 */
namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    public class XEP_BarsLayerCircle : XEP_BarsLayer
    {
        XEP_BarsLayerKeyCircle m_key;
        public XEP_BarsLayerKeyCircle Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        public XEP_BarsLayerCircle(XEP_BarsLayerKeyCircle k)
        {
            m_key = k;
        }
    }
}
