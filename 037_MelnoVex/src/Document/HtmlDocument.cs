/*
 * Declares enums used in document output: combinable picture formats, logging severities and the
 * kinds of output chapter.
 */
using System;
using System.Drawing.Imaging;

namespace MelnoVex.Document
{
    [Flags]
    public enum EPictureTypes
    {
        /// <summary>
        /// None is 0 and each other format is a distinct power of two, so PNG | JPEG gives 12.
        /// </summary>
        None = 0,
        SVG  = 1,
        BMP  = 2,
        JPEG = 4,
        PNG  = 8,
    }

    public enum LoggerType
    {
        ERROR,
        WARNING,
        INFO,
        DEBUG
    }

    public enum OutputType
    {
        None,
        CapacityChapter,
        LinearStressChapter,
        DesignChapter,
        StressLimitationChapter,
        CrackWidthChapter,
        CrackAsChapter,
        ShearChapter,
        TorsionChapter,
        InteractionChapter,
        FatigueChapter,
        DetailingRulesChapter,
        BrittleFailureChapter,
        /// <summary>
        /// The explicit 15 skips 13 and 14, so the four members after it become 16 to 19.
        /// </summary>
        LateralStabilityChapter = 15,
        StiffnessChapter,
        RecalcInternalForcesChapter,
        FailedExecuteChapter,
        DeflectionChapter
    }
}
