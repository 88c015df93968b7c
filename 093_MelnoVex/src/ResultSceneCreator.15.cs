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
    public partial class ResultSceneCreator
    {
        /// <summary>
        /// Chapters in the result document. Members have implicit values in declaration order, so
        /// NoChapter is 0 and is the value of an unset field. Inserting or reordering members
        /// changes the numbers of every member after that point.
        /// </summary>
        public enum EChapter
        {
            NoChapter,
            CapacityChapter,
            DesignChapter,
            LinearStressChapter,
            StressLimitationChapter,
            ShearChapter,
            TorsionChapter,
            InteractionChapter,
            CrackWidthChapter,
            FatigueChapter,
            DetailingRulesChapter,
            BrittleFailureChapter,
            OverallChapter,
            LateralStabilityChapter,
            StiffnessChapter,
            RecalcInternalForcesChapter,
            FailedExecuteChapter,
            DeflectionChapter,
        }

        /// <summary>
        /// Kinds of STL content the scene creator tells apart. The values are implicit as well, so
        /// they follow declaration order.
        /// </summary>
        internal enum StlAttribute
        {
            Surface,
            LimitPoints,
            LoadPoint,
            CutPoints,
            Axis
        }
    }
}
