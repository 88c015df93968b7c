/*
 * Two checker kinds, eBaseChecker and eExactAttChecker, numbered zero and one.
 */
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdFiles;
using JalteRex.General.Interface;

namespace JalteRex.EmdElemCheckers
{
    public enum XEP_eElemCheckerType { eBaseChecker, eExactAttChecker }
}
