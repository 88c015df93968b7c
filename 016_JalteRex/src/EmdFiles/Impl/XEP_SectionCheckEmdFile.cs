/*
 * Keeps the section-check EMD document in memory as two data objects, the additional data and the
 * section-check data. Load fills both objects from the document root. Each public setter records a
 * template name and an on/off flag per check name. SaveData then copies the flags into the Uls and
 * Sls check entries of the section-check data as 1 or 0. Only SaveFile writes the two objects back
 * into DocumentRoot and then writes the file, so flag changes stay in memory until it is called.
 */
namespace JalteRex.EmdFiles.Impl {
  using PrideLor.Exceptions;
  using JalteRex.General.Impl;
  using JalteRex.General.Interface;
  using JalteRex.Infrastructure;
  using JalteRex.SectionCheck.Interface;
  using JalteRex.ResTrans;

  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using PrideLor.Extensions;

  /// <summary>
  /// Class XEP_SectionCheckEmdFile
  /// </summary>
  public class XEP_SectionCheckEmdFile : XEP_BaseEmdFile, EmdFiles.Interface.IXEP_SectionCheckEmdFile {

    #region fields
    /// <summary>
    /// These seven names are the only keys of both dictionaries. SaveData reads every one of them
    /// by name.
    /// </summary>
    public static string[] s_SectionCheckNames = { "CheckCapacityResponse", "CheckCapacityDiagram", "CheckShearAndTorsion", "CheckCrackWidth",
      "CheckStressLimitation", "CheckDeflection", "CheckDetailingProvision" };

    /// <summary>
    /// Every check starts with an empty template name. SetSelectedByName("") therefore matches a
    /// check that has no template assigned yet.
    /// </summary>
    private readonly IDictionary<string, string>  m_templateName4CheckName;
    private readonly IDictionary<string, bool> m_checkSelection;
    private readonly IXEP_EmdSectionCheckData    m_sectionCheckData;
    private readonly IXEP_EmdAddData             m_addData;
    #endregion fields

    /// <summary>
    /// Constructor
    /// </summary>
    public XEP_SectionCheckEmdFile() : base("SectionChecks") {
      m_sectionCheckData = XEP_EmdFactory.CreateEmdSectionCheckData();
      m_addData   = XEP_EmdFactory.CreateEmdAddData();

      m_templateName4CheckName = new Dictionary<string, string>();
      m_checkSelection = new Dictionary<string, bool>();

      foreach (var checkName in s_SectionCheckNames) {
        m_checkSelection.Add(checkName, false);
        m_templateName4CheckName.Add(checkName, string.Empty);
      }
    }

    /// <summary>
    /// Loads an EMD file
    /// </summary>
    /// <param name="stream"></param>
    public override void Load(Stream stream) {
      // DocumentRoot is read only after the base class has loaded the stream, so these two calls
      // must come after base.Load.
      base.Load(stream);
      m_addData.CreateFromEmdElement(DocumentRoot);
      m_sectionCheckData.CreateFromEmdElement(DocumentRoot);
    }

    public void SetTemplateName(string templateName, string checkName, bool selected) {
      // The guard is given the negated ContainsKey result, so it tests whether checkName is not
      // one of s_SectionCheckNames.
      XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.EmdFile_Error_InvalidSetInSetSelectedByName, 
        !m_templateName4CheckName.ContainsKey(checkName));
      m_templateName4CheckName[checkName] = templateName;
      this[checkName] = selected;
      // All seven flags are pushed into m_sectionCheckData, not only the one just changed.
      SaveData();
    }

    /// <summary>
    /// Sets the additional data name within a section check emd file
    /// </summary>
    /// <param name="addDataName"></param>
    public void SetAddDataName(string addDataName) {
      m_addData.AddDataName = addDataName;
    }

    public void SaveFile(string emdDirPath) {
      // The in-memory data objects are turned back into elements of DocumentRoot before the file
      // is written. Without this step the saved file would not include changes made through the
      // setters.
      SaveElements();
      XEP_FileManipulator.SaveFile(emdDirPath, "SectionChecks.emd", this);
    }

    public void SetSelectedByName(string templateName, bool selected) {
      var keyValuePairs = m_templateName4CheckName.
        Where(keypair => keypair.Value == templateName).ToList<KeyValuePair<string, string>>();
      if (keyValuePairs.IsEmpty()) {
        return;
      }

      string checkName = keyValuePairs.First().Key;
      this[checkName] = selected;
      SaveData();
    }

    #region implementation
    /// <summary>
    /// Both accessors apply the same key guard as SetTemplateName before touching m_checkSelection.
    /// </summary>
    private bool this[string checkName] {
      get {
        XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.EmdFile_Error_InvalidSetInSetSelectedByName, 
          !m_checkSelection.ContainsKey(checkName));
        return m_checkSelection[checkName];
      }
      set {
        XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.EmdFile_Error_InvalidSetInSetSelectedByName, 
          !m_checkSelection.ContainsKey(checkName));
        m_checkSelection[checkName] = value;
      }
    }

    private void SaveElements() {
      IXEP_EmdElement addDataElem = m_addData.CreateEmdElement();
      SaveElement(DocumentRoot, addDataElem, addDataElem.Name);

      IXEP_EmdElement sectionCheckDataElem = m_sectionCheckData.CreateEmdElement();
      SaveElement(DocumentRoot, sectionCheckDataElem, sectionCheckDataElem.Name);
    }

    private void SaveData() {
      m_sectionCheckData.Uls.CheckCapacityResponse.IsActive = Convert(m_checkSelection["CheckCapacityResponse"]);
      m_sectionCheckData.Uls.CheckCapacityDiagram.IsActive = Convert(m_checkSelection["CheckCapacityDiagram"]);
      m_sectionCheckData.Uls.CheckShearAndTorsion.IsActive = Convert(m_checkSelection["CheckShearAndTorsion"]);
      m_sectionCheckData.Sls.CheckCrackWidth.IsActive = Convert(m_checkSelection["CheckCrackWidth"]);
      m_sectionCheckData.Sls.CheckStressLimitation.IsActive = Convert(m_checkSelection["CheckStressLimitation"]);
      m_sectionCheckData.Sls.CheckDeflection.IsActive = Convert(m_checkSelection["CheckDeflection"]);
      // CheckDetailingProvision is written to the Uls group, alongside the first three checks.
      // CheckCrackWidth, CheckStressLimitation and CheckDeflection go to Sls.
      m_sectionCheckData.Uls.CheckDetailingProvision.IsActive = Convert(m_checkSelection["CheckDetailingProvision"]);
    }

    private int Convert(bool val) {
      // IsActive takes an integer, so true becomes 1 and false becomes 0.
      return val ? 1 : 0;
    }
    #endregion implementation




  }
}
