/*
 * Bundles the SVG creator, the reinforced cross-section and the base result that image creation
 * from a scene works with; all three are set once in the constructor and cannot be replaced from
 * outside afterwards.
 */
using Svg;
using System.Linq;
using System.Text.Json;
using ST = System.Text;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex
{
    /// <summary>
    /// Stores data used in the creation of images from scenes
    /// </summary>
    internal class ImageData
    {
        #region Constructors
        public ImageData(SvgCreator svgCreator, ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM baseResultVM)
        {
            SvgCreator = svgCreator;
            ReinforcedCrossSectionVM = reinforcedCrossSectionVM;
            BaseResultVM = baseResultVM;
        }
        #endregion

        #region Properties
        public SvgCreator SvgCreator { get; private set; }
        public ReinforcedCrossSectionVM ReinforcedCrossSectionVM { get; private set; }
        public ResponseResultVM BaseResultVM { get; private set; }
        #endregion
    }
}
