/*
 * Declares integer enumerations only, with no behaviour: an index for displacement and rotation
 * components, identifiers for the calling host and system, module selectors, string resource
 * ranges, XML string indices and window identifiers. Except for eStringTable, every enumeration
 * numbers its members from zero in declaration order.
 */
using System.Runtime.CompilerServices;

namespace Solver
{
    /// <summary>
    /// Members run from u = 0 to fi = 7.
    /// </summary>
    public enum eVector_u_fi
    {
        u,
        ux,
        uy,
        uz,
        fix,
        fiy,
        fiz,
        fi,
        /// <summary>
        /// Equals 8, the number of members before it, so it can size arrays or bound loops over the
        /// components as long as it stays last.
        /// </summary>
        count
    }

    public enum eCaller
    {
        /// <summary>
        /// ESA and RFEM are 0 and 1 here and in eSystem, but the enums are distinct types, so a
        /// cast is needed between them.
        /// </summary>
        ESA,
        RFEM,
        DEVE,
        MANAGER,
        COMPILE_XML,
        COMPILE_XML_ESA,
        COMPILE_XML_RFEM
    }

    public enum eSystem
    {
        ESA,
        RFEM,
        STANDALONE
    }

    public enum eSpec
    {
        /// <summary>
        /// Values follow position: solver is 0 and femtors_cross_phase is 27.
        /// </summary>
        solver,
        sprut,
        spruto,
        sprutn,
        seism,
        harm,
        csndyn,
        soilin,
        dimen,
        pretvor,
        femdynam,
        femdyn,
        newmark,
        dynout,
        femtors,
        soilin_sm,
        nepr,
        nepr_cfs,
        nepr_nl,
        nepr10,
        nepr14,
        nepr15,
        femdynam_sm,
        newmark_sm,
        pasternak_sm,
        femtors_plast,
        femtors_phase,
        femtors_cross_phase,
    }

    public enum eStringTable
    {
        /// <summary>
        /// Explicit values fix each member regardless of order; the gaps between neighbours are
        /// 1000, 1000, 3000, 1000 and 4000.
        /// </summary>
        IDS_E_0000 = 10000,
        IDS_B_0000 = 11000,
        IDS_N_0000 = 12000,
        IDS_G_0000 = 15000,
        IDS_D_0000 = 16000,
        IDS_X_0000 = 20000,
    }

    public enum eSolverStringsXml
    {
        /// <summary>
        /// Values are positions, not the digits in the names: BSOLV_IDS_X_0006 is 4, and inserting
        /// a member shifts every later value.
        /// </summary>
        BSOLV_IDS_X_0001 = 0,
        BSOLV_IDS_X_0002,
        BSOLV_IDS_X_0003,
        BSOLV_IDS_X_0004,
        BSOLV_IDS_X_0006,
        BSOLV_IDS_X_0007,
        BSOLV_IDS_X_0008,
        BSOLV_IDS_X_0009,
        BSOLV_IDS_X_0011,
        BSOLV_IDS_X_0012,
        BSOLV_IDS_X_0017,
        BSOLV_IDS_X_0018,
        BSOLV_IDS_X_0019,
        BSOLV_IDS_X_0020,
        BSOLV_IDS_X_0021,
        BSOLV_IDS_X_0023,
        BSOLV_IDS_X_0044,
        BSOLV_IDS_X_0046,
        BSOLV_IDS_X_0056,
        BSOLV_IDS_X_0058,
        BSOLV_IDS_X_0059,
        BSOLV_IDS_X_0061,
        BSOLV_IDS_X_0063,
        BSOLV_IDS_X_0065,
        BSOLV_IDS_X_0066,
        BSOLV_IDS_X_0081,
        BSOLV_IDS_X_0082,
        BSOLV_IDS_X_0083,
        BSOLV_IDS_X_0084,
        BSOLV_IDS_X_0085,
        BSOLV_IDS_X_0086,
        BSOLV_IDS_X_0087,
        BSOLV_IDS_X_0088,
        BSOLV_IDS_X_0089,
        BSOLV_IDS_X_0090,
        BSOLV_IDS_X_0091,
        BSOLV_IDS_X_0092,
        BSOLV_IDS_X_0093,
        BSOLV_IDS_X_0094,
        BSOLV_IDS_X_0095,
        /// <summary>
        /// Has the value 40, so BSOLV_IDS_X_0096 is 41.
        /// </summary>
        BSOLV_IDS_X_UkoncitVypocet,
        BSOLV_IDS_X_0096,
        BSOLV_IDS_X_0097,
        BSOLV_IDS_X_0098,
        BSOLV_IDS_X_0099,
        BSOLV_IDS_X_0100,
        BSOLV_IDS_X_0101,
        BSOLV_IDS_X_0102,
        BSOLV_IDS_X_0103,
        BSOLV_IDS_X_0104,
        BSOLV_IDS_X_SEND,
        BSOLV_IDS_X_SAVE,
        BSOLV_IDS_X_CANCEL,
        BSOLV_IDS_X_PASSED_PARAMETERS,
        BSOLV_IDS_X_CRASH_TEXT,
        BSOLV_IDS_X_PASSED_PARAMETERS_EMAIL,
        BSOLV_IDS_X_EMAIL_SUBJECT,
        BSOLV_IDS_X_CRASH_TEXT_INFO,
        BSOLV_IDS_X_Unit,
        BSOLV_IDS_X_Question,
        BSOLV_IDS_X_Error,
        BSOLV_IDS_X_Warning,
        BSOLV_IDS_X_WarningNo,
        BSOLV_IDS_X_Information,
        /// <summary>
        /// Last member, with value 64; no count member follows.
        /// </summary>
        BSOLV_IDS_E_63
    }

    public enum eSolverWnd
    {
        WIN_SOLVER,
        WIN_SPRUT
    }
}
