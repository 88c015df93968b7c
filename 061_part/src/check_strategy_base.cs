using System;
using System.Collections.Generic;
using DesignCheckBase;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdGeometry.Interface;
using UlsShear2D;
using vec2d;
using DCS;
using DCE;
using Mopts;
using EmdInterfaceHelper;
using CSDRC;



/// <summary>
/// Base for check strategies: subclasses supply the check type, the execute type and the record
/// writer, and the results flag starts as true.
/// </summary>
public abstract class CheckStrategyBase : ICheckStrategy
{
    public CheckStrategyBase(IXEP_EmdDirectory emdDir)
    {
        m_emdDir = emdDir;
        m_bGenerateResultsOk = true;
    }

    public virtual void SetEWNList(List<Tuple<string, ulong>> ewnList)
    {
        m_EWNlist = ewnList;

    }
    /// <summary>
    /// The combination id is dropped here, so only strategies that override this overload can use
    /// it.
    /// </summary>
    public virtual unsafe void GenerateRecord(IDesignMemberCheck * member_calculator, ulong section_id, OutputFile * file, int combination_id)
    {
        GenerateRecord(member_calculator, section_id, file);
    }

    public virtual bool AllResultsOK()
    {
        return m_bGenerateResultsOk;
    }

    /// <summary>
    /// The two enums come from different libraries and are both named ECheckType, so each must be
    /// fully qualified.
    /// </summary>
    public abstract DesignCheckBase.ECheckType GetCheckType();
    public abstract DCE.ECheckType GetExecuteCheckType();
    public abstract unsafe void GenerateRecord(
        DCE.IDesignMemberCheck * member_calculator, ulong section_id, OutputFile * file);

    protected IXEP_EmdDirectory m_emdDir;
    protected List<Tuple<string, ulong>> m_EWNlist;
    protected bool m_bGenerateResultsOk;
}

public class CheckStrategyDesignEC23 : CheckStrategyBase
{
    public CheckStrategyDesignEC23(IXEP_EmdDirectory emdDir)
        : base(emdDir)
    {
    }

    public override DesignCheckBase.ECheckType GetCheckType()
    {
        return DesignCheckBase.ECheckType.eDesign_EC;
    }
    public override DCE.ECheckType GetExecuteCheckType()
    {
        return DCE.ECheckType.REINFORCEMENT_DESIGN;
    }
}

public class CheckStrategyStiffnessEC23 : CheckStrategyBase
{
    public CheckStrategyStiffnessEC23(IXEP_EmdDirectory emdDir)
        : base(emdDir)
    {
    }

    public override DesignCheckBase.ECheckType GetCheckType()
    {
        return DesignCheckBase.ECheckType.eStiffness_EC;
    }
    public override DCE.ECheckType GetExecuteCheckType()
    {
        return DCE.ECheckType.STIFFNESS;
    }


    /// <summary>
    /// The stiffness check writes no record, so nothing is written to the file for it.
    /// </summary>
    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck * member_calculator,
        ulong section_id, OutputFile * file)
    {
    }
}
