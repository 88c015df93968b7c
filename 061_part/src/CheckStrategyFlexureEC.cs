/*
 * Pairs each check strategy with two check-type enum values, one from DesignCheckBase and one for
 * the DesignCheckEvaluator, and writes that check's results for a section through the inherited
 * WriteResultRecords. Every class here derives from CheckStrategyBase, hands the EMD directory to
 * the base constructor, and overrides only the two type getters and GenerateRecord. Most
 * strategies pass a fixed last argument of 0, while the slenderness and internal-forces strategies
 * route the three-argument call through a combination-aware overload that turns the combination
 * number into a double.
 */
using XEP_CheckStandard.NET;
using JalteRex.EmdDirectory.Interface;
using DCE = XEP_CheckStandard.NET.DesignCheckEvaluator;

public class CheckStrategyFlexureEC : CheckStrategyBase
{

    public CheckStrategyFlexureEC(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_FLEXURE; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_FLEXURE; }
    /// <summary>
    /// The member calculator and file pointers are forwarded unchanged, and the last argument is
    /// the literal 0 rather than a combination value.
    /// </summary>
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }
}

/// <summary>
/// This class returns the same pair of check types and writes records the same way as
/// CheckStrategyFlexureEC, so the two behave identically in the code shown.
/// </summary>
public class CheckStrategyFlexureEC23 : CheckStrategyBase
{

    public CheckStrategyFlexureEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_FLEXURE; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_FLEXURE; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }
}

public class CheckStrategyShearEC23 : CheckStrategyBase
{
    public CheckStrategyShearEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    /// <summary>
    /// Every strategy keeps its two getters in step: the DesignCheckBase type and the evaluator
    /// type name the same kind of check, here shear.
    /// </summary>
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_SHEAR; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_SHEAR; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }
}

public class CheckStrategyStressLimitationEC23 : CheckStrategyBase
{
    public CheckStrategyStressLimitationEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_SLS_STRESS_LIMITATION; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_STRESS_LIMITATION; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }

}

/// <summary>
/// Unlike the fixed-zero strategies, this one overrides the four-argument GenerateRecord so that
/// the combination number reaches the written records.
/// </summary>
public class CheckStrategySlendernessEC23 : CheckStrategyBase
{

    public CheckStrategySlendernessEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_EFFECTIVE_SLENDERNESS; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_EFFECTIVE_SLENDERNESS; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        // Delegates to the four-argument overload with combination 0, which yields 0.0 as the last
        // argument, the same value the other strategies pass directly.
        GenerateRecord(member_calculator, section_id, file, 0);
    }
    /// <summary>
    /// Writes the records of the combination with its index value.
    /// </summary>
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file, int combination_id)
    {
        WriteResultRecords(member_calculator, section_id, file, GetCombinationIndexValue(section_id, combination_id));
    }
    /// <summary>
    /// The section argument is ignored and the combination number is converted directly, so
    /// combination 3 gives 3.0; every int converts to double exactly.
    /// </summary>
    double GetCombinationIndexValue(ulong section, int combination_id)
    {
        return (double)combination_id;
    }
}

public class CheckStrategyTorsionEC23 : CheckStrategyBase
{

    public CheckStrategyTorsionEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_TORSION; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_TORSION; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }
}
public class CheckStrategyDeflectionEC23 : CheckStrategyBase
{

    public CheckStrategyDeflectionEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_SLS_DEFLECTION; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_DEFLECTION; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }



}
public class CheckStrategyCrackWidthEC23 : CheckStrategyBase
{

    public CheckStrategyCrackWidthEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_SLS_CRACK_WIDTH; }
    /// <summary>
    /// As in the other fixed-zero strategies, a call to the four-argument interface overload is not
    /// handled here and falls to the implementation inherited from CheckStrategyBase.
    /// </summary>
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_CRACK_WIDTH; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }



}
public class CheckStrategyInteractionEC23 : CheckStrategyBase
{

    public CheckStrategyInteractionEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_INTERACTION; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_INTERACTION; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        WriteResultRecords(member_calculator, section_id, file, 0);
    }
}
public class CheckStrategyInternalForcesEC23 : CheckStrategyBase
{
    public CheckStrategyInternalForcesEC23(IXEP_EmdDirectory emdDir) : base(emdDir) { }
    /// <summary>
    /// Returns the effective-slenderness check types, the same pair as
    /// CheckStrategySlendernessEC23, so the two strategies report identical check types to callers.
    /// </summary>
    public override DesignCheckBase.ECheckType GetCheckType() { return DesignCheckBase.ECheckType.CH_EC_EFFECTIVE_SLENDERNESS; }
    public override DCE.ECheckType GetExecuteCheckType() { return DCE.ECheckType.DCE_EFFECTIVE_SLENDERNESS; }
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file)
    {
        // Passing combination 0 gives a last argument of 0.0, matching the slenderness strategy's
        // three-argument path.
        GenerateRecord(member_calculator, section_id, file, 0);
    }
    /// <summary>
    /// Writes the records of the combination with its index value.
    /// </summary>
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file, int combination_id)
    {
        WriteResultRecords(member_calculator, section_id, file, GetCombinationIndexValue(section_id, combination_id));
    }
    /// <summary>
    /// Same conversion as in the slenderness strategy: the section is unused and, for example,
    /// combination 7 becomes 7.0.
    /// </summary>
    double GetCombinationIndexValue(ulong section, int combination_id)
    {
        return (double)combination_id;
    }
}
