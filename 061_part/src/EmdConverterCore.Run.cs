using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DceEngine;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Interface;
using JalteRex.Infrastructure;
using XEP_SectionCheckInterfaces.Extensions;
using XEP_SectionCheckInterfaces.Infrastructure;
using DCE = XEP_CheckStandard.NET.DesignCheckEvaluator;

/// <summary>
/// The converter's run: each section of the loaded member is filled into the engine's section data
/// model, which is written as the engine's input (Sect_N.xml) or checked by the engine.
/// </summary>
public partial class EmdConverterCore
{
    private string m_dceSetupXml = string.Empty;

    /// <summary>
    /// Either three arguments, the EMD member folder, the output folder and a section id: that
    /// section's model is written to the output folder as Sect_id.xml. Or one config file of
    /// key=value lines: input, output, results (the results file), section (an id or "all"),
    /// exportXml (1 writes Sect_id.xml), DCEcheck (flexure, shear, torsion ...), DCEexecute (1 runs
    /// the check and writes its records to the results file, UTF-16) and output_format (brief or
    /// detailed). The member is loaded unless it is the one loaded last. Returns false when a
    /// section cannot be filled, the check has no strategy for the code or fails, or a result
    /// does not pass.
    /// </summary>
    public unsafe bool Run(string[] args)
    {
        var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (args.Length == 1)
        {
            foreach (string line in File.ReadAllLines(args[0]))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    settings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
        }
        else if (args.Length == 3)
        {
            settings["input"] = args[0];
            settings["output"] = args[1];
            settings["section"] = args[2];
            settings["exportXml"] = "1";
        }
        else
        {
            Console.WriteLine("Usage: EmdConverterCore <EMD member folder> <output folder> <section id> | <config file>");
            return false;
        }
        string Setting(string key, string defaultValue) => settings.TryGetValue(key, out string value) ? value : defaultValue;

        m_stopwatchTotal.Restart();
        string input = Setting("input", null);
        if (m_emdDir == null || m_emdDirPath != input)
        {
            LoadEmd(input);
        }

        string code = m_emdDir.SetupFile.GetSetupData().NationalCode;
        m_SDM_Filler?.Dispose();
        m_SDM_Filler = code == "EC_2G" ? (SDM_Filler_Base)new SDM_Filler_EC23() : new SDM_Filler_EC();

        string sectionSetting = Setting("section", "all");
        IEnumerable<int> sections = sectionSetting == "all"
            ? Enumerable.Range(0, m_numSect) : new[] { int.Parse(sectionSetting, CultureInfo.InvariantCulture) };
        string output = Setting("output", m_emdDirPath);
        Directory.CreateDirectory(output);
        bool exportXml = Setting("exportXml", "0") == "1";
        bool execute = Setting("DCEexecute", "0") == "1";
        string check = Setting("DCEcheck", "flexure");

        DCE.IDesignMemberCheck calculator = default;
        OutputFile file = default;
        bool ok = true;
        if (execute)
        {
            calculator = DCE.IDesignMemberCheck.Create();
            DCE.ICheckConfiguration configuration = calculator.Check.ConfigurationHandle;
            try
            {
                m_checkStrategyManager.ConfigureCheck(&configuration, check, code);
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine("Error: " + e.Message);
                DceHost.Release(calculator.Handle);
                return false;
            }
            file = OutputFile.Create(Setting("results", Path.Combine(output, "Results.results")), m_decimalSeparator);
            file.File.Detailed = Setting("output_format", "brief") == "detailed";
        }

        try
        {
            prevSectBoundery.Reset();
            foreach (int section in sections)
            {
                DataModel model;
                m_SDM_Filler.CreateDataModel(&model, IsSimpleDataModel());
                ISDMUnified sdm = new ISDMUnified { Handle = model.Handle };
                ok &= FillSDM(section, &sdm);
                if (exportXml)
                {
                    m_stopwatchExportSDM.Start();
                    sdm.Model.ToXml(m_decimalSeparator).Save(Path.Combine(output, "Sect_" + section + ".xml"));
                    m_stopwatchExportSDM.Stop();
                }
                if (execute)
                {
                    m_stopwatchCalculation.Start();
                    bool executed = calculator.Check.Execute((ulong)section, sdm.Model);
                    m_stopwatchCalculation.Stop();
                    m_stopwatchWritingResults.Start();
                    ok &= executed && m_checkStrategyManager.GenerateResultRecord(&calculator, (ulong)section, &file, check, code, 0, m_EWNlist);
                    m_stopwatchWritingResults.Stop();
                }
                DceHost.Release(model.Handle);
            }
        }
        finally
        {
            if (execute)
            {
                Console.Write(calculator.Check.Log);
                file.Close();
                DceHost.Release(calculator.Handle);
            }
        }

        m_stopwatchTotal.Stop();
        Console.WriteLine("Load EMD: {0} ms, fill SDM: {1} ms, export SDM: {2} ms, calculation: {3} ms, writing results: {4} ms, total: {5} ms",
            m_stopwatchLoadEmd.ElapsedMilliseconds, m_stopwatchFillSDM.ElapsedMilliseconds, m_stopwatchExportSDM.ElapsedMilliseconds,
            m_stopwatchCalculation.ElapsedMilliseconds, m_stopwatchWritingResults.ElapsedMilliseconds, m_stopwatchTotal.ElapsedMilliseconds);
        return ok;
    }

