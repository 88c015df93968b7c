namespace JalteRex.SectionCheck.Concrete
{
  using System.Runtime.CompilerServices;
  using SectionCheck.Interface;
  using EmdData.Interface;
  using EmdElemCheckers.Interface;
  using General.Interface;
  using Infrastructure;

  /// <summary> Контейнер для проверок РСУ.
  /// 
  /// Потомок IXEP_EmdElemConvertor обеспечивает загрузку/сохранение параметров в emd-файл.
  /// </summary>
  internal class XEP_EmdSectionCheckUlsData : IXEP_EmdSectionCheckUlsData, IXEP_EmdElemConvertor
  {
    ///<summary>
    /// Конструктор.
    ///</summary>
    public XEP_EmdSectionCheckUlsData()
    {
      // Each check starts inactive; these names are the element names used on save and load and in
      // the checker list.
      CheckCapacityResponse = new XEP_OneCheckElementData("CheckCapacityResponse");
      CheckCapacityDiagram = new XEP_OneCheckElementData("CheckCapacityDiagram");
      CheckShearAndTorsion = new XEP_OneCheckElementData("CheckShearAndTorsion");
      CheckDetailingProvision = new XEP_OneCheckElementData("CheckDetailingProvision");
    }

    /// <summary>
    /// Проверка несущей способности.
    /// </summary>
    public IXEP_OneCheckElementData CheckCapacityResponse { get; set; }

    /// <summary>
    /// Проверка эпюры несущей способности.
    /// </summary>
    public IXEP_OneCheckElementData CheckCapacityDiagram { get; set; }

    /// <summary>
    /// Проверка на срез и кручение.
    /// </summary>
    public IXEP_OneCheckElementData CheckShearAndTorsion { get; set; }

    /// <summary>
    /// Проверка конструктивных требований.
    /// </summary>
    public IXEP_OneCheckElementData CheckDetailingProvision { get; set; }

    /// <summary>
    /// Создает элемент для сохранения в emd-файле.
    /// </summary>
    /// <returns>Созданный элемент.</returns>
    public IXEP_EmdElement CreateEmdElement()
    {
      var res = XEP_EmdFactory.CreateEmdElement();
      res.Name = "ULS";
      res.Elements.Add(CheckCapacityResponse.CreateEmdElement());
      res.Elements.Add(CheckCapacityDiagram.CreateEmdElement());
      res.Elements.Add(CheckShearAndTorsion.CreateEmdElement());
      res.Elements.Add(CheckDetailingProvision.CreateEmdElement());

      return res;
    }

    /// <summary>
    /// Настраивает данные из представленного.
    /// </summary>
    /// <param name="elem"> The element. </param>
    public void CreateFromEmdElement(IXEP_EmdElement elem)
    {
      // If the "ULS" child is missing, all four checks keep IsActive = 0 from construction.
      var child = EmdFiles.Impl.XEP_BaseEmdFile.GetElement(elem, "ULS");
      if (child != null)
      {
        // There is no null guard on the individual check elements, unlike the guard on the "ULS"
        // parent.
        CheckCapacityResponse.CreateFromEmdElement(EmdFiles.Impl.XEP_BaseEmdFile.GetElement(child, "CheckCapacityResponse"));
        CheckCapacityDiagram.CreateFromEmdElement(EmdFiles.Impl.XEP_BaseEmdFile.GetElement(child, "CheckCapacityDiagram"));
        CheckShearAndTorsion.CreateFromEmdElement(EmdFiles.Impl.XEP_BaseEmdFile.GetElement(child, "CheckShearAndTorsion"));
        CheckDetailingProvision.CreateFromEmdElement(EmdFiles.Impl.XEP_BaseEmdFile.GetElement(child, "CheckDetailingProvision"));
      }
    }

    /// <summary>
    /// Возвращает проверщик элемента.
    /// </summary>
    /// <param name="elem">Элемент.</param>
    /// <param name="emdFileName">Наименование файла.</param>
    /// <returns></returns>
    public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
    {
      var res = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);

      res.FileName = emdFileName;
      // The checker is named "SectionChecks" while the element is written as "ULS", so the name in
      // checker reports differs from the stored element name.
      res.Name = "SectionChecks";
      res.AddAttNameEssential("CheckCapacityResponse", "CheckCapacityDiagram", "CheckShearAndTorsion", "CheckDetailingProvision");

      res.CheckElem(elem);

      return
        res;
    }
  }
}
