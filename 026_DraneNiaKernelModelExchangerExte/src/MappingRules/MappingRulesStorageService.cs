/*
 * Keeps cross-section and material mapping rules, each stored as a dictionary from source name to
 * mapped name, and moves them between memory, Excel and JSON. Rules can be added one at a time or
 * from a rule that lists several source names, and they are looked up by source name. Excel import
 * and export cover only cross-section rules, on one sheet with a header row and one rule per
 * following row. The JSON conversions carry both the cross-section and the material rules. The
 * shared excelWrapper is opened on each stream before it is used.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.MappingRules
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  using GarveNor.CodeContracts;

  using ModelExchanger.Tools.Excel;

  using DraneNia.Kernel.Common.Contracts.Json;

  using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
  using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;

  internal sealed class MappingRulesStorageService : IMappingRulesStorageService
  {
    private readonly IExcelWrapper excelWrapper;
    private readonly IEasyJsonMaker<MappingRulesJsonStorage> jsonMaker;

    private const string WorkSheetCssName = "CSS Settings";
    private const string SourceCssColumn = "Original CSS name";
    private const string DestinationCssCColumn = "Mapped CSS Name";

    /// <summary>
    /// Excel indices start at 1. FirstIndex is the header row and the source column; SecondIndex is
    /// the mapped column and the first data row.
    /// </summary>
    private const int FirstIndex = 1;
    private const int SecondIndex = 2;

    public MappingRulesStorageService(IExcelWrapper excelWrapper, IEasyJsonMaker<MappingRulesJsonStorage> jsonMaker)
    {
      this.jsonMaker = jsonMaker.IsNotNull(nameof(jsonMaker));
      this.excelWrapper = excelWrapper.IsNotNull(nameof(excelWrapper));
    }

    /// <summary>
    /// A null storage reaches AddRuleDirect as a null MappingRules and fails its contract check
    /// there.
    /// </summary>
    public void AddRuleCrossSectionDirect(MappingRulesStorage storage, string source, string mapped)
    {
      AddRuleDirect(storage?.CrossSection, source, mapped);
    }

    /// <summary>
    /// Each source name of the rule becomes its own entry pointing at rule.Mapped. For example,
    /// sources A and B mapped to C add A-&gt;C and B-&gt;C, replacing any existing mapping for A or
    /// B.
    /// </summary>
    public void AddRuleCrossSection(MappingRulesStorage storage, MappingRule rule)
    {
      CheckInput(storage);
      CheckInput(rule);

      AddRule(storage.CrossSection, rule);
    }

    public string GetRuleCrossSection(MappingRulesStorage storage, string rule)
    {
      CheckInput(storage);
      rule.IsNotNullOrWhiteSpace(nameof(rule));

      return GetRule(storage.CrossSection, rule);
    }

    public void WriteExcelCrossSectionRules(MappingRulesStorage storage, string fileName)
    {
      CheckInput(storage);

      var file = new FileInfo(fileName);
      // FileMode.Create overwrites an existing file.
      using (Stream stream = file.Open(FileMode.Create, FileAccess.Write, FileShare.None))
      {
        this.WriteExcelCrossSectionRules(storage, stream);
      }
    }

    public void WriteExcelCrossSectionRules(MappingRulesStorage storage, Stream excelStream)
    {
      CheckInput(storage);
      excelStream.IsNotNull(nameof(excelStream));

      WriteExcel(
        excelWrapper =>
          {
            excelWrapper.CreateWorksheet(WorkSheetCssName);
            excelWrapper.SetValue(FirstIndex, FirstIndex, SourceCssColumn);
            excelWrapper.SetValue(FirstIndex, SecondIndex, DestinationCssCColumn);
          },
        storage.CrossSection,
        excelStream);
    }

    public void ReadExcelCrossSectionRules(MappingRulesStorage storage, string fileName)
    {
      CheckInput(storage);
      // A missing file fails the contract check before any stream is opened.
      File.Exists(fileName).IsTrue(nameof(fileName));

      var file = new FileInfo(fileName);
      using (Stream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
      {
        this.ReadExcelCrossSectionRules(storage, stream);
      }
    }

    public void ReadExcelCrossSectionRules(MappingRulesStorage storage, Stream excelStream)
    {
      CheckInput(storage);
      excelStream.IsNotNull(nameof(excelStream));

      // Replaces the whole cross-section rule set with the sheet's contents, so rules that are not
      // in the sheet are lost. A missing sheet yields an empty set.
      storage.CrossSection = ReadExcelRules(WorkSheetCssName, excelStream);
    }

    public void WriteJsonRules(MappingRulesStorage storage, string fileName)
    {
      CheckInput(storage);

      this.jsonMaker.WriteJson(fileName, Convert(storage));
    }

    public MappingRulesStorage ReadJsonRules(string fileName)
    {
      MappingRulesJsonStorage jsonRules = this.jsonMaker.ReadJson(fileName);
      return Convert(jsonRules);
    }

    /// <summary>
    /// Flattens each dictionary into a list of Source/Mapped pairs in the dictionary's enumeration
    /// order.
    /// </summary>
    public MappingRulesJsonStorage Convert(MappingRulesStorage storage)
    {
      var result = new MappingRulesJsonStorage();
      foreach (KeyValuePair<string, string> dataRule in storage.CrossSection.Rules)
      {
        result.CrossSection.Add(new MappingRuleJson() { Source = dataRule.Key, Mapped = dataRule.Value });
      }

      foreach (KeyValuePair<string, string> dataRule in storage.Material.Rules)
      {
        result.Material.Add(new MappingRuleJson() { Source = dataRule.Key, Mapped = dataRule.Value });
      }

      return result;
    }

    /// <summary>
    /// Goes through AddRuleDirect, so a JSON entry with a blank Source or Mapped fails the contract
    /// check. A later entry with the same Source replaces an earlier one.
    /// </summary>
    public MappingRulesStorage Convert(MappingRulesJsonStorage storage)
    {
      var result = new MappingRulesStorage();
      foreach (MappingRuleJson dataRule in storage.CrossSection)
      {
        AddRuleDirect(result?.CrossSection, dataRule.Source, dataRule.Mapped);
      }

      foreach (MappingRuleJson dataRule in storage.Material)
      {
        AddRuleDirect(result?.Material, dataRule.Source, dataRule.Mapped);
      }

      return result;
    }

    /// <summary>
    /// The steps run in this order: open the stream, let the caller create the sheet and header,
    /// write the rule rows, then save.
    /// </summary>
    private void WriteExcel(Action<IExcelWrapper> createWokSheet, MappingRules rules, Stream excelStream)
    {
      this.excelWrapper.Open(excelStream);

      createWokSheet.Invoke(this.excelWrapper);

      WriteBody(rules, this.excelWrapper);

      this.excelWrapper.Save();
    }

    private static void WriteBody(MappingRules rules, IExcelWrapper excelWrapper)
    {
      // Data starts below the header row. With two rules, they land in rows 2 and 3, with the
      // source in column 1 and the mapped name in column 2.
      int currentRow = FirstIndex + 1;

      foreach (KeyValuePair<string, string> dataPair in rules.Rules)
      {
        excelWrapper.SetValue(currentRow, FirstIndex, dataPair.Key);
        excelWrapper.SetValue(currentRow, SecondIndex, dataPair.Value);
        currentRow++;
      }
    }

    private MappingRules ReadExcelRules(string sheetName, Stream excelStream)
    {
      this.excelWrapper.Open(excelStream);

      var result = new MappingRules();

      if (!this.excelWrapper.SetCurrentWorksheet(sheetName))
      {
        return result;
      }

      ExcelWorksheetDimension dim = this.excelWrapper.GetDimensionOfCurrentWorksheet();

      // A sheet with fewer than two used columns cannot hold mapped names, so it yields no rules.
      if (dim.EndColumn < SecondIndex)
      {
        return result;
      }

      // Reads every row from 2 through the last used row. A repeated source name keeps the value
      // from the row furthest down, because later rows overwrite earlier ones.
      for (int row = SecondIndex; row <= dim.EndRow; row++)
      {
        string source = this.excelWrapper.GetStringValue(row, FirstIndex);
        string dest = this.excelWrapper.GetStringValue(row, SecondIndex);

        result.Rules[source] = dest;
      }

      return result;
    }

    private static void CheckInput(MappingRulesStorage storage)
    {
      storage.IsNotNull(nameof(storage));
      storage.CrossSection.IsNotNull(nameof(storage.CrossSection));
      storage.Material.IsNotNull(nameof(storage.Material));
    }

    private static void CheckInput(MappingRule rule)
    {
      rule.IsNotNull(nameof(rule));
      rule.Mapped.IsNotNullOrWhiteSpace(nameof(rule.Mapped));
      // At least one source name is required.
      rule.SourceNames.HasAtLeastNElements(FirstIndex, nameof(rule.SourceNames));
    }

    private static string GetRule(MappingRules storage, string rule)
    {
      storage.IsNotNull(nameof(storage));
      // A source name with no rule gives null rather than an error.
      return storage.Rules.ContainsKey(rule) ? storage.Rules[rule] : null;
    }

    private static void AddRule(MappingRules storage, MappingRule rule)
    {
      foreach (string sourceName in rule.SourceNames)
      {
        AddRuleDirect(storage, sourceName, rule.Mapped);
      }
    }

    private static void AddRuleDirect(MappingRules storage, string source, string mapped)
    {
      storage.IsNotNull(nameof(storage));

      source.IsNotNullOrWhiteSpace(nameof(source));
      mapped.IsNotNullOrWhiteSpace(nameof(mapped));

      // Assignment through the indexer means that adding an existing source replaces its mapped
      // name instead of failing.
      storage.Rules[source] = mapped;
    }
  }
}
