using com.cad.DataEntryCodeLibrary.Basics;
using com.cad.DataEntryCodeLibrary.Basics.Geometry;
using com.cad.DataEntryCodeLibrary.Geometry;
using com.cad.DataEntryCodeLibrary.Project;
using com.cad.DataEntryCodeLibrary.Project.Calculators;
using com.cad.DataEntryCodeLibrary.Project.Combinations;
using com.cad.DataEntryCodeLibrary.Project.CrossSections;
using com.cad.DataEntryCodeLibrary.Project.CrossSections.Components;
using com.cad.DataEntryCodeLibrary.Project.EnvelopeCapacity;
using com.cad.DataEntryCodeLibrary.Project.Fronts;
using com.cad.DataEntryCodeLibrary.Project.Geometry;
using com.cad.DataEntryCodeLibrary.Project.StiffnessReport;
using Svg;
using System.Linq;
using com.cad.DataEntryCodeLibrary.Project.CrossSections.FibreElements;
using com.cad.DataEntryCodeLibrary.Project.EnvelopeCapacity.Torsion;
using com.cad.DataEntryCodeLibrary.Project.Results;
using System.Text.Json;
using ST = System.Text;
using Media = System.Windows.Media;
using System.Windows;
using com.cad.DataEntryCodeLibrary.Project.Results.SLE;
using com.cad.DataEntryCodeLibrary.Project.Bridge;
using MelnoVex.Document.Checks;
using com.cad.DataEntryCodeLibrary.Project.Results.FLS;
using com.cad.DataEntryCodeLibrary.Project.Geometry.SurfaceGeometry;
using MelnoVex.Results;

namespace MelnoVex
{
    /// <summary>
    /// Stores data used in the creation of images from scenes
    /// </summary>
    internal class ImageData
    {
        #region Constructors
        /// <summary>
        /// Holds the creator, the cross-section and the base result used when building an image.
        /// References are stored as passed, with no checks and no copies.
        /// </summary>
        public ImageData(SvgCreator svgCreator, ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResponseResultVM baseResultVM)
        {
            SvgCreator = svgCreator;
            ReinforcedCrossSectionVM = reinforcedCrossSectionVM;
            BaseResultVM = baseResultVM;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public SvgCreator SvgCreator { get; private set; }
        public ReinforcedCrossSectionVM ReinforcedCrossSectionVM { get; private set; }
        public ResponseResultVM BaseResultVM { get; private set; }
        #endregion
    }
}
