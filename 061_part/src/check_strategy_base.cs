/*
 * Holds what the shown check strategies share: the EMD directory, the EWN list given for each
 * call, and a pass flag that written results update. Subclasses name their report and execute
 * check types and write the records of one section. CheckStrategyDesignEC23 does this by calling
 * WriteResultRecords. The four-argument GenerateRecord hands only its other three arguments on to
 * the subclass's three-argument GenerateRecord.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DesignCheckBase;
using JalteRex.EmdDirectory.Interface;
using XEP_CheckStandard.NET.DesignCheckEvaluator;
using DCE = XEP_CheckStandard.NET.DesignCheckEvaluator;



public abstract class CheckStrategyBase : ICheckStrategy
{
    public CheckStrategyBase(IXEP_EmdDirectory emdDir)
    {
        m_emdDir = emdDir;
        // Starts true. WriteResultRecords only ANDs each result's outcome into it, so it can go
        // from true to false but never back.
        m_bGenerateResultsOk = true;
    }

    public virtual void SetEWNList(List<Tuple<string, ulong>> ewnList)
    {
        m_EWNlist = ewnList;

    }
    /// <summary>
    /// Virtual, so a strategy can override it to use combination_id, which this version does not
    /// pass on.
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
    /// Sets the evaluator to this strategy's check under the given code.
    /// </summary>
    public virtual unsafe void ConfigureCheck(ICheckConfiguration * config, string code)
    {
        config->Configuration.Check = GetExecuteCheckType();
        config->Configuration.Code = code;
    }

    /// <summary>
    /// Writes a record for each result of the check at the section: member, section, position,
    /// combination (index and name), extreme, check, check value and OK or NOT OK, then the EWN
    /// codes given for the section; a detailed file also gets the values the result was computed
    /// from, each as its name and its value. A check value over 1 marks the results as failed.
    /// </summary>
    protected unsafe void WriteResultRecords(IDesignMemberCheck * member_calculator, ulong section_id, OutputFile * file, double combinationIndex)
    {
        string member = m_emdDir.MemberInfoFile.GetMemberName();
        double position = m_emdDir.PlaceFile.GetSectionPos((int)section_id);
        // Keeps the codes whose section id matches. For [("W1",3),("E2",3),("N1",4)] and section 3
        // the field is "W1,E2". A null list or no match gives an empty field.
        string ewn = m_EWNlist == null ? string.Empty
            : string.Join(",", m_EWNlist.Where(e => e.Item2 == section_id).Select(e => e.Item1));
        foreach (var result in member_calculator->Check.Results(section_id))
        {
            // A value of exactly 1.0 passes, while 1.02 is NOT OK.
            bool ok = result.CheckValue <= 1.0;
            m_bGenerateResultsOk &= ok;
            var fields = new List<object> { member, section_id, position, combinationIndex, result.Combination, result.Extreme,
                GetCheckType().ToString(), result.CheckValue, ok ? "OK" : "NOT OK", ewn };
            if (file->File.Detailed)
            {
                foreach (var value in result.Values.Attributes())
                {
                    fields.Add(value.Name.LocalName);
                    // Parsed with the invariant culture, so "0.35" becomes the double 0.35
                    // whatever the machine locale. Text that fails to parse, such as "1,5", is
                    // written as the string.
                    fields.Add(double.TryParse(value.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? (object)number : value.Value);
                }
            }
            file->File.WriteRecord(fields.ToArray());
        }
    }

    public abstract DesignCheckBase.ECheckType GetCheckType();
    public abstract DCE.ECheckType GetExecuteCheckType();
    public abstract unsafe void GenerateRecord(
        DCE.IDesignMemberCheck * member_calculator, ulong section_id, OutputFile * file);

    protected IXEP_EmdDirectory m_emdDir;
    protected List<Tuple<string, ulong>> m_EWNlist;
    protected bool m_bGenerateResultsOk;
}

/// <summary>
/// Reinforcement design: the report type eDesign_EC pairs with the evaluator type
/// REINFORCEMENT_DESIGN.
/// </summary>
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

    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck * member_calculator, ulong section_id, OutputFile * file)
    {
        // Writes every result with combination index 0.
        WriteResultRecords(member_calculator, section_id, file, 0);
    }
}

/// <summary>
/// Stiffness: the report type eStiffness_EC pairs with the evaluator type STIFFNESS.
/// </summary>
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


    public override unsafe void GenerateRecord(DCE.IDesignMemberCheck * member_calculator,
        ulong section_id, OutputFile * file)
    {
    }
}
