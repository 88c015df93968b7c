/*
 * Converts a longitudinal layout and its computed bar positions into free bar properties. A fresh
 * manager is resolved and a single bar group is created in it. For each layer, one free bar per
 * real bar is added, taking its coordinates from the matching position list and its diameter,
 * detailing and material from the layer. Layer or bar count mismatches throw
 * InvalidOperationException.
 */
using System.Windows;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Extensions;
using ZalraVanProperties.Model.ResTrans;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.FreeBars
{
    /// <inheritdoc cref="IXEP_FreeBarsPreparator"/>
    internal class XEP_FreeBarsPreparator : IXEP_FreeBarsPreparator
    {
        /// <summary>
        /// Resolver to instance of the <see cref="IXEP_FreeBarsPropertiesManager"/> 
        /// </summary>
        private readonly IXEP_Resolver<IXEP_FreeBarsPropertiesManager> m_freeBarRes;

        /// <summary>
        /// Ctor of the xep free bars preparator
        /// </summary>
        /// <param name="res">free bars properties resolver</param>
        public XEP_FreeBarsPreparator(IXEP_Resolver<IXEP_FreeBarsPropertiesManager> res)
        {
            m_freeBarRes = res;
        }

        /// <summary>
        /// Resolver to instance of the <see cref="IXEP_FreeBarsPropertiesManager"/>
        /// </summary>
        public IXEP_Resolver<IXEP_FreeBarsPropertiesManager> FreeBarRes => this.m_freeBarRes;

        /// <inheritdoc cref="IXEP_FreeBarsPreparator"/>
        public IXEP_FreeBarsPropertiesManager Run(IXEP_LayoutReinfPositions reinfPositions,
                                                  IXEP_LongitudinalLayoutData longData)
        {
            IXEP_FreeBarsPropertiesManager res = this.m_freeBarRes.Resolve();

            //check input data
            XEP_Exceptions
                .CheckBool<System.InvalidOperationException>(ResTrans.Language
                                                                .FREEBARS_PREPARATOR_INVALID_LAYERS_COUNT,
                                                             reinfPositions.BarsPositions.Items.Count !=
                                                                   longData.Layers.Items.Count
                );

            IXEP_FreeBarsProperties freeBars =  res.Resolve();

            int layersCount = 0;
            foreach (IXEP_LayerData layer in longData.Layers.Items.Values)
            {
                // Position lists are indexed by the running layer counter, so the n-th layer
                // enumerated is paired with list n.
                var barsPositions = reinfPositions.BarsPositions.Items[layersCount];
                // The real bar count comes from the layer's position rule, and the position list
                // must hold exactly that many points.
                int realBarNum = layer.Position.GetRealNumberOfBars(layer.NumberOfBars);
                XEP_Exceptions.CheckBool<System.InvalidOperationException>(ResTrans.Language.CONCRETE_SECTION_MODEL_SETTER_INVALID_BARS_COUNT,
                           barsPositions.Count != realBarNum);
                for (int i = 0; i < realBarNum; i++)
                {
                    IXEP_FreeBarProperties freeBar = freeBars.Resolve();
                    Point position = barsPositions[i];
                    // The point's X becomes the horizontal Y coordinate and its Y becomes the
                    // vertical Z coordinate.
                    freeBar.PositionY = position.X;
                    freeBar.PositionZ = position.Y;
                    freeBar.BarDiameter = layer.BarDiameter;
                    freeBar.Detailing = layer.Detailing;
                    freeBar.Material = layer.Material;

                    // PrepareName is passed as the naming callback, so each bar is named B
                    // followed by its ID.
                    freeBars.Items.AddCorrectlyWithID(freeBar,()=> freeBar.PrepareName());
                }

                ++layersCount;
            }

            // powinno byc zawsze dodane
            res.Items[0] = freeBars;

            // The returned manager holds all bars in one group under key 0; the indexer assignment
            // overwrites any group already at that key.
            return res;
        }
    }
}
