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
  internal class XEP_EmdSectionCheckData : IXEP_EmdSectionCheckData, IXEP_EmdElemConvertor
  {
    /// <summary> Имя элемента. </summary>
    private const string c_elemName = "Checks";

    ///<summary>
    /// Конструктор.
    ///</summary>
    public XEP_EmdSectionCheckData()
    {
      // Both children are created here, so Uls and Sls are never null after construction unless a
      // caller assigns null through the public setters.
      Uls = XEP_EmdFactory.CreateULSData();
      Sls = XEP_EmdFactory.CreateSLSData();
    }

    /// <summary>
    /// Проверки ULS.
    /// </summary>
    public IXEP_EmdSectionCheckUlsData Uls { get; set; }

    /// <summary>
    /// Проверки SLS.
    /// </summary>
    public IXEP_EmdSectionCheckSlsData Sls { get; set; }

    /// <summary>
    /// Создает элемент для сохранения в emd-файле.
    /// </summary>
    /// <returns>Созданный элемент.</returns>
    public IXEP_EmdElement CreateEmdElement()
    {
      var res = XEP_EmdFactory.CreateEmdElement();
      res.Name = c_elemName;
      // The ULS child is written before SLS; loading finds each child by name, so this order does
      // not affect reading.
      res.Elements.Add(Uls.CreateEmdElement());
      res.Elements.Add(Sls.CreateEmdElement());

      return res;
    }

    /// <summary>
    /// Настраивает данные из представленного.
    /// </summary>
    /// <param name="elem"> The element. </param>
    public void CreateFromEmdElement(IXEP_EmdElement elem)
    {
      // The same element is passed to both children; each one looks up its own "ULS" or "SLS"
      // child by name. If that child is missing, the defaults stay in place.
      Uls.CreateFromEmdElement(elem);
      Sls.CreateFromEmdElement(elem);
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
      res.Name = c_elemName;
      // "Checks" is the only name registered as essential here; the ULS and SLS children are not
      // validated by this checker.
      res.AddAttNameEssential(c_elemName);
      res.CheckElem(elem);

      return
        res;
    }
  }
}
