/*
 * Nested enums of ResultSceneCreator: EChapter names the result chapters a scene can belong to,
 * and StlAttribute names kinds of scene geometry.
 */
using Svg;
using System.Text.Json;
using ST = System.Text;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex
{
    public partial class ResultSceneCreator
    {
        public enum EChapter
        {
            /// <summary>
            /// NoChapter is the first member and so the default (zero) value; inserting members
            /// before the end shifts the numbers of the members after it, which matters wherever
            /// these values are stored as integers.
            /// </summary>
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
