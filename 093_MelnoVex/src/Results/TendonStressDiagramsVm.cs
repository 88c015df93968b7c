/*
 * Builds one tendon stress diagram record by copying the ids from TendonStressDiagramIds and the
 * lengths from TendonStressDiagramLengths into its own properties. Along the way it turns the two
 * transfer length type ints into TendonAnchorageType values. Extreme diagrams are added afterwards
 * to a list that starts empty. The three subclasses add their own type and, for two of them, a
 * pair of Lpt coefficients.
 */
using System.Collections.Generic;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class TendonStressDiagramsVm
    {
        #region Constructor
        public TendonStressDiagramsVm(TendonStressDiagramIds tendonStressDiagramIds, TendonStressDiagramLengths tendonStressDiagramLengths)
        {
            // Values are copied out, so the object keeps no reference to either argument, and a
            // null argument throws NullReferenceException.
            Id = tendonStressDiagramIds.Id;
            OwnerId = tendonStressDiagramIds.OwnerId;
            Id = tendonStressDiagramIds.Id;
            OwnerId = tendonStressDiagramIds.OwnerId;
            Lpt = tendonStressDiagramLengths.Lpt;
            DebondLengthBeg = tendonStressDiagramLengths.DebondLengthBeg;
            DebondLengthEnd = tendonStressDiagramLengths.DebondLengthEnd;
            CrackPosOnMemberBeg = tendonStressDiagramLengths.CrackPosOnMemberBeg;
            CrackPosOnMemberEnd = tendonStressDiagramLengths.CrackPosOnMemberEnd;
            OverhangLengthBeg = tendonStressDiagramLengths.OverhangLengthBeg;
            OverhangLengthEnd = tendonStressDiagramLengths.OverhangLengthEnd;
            ExtremesDiagram = new List<TendonStressDiagramExtremeDiagramVm>();
            // The enum cast does not validate, so an int with no matching TendonAnchorageType
            // member is kept as that numeric value without an error.
            TransLengthTypeBeg = (TendonAnchorageType)tendonStressDiagramLengths.TransLengthTypeBeg;
            TransLengthTypeEnd = (TendonAnchorageType)tendonStressDiagramLengths.TransLengthTypeEnd;
        }


        #endregion

        #region Properties
        public int Id { get; private set; }
        public int OwnerId { get; private set; }
        public double Lpt { get; private set; }
        public double DebondLengthBeg { get; private set; }
        public double DebondLengthEnd { get; private set; }
        public double CrackPosOnMemberBeg { get; private set; }
        public double CrackPosOnMemberEnd { get; private set; }
        public double OverhangLengthBeg { get; private set; }
        public double OverhangLengthEnd { get; private set; }
        public TendonAnchorageType TransLengthTypeBeg { get; private set; }
        public TendonAnchorageType TransLengthTypeEnd { get; private set; }
        /// <summary>
        /// Has a public setter, so callers may fill the starting list or replace it.
        /// </summary>
        public List<TendonStressDiagramExtremeDiagramVm> ExtremesDiagram { get; set; }
        #endregion
    }

    /// <summary>
    /// Adds two coefficients stored exactly as passed, and nothing in this class uses them.
    /// </summary>
    public class TendonStressDiagramsVmEC2 : TendonStressDiagramsVm
    {
        #region Constructor
        public TendonStressDiagramsVmEC2(TendonStressDiagramIds tendonStressDiagramIds, TendonStressDiagramLengths tendonStressDiagramLengths, double coeffLpt1, double coeffLpt2)
            : base(tendonStressDiagramIds, tendonStressDiagramLengths)
        {
            CoeffLpt1 = coeffLpt1;
            CoeffLpt2 = coeffLpt2;
        }


        #endregion

        #region Properties
        public double CoeffLpt1 { get; private set; }
        public double CoeffLpt2 { get; private set; }
        #endregion
    }

    /// <summary>
    /// Has the same members as TendonStressDiagramsVmEC2 but derives directly from the base, so a
    /// test for the EC2 type does not match an instance of this one.
    /// </summary>
    public class TendonStressDiagramsVmEC23 : TendonStressDiagramsVm
    {
        #region Constructor
        public TendonStressDiagramsVmEC23(TendonStressDiagramIds tendonStressDiagramIds, TendonStressDiagramLengths tendonStressDiagramLengths, double coeffLpt1, double coeffLpt2)
            : base(tendonStressDiagramIds, tendonStressDiagramLengths)
        {
            CoeffLpt1 = coeffLpt1;
            CoeffLpt2 = coeffLpt2;
        }


        #endregion

        #region Properties
        public double CoeffLpt1 { get; private set; }
        public double CoeffLpt2 { get; private set; }
        #endregion
    }

    /// <summary>
    /// Carries only the base data, and its type alone sets it apart from the other subclasses.
    /// </summary>
    public class TendonStressDiagramsVmAashto : TendonStressDiagramsVm
    {
        #region Constructor
        public TendonStressDiagramsVmAashto(TendonStressDiagramIds tendonStressDiagramIds, TendonStressDiagramLengths tendonStressDiagramLengths)
            : base(tendonStressDiagramIds, tendonStressDiagramLengths)
        {
        }
        #endregion
    }
}
