/*
 * Requires exactly as many attributes as essential names, so extra attributes also fail.
 */
using JalteRex.General.Interface;

namespace JalteRex.EmdElemCheckers.Impl
{
    internal class XEP_ExactAttCountElemChecker : XEP_BaseElemChecker
    {
        protected override bool CheckElementCount(IXEP_EmdElement elem)
        {
            return GetAttCount() != elem.AttHelp.Count;
        }
    }
}
