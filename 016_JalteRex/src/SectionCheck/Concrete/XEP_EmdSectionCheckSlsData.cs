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
  internal class XEP_EmdSectionCheckSlsData : IXEP_EmdSectionCheckSlsData, IXEP_EmdElemConvertor
  {
    ///<summary>
    /// Конструктор.
    ///</summary>
    public XEP_EmdSectionCheckSlsData()
    {
      // Each name passed here becomes the element name on save and must match the names looked up
      // in CreateFromEmdElement and listed in CheckElemStructure.
      CheckStressLimitation = new XEP_OneCheckElementData("CheckStressLimitation");
      CheckCrackWidth = new XEP_OneCheckElementData("CheckCrackWidth");
      CheckDeflection = new XEP_OneCheckElementData("CheckDeflection");
    }


    /// <summary>
    /// Проверка ограничения напряжений.
    /// </summary>
    public IXEP_OneCheckElementData CheckStressLimitation { get; set; }

    /// <summary>
    /// Проверка ширины раскрытия трещин.
    /// </summary>
    public IXEP_OneCheckElementData CheckCrackWidth { get; set; }

    /// <summary>
    /// Проверка прогибов.
    /// </summary>
    public IXEP_OneCheckElementData CheckDeflection { get; set; }

    /// <summary>
    /// Создает элемент для сохранения в emd-файле.
    /// </summary>
    /// <returns>Созданный элемент.</returns>
    public IXEP_EmdElement CreateEmdElement()
    {
      var res = XEP_EmdFactory.CreateEmdElement();
      res.Name = "SLS";
      res.Elements.Add(CheckStressLimitation.CreateEmdElement());
      res.Elements.Add(CheckCrackWidth.CreateEmdElement());
      res.Elements.Add(CheckDeflection.CreateEmdElement());

      return res;
    }

    /// <summary>
    /// Настраивает данные из представленного.
    /// </summary>
    /// <param name="elem"> The element. </param>
    public void CreateFromEmdElement(IXEP_EmdElement elem)
    {
      // If the "SLS" child is missing, all three checks keep their constructor default of IsActive
      // = 0.
      var child = EmdFiles.Impl.XEP_BaseEmdFile.GetElement(elem, "SLS");
      if (child != null)
      {
        // A child found by name is passed on without a null test, so a missing check element
        // inside "SLS" reaches XEP_OneCheckElementData.CreateFromEmdElement as whatever GetElement
        // returns for an absent name.
        CheckStressLimitation.CreateFromEmdElement(EmdFiles.Impl.XEP_BaseEmdFile.GetElement(child, "CheckStressLimitation"));
        CheckCrackWidth.CreateFromEmdElement(EmdFiles.Impl.XEP_BaseEmdFile.GetElement(child, "CheckCrackWidth"));
        CheckDeflection.CreateFromEmdElement(EmdFiles.Impl.XEP_BaseEmdFile.GetElement(child, "CheckDeflection"));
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
      res.Name = "SLS";

      // The names required by this checker are those written by CreateEmdElement.
      res.AddAttNameEssential("CheckStressLimitation", "CheckCrackWidth", "CheckDeflection");

      res.CheckElem(elem);

      return
        res;
    }
  }
}
