/*
 * One layer of bars. The inherited dictionary manager holds the IXEP_Bar items, using the resolver
 * passed to the base. This class adds the key of the owning shape, the layer's own key and its
 * descriptive info. The layer's ID is stored only in its Key.
 */
using PrideLor.SharedInterface;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    class XEP_BarsInLayer : XEP_DictionaryManager<IXEP_Bar>, IXEP_BarsInLayer
    {
        #region Constructor
        public XEP_BarsInLayer(IXEP_ShapeKey shapeKey, IXEP_BarsInLayerKey key,
            IXEP_Resolver<IXEP_Bar> res, IXEP_BarsInLayerInfo info)
            : base(res)
        {
            ShapeKey = shapeKey;
            Key = key;
            Info = info;
        }
        public override string ToString()
        {
            // Puts the layer's own fields before the base string, and needs Key, Info and ShapeKey
            // to be non-null.
            return "Key:" + Key.ToString() + "|Info:" + Info.ToString() + "|ShapeKey:" + ShapeKey.ToString() + "|" + base.ToString();
        }

        #endregion

        #region IXEP_BarsInLayer Members

        /// <summary>
        /// Delegates to Key. Setting ID changes the shared key object, and every holder of that
        /// instance sees the change.
        /// </summary>
        public int ID { get => Key.ID; set => Key.ID = value; }

        public IXEP_ShapeKey ShapeKey { get; set; }
        public IXEP_BarsInLayerKey Key { get; set; }
        public IXEP_BarsInLayerInfo Info { get; set; }

        #endregion

    }
}
