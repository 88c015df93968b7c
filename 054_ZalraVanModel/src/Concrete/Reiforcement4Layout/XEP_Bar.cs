/*
 * A single reinforcement bar placed at a 2D point. It is tied to its own bar key and to the key of
 * the layer it belongs to. Its ID is not stored here but read from and written to the bar key.
 */
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using System.Windows;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{ 
    class XEP_Bar : IXEP_Bar
    {
        #region Constructor

        public XEP_Bar(IXEP_BarKey barKey, IXEP_BarsInLayerKey layerKey)
        {
            Position = new Point();
            BarKey = barKey;
            LayerKey = layerKey;
        }

        #endregion

        #region IXEP_Bar Members

        public override string ToString()
        {
            // Calls ToString on both keys, so BarKey and LayerKey must be set before this is used,
            // or it throws NullReferenceException.
            return base.ToString() + "|Pos:" + Position.ToString() + "|BarKey:" + BarKey.ToString() + "|LayerKey: " + LayerKey.ToString();
        }

        public System.Windows.Point Position { get; set; }

        public IXEP_BarKey BarKey { get; set; }
        public IXEP_BarsInLayerKey LayerKey { get; set; }
        
        /// <summary>
        /// Writing ID changes the BarKey instance itself, so anything else holding that same key
        /// object sees the new ID.
        /// </summary>
        public int ID { get => BarKey.ID; set => BarKey.ID = value; }

        #endregion

    }
}
