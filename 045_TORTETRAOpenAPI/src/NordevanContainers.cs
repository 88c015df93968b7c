/*
 * Holds fixed GUIDs as static readonly fields, named for load cases, combinations and point, line
 * and surface supports, so callers can use them without an instance.
 */
using System;

namespace TORTETRA.OpenAPI
{
    class NordevanContainers
    {
        /// <summary>
        /// The constructor does nothing; every member is static, so an instance carries no state.
        /// </summary>
        public NordevanContainers()
        {

        }

        #region Guids of supporting classes

        //! Guids of load and support classes.
        public static readonly Guid EP_LoadCase = new Guid("0908d21f-481f-11d4-ab84-00c06c452330");
        /// <summary>
        /// Each value is parsed from its string once, when the class is first used; readonly stops
        /// reassignment.
        /// </summary>
        public static readonly Guid EP_LoadCombi = new Guid("c0fbf7e1-4a71-11d4-ab86-00c06c452330");
        public static readonly Guid EP_NonlinearCombination = new Guid("1E28F6C2-DD8B-11D5-AA60-0050FC1D5C09");
        public static readonly Guid EP_SelectedLC = new Guid("8E5A5442-7217-460C-853D-9D35EC18FAB9");
        public static readonly Guid EP_PointSupportPoint = new Guid("1CBCA4DE-355B-40F7-A91D-8EFD26A6404D");
        public static readonly Guid EP_PointSupportLine = new Guid("D8610F70-C515-4688-9A3C-73AF9207AF36");
        public static readonly Guid EP_LineSupportLine = new Guid("61FC64DE-5B75-4074-BF61-DA1AAA0A194C");
        public static readonly Guid EP_PointSupportSurface = new Guid("0A06EFCB-302C-4863-972F-555B58139963");
        public static readonly Guid EP_LineSupportSurface = new Guid("24449635-FE8C-46B5-8C97-9E0CA33F0E70");

        #endregion
    }
}
