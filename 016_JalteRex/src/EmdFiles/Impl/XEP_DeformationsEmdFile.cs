/*
 * Reads the deformation records of a single section out of a loaded EMD document and caches them.
 * The section ID comes from PrepareDocument or from the GetDeformations argument. Load and
 * PrepareDocument both drop the cache, so the next GetDeformations call rebuilds the list from
 * DocumentRoot.
 */
namespace JalteRex.EmdFiles.Impl {
  using PrideLor.Exceptions;
  using PrideLor.Extensions;
  using JalteRex.EmdData.Interface;
  using JalteRex.EmdFiles.Interface;
  using JalteRex.General.Interface;
  using JalteRex.Infrastructure;
  using JalteRex.ResTrans;

  using System;
  using System.Collections.Generic;
  using System.IO;

  internal class XEP_DeformationsEmdFile : XEP_BaseEmdFile, IXEP_DeformationsEmdFile {

    #region fields
    /// <summary>
    /// A value of -1 means no section has been chosen yet. GetDeformations refuses to run while
    /// this is below zero.
    /// </summary>
    private int                           m_sectionID;
    /// <summary>
    /// Holds the cached result for m_sectionID. It is null until it is built, and it is reset
    /// whenever the section or the document changes.
    /// </summary>
    private List<IXEP_EmdDeformationsData> m_sectionDeformations;
    #endregion fields

    public XEP_DeformationsEmdFile() : base("Section") {
      m_sectionID           = -1;
      m_sectionDeformations = null;
    }

    public override void Load(Stream stream) {
      m_sectionDeformations = null;
      m_sectionID           = -1;
      base.Load(stream);
    }

    public void PrepareDocument(int sectionID){
      m_sectionID           = sectionID;
      m_sectionDeformations = null;
    }

    public List<IXEP_EmdDeformationsData> GetDeformations(int sectionID = -1) {
      // With the default -1 the current section is kept. For example, PrepareDocument(5) followed
      // by GetDeformations() reads section 5, while GetDeformations(7) switches to section 7 and
      // rebuilds the list.
      if (sectionID != -1 && sectionID != m_sectionID) {
        m_sectionID           = sectionID;
        m_sectionDeformations = null;
      }

      if (m_sectionID < 0) {
        XEP_Exceptions.Throw<InvalidOperationException>(Resources.SECTION_ID_ERR);
      }

      if (m_sectionDeformations != null) {
        return m_sectionDeformations;
      }

      if (DocumentRoot == null) {
        // This returns null and caches nothing, so a later call tries again once a document is
        // loaded.
        return m_sectionDeformations;
      }

      var root         = DocumentRoot;

      var emdSections = GetElements(root, "Section");
      // A document whose root is itself a single Section element is treated as that one section.
      if (DocumentRoot.Name == "Section" && emdSections.Count == 0) {
        emdSections.Add(DocumentRoot);
      }

      if (emdSections == null || emdSections.Count == 0) {
        m_sectionDeformations = new List<IXEP_EmdDeformationsData>();
        return m_sectionDeformations;
      }

      IXEP_EmdElement emdSection = null;
      // The section is matched on its integer ID attribute. If several elements share the ID, the
      // first one wins.
      foreach (var emdSectionElem in emdSections) {
        var idAttrib = emdSectionElem.GetAttribute("ID").GetIntValue();
        if (idAttrib == m_sectionID) {
          emdSection = emdSectionElem;
          break;
        }
      }

      if (emdSection == null) {
        m_sectionDeformations = new List<IXEP_EmdDeformationsData>();
        return m_sectionDeformations;
      }

      var emdDeforms = GetElements(emdSection, "Deformations");
      m_sectionDeformations = new List<IXEP_EmdDeformationsData>();

      foreach (var emdDformElem in emdDeforms) {
        var def = XEP_EmdFactory.CreateEmdDeformationsData();
        // The structure is validated under the name "Deformations.emd" before the element is
        // converted.
        def.CheckElemStructure(emdDformElem, "Deformations.emd");
        def.CreateFromEmdElement(emdDformElem);
        m_sectionDeformations.Add(def);
      }

      return m_sectionDeformations;
    }
  }
}
