/*
 * Maps a pair of check type and code to one check strategy object, then routes record generation,
 * check type lookup and evaluator setup to that strategy. The constructor fills a dictionary once,
 * with one strategy for each supported pair, and every strategy gets the same EMD directory. Later
 * calls only read the dictionary, so each call for a pair reaches the same strategy instance. When
 * no strategy matches, generating records prints an error and returns false, while the other two
 * entry points throw.
 */
using System;
using System.Collections.Generic;
using XEP_CheckStandard.NET.DesignCheckEvaluator;


using JalteRex.EmdDirectory.Interface;

public class CheckStrategyManager
{
    private IXEP_EmdDirectory m_emdDir;
    private char m_decimalSeparator;
    /// <summary>
    /// Keyed by MakeKey, so "flexure" with "EC_2G" is stored as "flexure_EC_2G". Matching is case
    /// sensitive, and an unknown pair has no fallback entry.
    /// </summary>
    private Dictionary<string, ICheckStrategy> m_strategies;

    public CheckStrategyManager(
            IXEP_EmdDirectory emdDir,
            char decimalSeparator)
    {
        m_emdDir = emdDir;
        m_decimalSeparator = decimalSeparator;
        m_strategies = new Dictionary<string, ICheckStrategy>();
        // Only flexure has an entry for plain "EC". Every other check type is registered under
        // "EC_2G" alone, so ("shear", "EC") finds nothing.
        m_strategies[MakeKey("flexure", "EC")] = new CheckStrategyFlexureEC(emdDir);
        m_strategies[MakeKey("flexure", "EC_2G")] = new CheckStrategyFlexureEC23(emdDir);
    
        m_strategies[MakeKey("shear", "EC_2G")] = new CheckStrategyShearEC23(emdDir);

        m_strategies[MakeKey("stress_limitation", "EC_2G")] = new CheckStrategyStressLimitationEC23(emdDir);
        
        m_strategies[MakeKey("slenderness", "EC_2G")] = new CheckStrategySlendernessEC23(emdDir);

        m_strategies[MakeKey("torsion", "EC_2G")] = new CheckStrategyTorsionEC23(emdDir);
            
        m_strategies[MakeKey("deflection", "EC_2G")] = new CheckStrategyDeflectionEC23(emdDir);

        m_strategies[MakeKey("crack_width", "EC_2G")] = new CheckStrategyCrackWidthEC23(emdDir);
    
        m_strategies[MakeKey("interaction", "EC_2G")] = new CheckStrategyInteractionEC23(emdDir);
        
        m_strategies[MakeKey("internal_forces", "EC_2G")] = new CheckStrategyInternalForcesEC23(emdDir);
        
        m_strategies[MakeKey("reinforcement_design", "EC_2G")] = new CheckStrategyDesignEC23(emdDir);
        
        m_strategies[MakeKey("stiffness", "EC_2G")] = new CheckStrategyStiffnessEC23(emdDir);

        GC.KeepAlive(this);
    }


    /// <summary>
    /// Strategy instances are shared between calls, so the EWN list set here stays on the strategy
    /// until a later call replaces it. The result is the strategy's AllResultsOK flag. In
    /// CheckStrategyBase that flag is only ever cleared, so after one failing section it stays
    /// false for later calls on the same manager.
    /// </summary>
    public unsafe bool GenerateResultRecord(IDesignMemberCheck * member_calculator, ulong section_id,
        OutputFile * file, string checkType, string code, int combination_id, List<Tuple<string, ulong>> ewnList)
    {

        ICheckStrategy strategy = null;
        strategy = GetStrategy(checkType, code);
        if (strategy != null)
        {
            // Must run before GenerateRecord, because writing the records reads this list to pick
            // the EWN codes of the section.
            strategy.SetEWNList(ewnList);
            strategy.GenerateRecord(member_calculator, section_id, file, combination_id);
            bool res = strategy.AllResultsOK();
            GC.KeepAlive(this);
            return res;
        }
        else
        {
            Console.WriteLine("Error: No strategy found for checkType: {0}, code: {1}", checkType, code);
            GC.KeepAlive(this);
            return false;
        }
    }

    public ICheckStrategy GetStrategy(string checkType, string code)
    {
        string key = null;
        key = MakeKey(checkType, code);
        // A missing key yields null here instead of the KeyNotFoundException that the indexer
        // alone would throw.
        if (m_strategies.ContainsKey(key))
        {
            var tmp = m_strategies[key];
            GC.KeepAlive(this);
            return tmp;
        }
        else
        {
            GC.KeepAlive(this);
            return null;
        }

    }

    /// <summary>
    /// Unlike GenerateResultRecord, this treats an unknown pair as an exception the caller must
    /// handle.
    /// </summary>
    public ECheckType GetExecuteCheckType(string checkType, string code)
    {
        ICheckStrategy strategy = null;
        strategy = GetStrategy(checkType, code);
        if (strategy != null)
        {
            ECheckType tmp = strategy.GetExecuteCheckType();
            GC.KeepAlive(this);
            return tmp;
        }
        else
        {
            throw new InvalidOperationException("No strategy found for checkType: " + checkType + ", code: " + code);
        }

    }

    public unsafe void ConfigureCheck(ICheckConfiguration * config, string checkType, string code)
    {
        ICheckStrategy strategy = null;
        strategy = GetStrategy(checkType, code);
        if (strategy != null)
        {
            // The strategy writes its own execute check type and the code into the configuration,
            // so config must point to valid memory.
            strategy.ConfigureCheck(config, code);
            GC.KeepAlive(this);
        }
        else
        {
            throw new InvalidOperationException("No strategy found for checkType: " + checkType + ", code: " + code);
        }
    }

    /// <summary>
    /// Joins the two parts with an underscore and no escaping, so ("a_b", "c") and ("a", "b_c")
    /// both give "a_b_c".
    /// </summary>
    private string MakeKey(string checkType, string code)
    {
        var tmp = checkType + "_" + code;
        GC.KeepAlive(this);
        return tmp;       
    }
}