    /// <summary>
    /// The engine's setup of the last full model filled (its SUBCODE values); empty before one is.
    /// </summary>
    public string GetDCESetupXml()
    {
        return m_dceSetupXml;
    }

    /// <summary>
    /// Fills the section's model: locale, materials, the outline's parts, the active bars and the
    /// stirrups, the tendons at the section with their inclination, the member data and the
    /// internal forces of each load combination (critical ones only, unless non-critical ones are
    /// exported), each with the named parts it holds; a full model also gets the setup values.
    /// </summary>
    unsafe private bool FillSDM(int section, ISDMUnified* sdm)
    {
        m_stopwatchFillSDM.Start();
        m_emdDir.PrepareDirectoryWithoutFileModifications(section);
        string code = m_emdDir.SetupFile.GetSetupData().NationalCode;

        MaterialVector concretes = MaterialVector.Create();
        MaterialVector reinforcements = MaterialVector.Create();
        MaterialVector prestress = MaterialVector.Create();
        bool ok = m_SDM_Filler.FillLocale(sdm, m_emdDir);
        ok &= m_SDM_Filler.FillConcreteMaterials(sdm, &concretes, m_emdDir);
        ok &= m_SDM_Filler.FillReinforcementMaterials(sdm, &reinforcements, m_emdDir);
        ok &= m_SDM_Filler.FillPrestressMaterials(sdm, &prestress, LoadTendonEmdDirs());

        ulong sectionId = (ulong)section;
        FillBoundaryCSSForSection(ref actSectBoundery, &sectionId, ref prevSectBoundery);
        foreach (var shape in m_emdDir.CrossSectionFile.GetShapes().Shapes)
        {
            sdm->Model.AddPolygon(shape.Shape.Select(point => (point.X, point.Y)).ToList(), concretes.Find(shape.RefMaterial));
        }
        sdm->Model.SetEdgeInclinations(actSectBoundery.GetCalculatedLeft(), actSectBoundery.GetCalculatedRight(),
            actSectBoundery.GetCalculatedBottom(), actSectBoundery.GetCalculatedTop());
        prevSectBoundery = actSectBoundery;

        foreach (var bar in m_emdDir.ReinforcementFile.GetBars(section).Where(bar => bar.IsActive != 0))
        {
            sdm->Model.AddBar(bar.X, bar.Y, bar.D, reinforcements.Find(bar.RefMaterial), bar.IsTorsion != 0);
        }
        var stirrups = m_emdDir.ReinforcementFile.GetStirrupZoneIO();
        if (stirrups != null && stirrups.IsValid())
        {
            sdm->Model.AddStirrups(stirrups.StirrupDiameter, stirrups.Spacing, stirrups.NumCut, reinforcements.Find(stirrups.RefMaterial),
                stirrups.TorsionInfo.Any(torsion => torsion));
        }

        foreach (var tendon in m_emdDir.TendonFile.GetTendonBars()?.Where(tendon => tendon.SectionID == section) ?? Enumerable.Empty<IXEP_EmdTendonData>())
        {
            double inclinationHorizontal, inclinationVertical;
            int sectionIndex = section;
            CalcTendonInclination(&sectionIndex, tendon, &inclinationHorizontal, &inclinationVertical);
            sdm->Model.AddTendon(tendon.TendonLink, tendon.X, tendon.Y, prestress.Find(tendon.TendonLink), inclinationHorizontal, inclinationVertical);
        }

        bool column = XEP_eMemberTypeExtensions.GetMemberTypeFromInt(m_emdDir.MemberDataFromSetupFile.GetMemberType()) == XEP_eMemberType.eColumn;
        bool upper = true;
        bool lower = false;
        sdm->Model.SetMember(m_emdDir.MemberInfoFile.GetMemberName(), sectionId, m_emdDir.PlaceFile.GetSectionPos(section),
            m_emdDir.MemberInfo1DFile.GetMemberLength(), GetExposureClass(&column, &upper), GetExposureClass(&column, &lower),
            IsIntegrationMember(), DetectPretensioning());

        List<IXEP_EmdInternalForcesData> forcesOfSection = m_emdDir.InternalForcesFile.GetInternalForces(section);
        foreach (IXEP_EmdLoadCombiData combination in m_emdDir.LoadFile.GetLoad())
        {
            IXEP_EmdInternalForcesData forces = forcesOfSection.Find(intForces => intForces.ID == combination.ID);
            if (forces == null || (forces.IsCritical == 0 && !m_bExportNonCriticalIF))
            {
                continue;
            }
            var total = new DCE.InternalForcesSDM { N = forces.N, Vy = forces.Vy, Vz = forces.Vz, Mx = forces.Mx, My = forces.My, Mz = forces.Mz };
            sdm->Model.AddInternalForces(combination.CombiKey, combination.ExtremeName,
                GetDCECombinationType(combination.CombiType, combination.Type, combination.LimitState, code), (int)GetDCELoadCaseType(combination.Type), total);
            foreach (IXEP_EmdInternalForcesSubCombiData part in forces.InternalForceSubCombiData.Where(part => part.IsValid))
            {
                InternalForcesSet partForces;
                IXEP_EmdInternalForcesSubCombiData partData = part;
                FillInternalForcesSDM(&partForces, &partData);
                sdm->Model.AddInternalForcesPart(part.Name, *(DCE.InternalForcesSDM*)&partForces);
            }
        }

        if (!IsSimpleDataModel())
        {
            m_setupProperties.Clear();
            m_setupPropertiesDoubles.Clear();
            m_setupPropertiesVectors.Clear();
            ok &= FillSetupsToDataModel(sdm);
            m_dceSetupXml = sdm->Model.SetupXml();
        }

        DceHost.Release(concretes.Handle);
        DceHost.Release(reinforcements.Handle);
        DceHost.Release(prestress.Handle);
        m_stopwatchFillSDM.Stop();
        return ok;
    }

