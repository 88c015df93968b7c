/*
 * Supplies the offsets used to push labels away from the section bounds. Bar-layer labels get a
 * fixed offset. Cover labels get an offset that depends on the cover type and on whether the
 * grid-lines text helper is switched on in the drawing settings. That helper is looked up by its
 * visual object name.
 */
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Setting;
using ZalraVan.Model.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Grid;

namespace BeldaNia.Entity4Draw.Concrete.BoundsHelp
{
    public class OBVOLOR_BoundsHelper : IXEP_BoundsHelper
    {
        private readonly IXEP_DrawingSettings m_drawingSetting;
        private readonly IXEP_GridLinesText4Draw m_gridLinesText;

        public OBVOLOR_BoundsHelper(IXEP_DrawingSettings drawingSetting,
                                IXEP_GridLinesText4Draw gridLinesText)
        {
            m_drawingSetting = drawingSetting;
            m_gridLinesText = gridLinesText;
        }

        /// <summary>
        /// Always returns 0.01; the drawing settings are not consulted.
        /// </summary>
        public double GetMoveLimit4GridOnOff()
        {
            double move = 0.01;

            return move;
        }

        public double GetMoveLimit4GridOnOffCover(XEP_eCoverValueType type)
        {

            // Grid text on: side 0.015, bottom 0.005, every other type 0.
            if (m_drawingSetting.HelpersSetting[m_gridLinesText.VisualObjectName].IsOn)
            {
                double move = 0;
                switch (type)
                {
                    case XEP_eCoverValueType.eSide:
                        move = 0.015;
                        break;
                    case XEP_eCoverValueType.eBottom:
                        move = 0.005;
                        break;
                    default:
                        break;
                }
                return move;
            }
            else
            {
                // Grid text off: only side is offset, by 0.010; bottom and every other type get 0.
                double move = 0;
                switch (type)
                {
                    case XEP_eCoverValueType.eSide:
                        move = 0.010;
                        break;
                    default:
                        break;
                }
                return move;
            }

        }


    }
}
