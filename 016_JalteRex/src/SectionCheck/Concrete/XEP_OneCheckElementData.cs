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
  internal class XEP_OneCheckElementData : IXEP_OneCheckElementData, IXEP_EmdElemConvertor
  {
    /// <summary>
    /// Имя элемента.
    /// </summary>
    private readonly string m_elemName;

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="elemName"> Имя элемента. </param>
    public XEP_OneCheckElementData(string elemName)
    {
      // The default of 0 is what every check keeps when its element is missing from the file.
      IsActive = 0;
      m_elemName = elemName;
    }

    /// <summary>
    /// Определяет строку, представляющую текущий объект.
    /// </summary>
    /// <returns> Строка, представляющая текущий объект. </returns>
    public override string ToString()
    {
      // Only the flag is returned, so two checks with different element names print the same text.
      return IsActive.ToString();
    }

    /// <summary>
    /// Проверка активна.
    /// </summary>
    public int IsActive { get; set; }

    /// <summary>
    /// Создает элемент для сохранения в emd-файле.
    /// </summary>
    /// <returns> Созданный элемент. </returns>
    public IXEP_EmdElement CreateEmdElement()
    {
      var res = XEP_EmdFactory.CreateEmdElement();
      res.Name = m_elemName;
      // The int is stored as text and read back with GetIntValue, so any integer round-trips, not
      // only 0 and 1.
      res.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("IsActive", IsActive.ToString()));
      return
        res;
    }

    /// <summary>
    /// Настраивает данные из представленного.
    /// </summary>
    /// <param name="elem"> The element. </param>
    public void CreateFromEmdElement(IXEP_EmdElement elem)
    {
      // The element and its "IsActive" attribute are dereferenced without a null check, so a
      // missing element or attribute fails here.
      IsActive = elem.GetAttribute("IsActive").GetIntValue();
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
      // No attribute is registered as essential, so this checker does not require "IsActive" to be
      // present.
      res.Name = "IsActive";
      res.CheckElem(elem);

      return
        res;
    }
  }
}