    unsafe private void FillSingleIntForce(DCE.InternalForcesSDM* forces, IXEP_EmdInternalForcesSubCombiData* internalForcesEmd)
    {
        IXEP_EmdInternalForcesSubCombiData emd = *internalForcesEmd;
        forces->N = emd.N;
        forces->Vy = emd.Vy;
        forces->Vz = emd.Vz;
        forces->Mx = emd.Mx;
        forces->My = emd.My;
        forces->Mz = emd.Mz;
    }

    /// <summary>
    /// Hands the setup values collected by FillSetupsToDataModel to the model.
    /// </summary>
    unsafe private void SetSetupValuesToModel(ISDMUnified* sdm)
    {
        foreach (var value in m_setupProperties)
        {
            sdm->Model.SetSetupValue(value.Key, value.Value);
        }
        foreach (var value in m_setupPropertiesDoubles)
        {
            sdm->Model.SetSetupValue(value.Key, value.Value);
        }
        foreach (var value in m_setupPropertiesVectors)
        {
            sdm->Model.SetSetupValue(value.Key, value.Value);
        }
    }

    /// <summary>
    /// The tendon directories of the member's tendons, by tendon link: the "link_memberFolder"
    /// folders beside the member's folder that exist.
    /// </summary>
    private Dictionary<string, IXEP_TendonEmdDirectory> LoadTendonEmdDirs()
    {
        var tendonDirs = new Dictionary<string, IXEP_TendonEmdDirectory>();
        string memberDir = m_emdDirPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        foreach (var tendon in m_emdDir.TendonFile.GetTendonBars() ?? new List<IXEP_EmdTendonData>())
        {
            string tendonEmdPath = Path.Combine(Path.GetDirectoryName(memberDir), tendon.TendonLink + "_" + Path.GetFileName(memberDir));
            if (!tendonDirs.ContainsKey(tendon.TendonLink) && Directory.Exists(tendonEmdPath))
            {
                IXEP_TendonEmdDirectory tendonEmdDir = XEP_EmdFactory.CreateTendonEmdDirectory();
                tendonEmdDir.Load(tendonEmdPath);
                tendonDirs.Add(tendon.TendonLink, tendonEmdDir);
            }
        }
        return tendonDirs;
    }
}
