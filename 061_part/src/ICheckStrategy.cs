/*
 * Declares the contract every check strategy meets: report its two check types, configure an
 * evaluator check from a code string, accept a list of name and id pairs, write result records per
 * section, and answer AllResultsOK.
 */
using System;
using System.Collections.Generic;
using XEP_CheckStandard.NET;
using DCE = XEP_CheckStandard.NET.DesignCheckEvaluator;

public interface ICheckStrategy
{
    DesignCheckBase.ECheckType GetCheckType();
    DCE.ECheckType GetExecuteCheckType();
    unsafe void ConfigureCheck(DCE.ICheckConfiguration* config, string code);
    void SetEWNList(List<Tuple<string, ulong>> ewnList);
    /// <summary>
    /// The four-argument overload carries a combination number; implementations either turn it into
    /// the records' last argument or leave it to the base class.
    /// </summary>
    unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file, int combination_id);
    unsafe void GenerateRecord(DCE.IDesignMemberCheck* member_calculator, ulong section_id, OutputFile* file);
    bool AllResultsOK();
}
