using System.Collections.Generic;
using CI.StructModel.Libraries.CrossSection;

namespace SyneLin.WsLibCssService.Gcss
{
  /// <summary>The components of a multi-component section, each also as a section of its own, chained in order.</summary>
  public class GcssComponentsAttribute
  {
    public GcssComponentsAttribute()
    {
      Components = new SortedDictionary<int, CssComponentDataItem>();
    }

    public IDictionary<int, CssComponentDataItem> Components { get; private set; }
  }

  public class CssComponentDataItem
  {
    public int Id { get; set; }
    public string Name { get; set; }
    public double PosY { get; set; }
    public double PosZ { get; set; }
    public ICrossSection ComponentAsCss { get; set; }
    public int StageNumber { get; set; }
    public int NextComponentID { get; set; }
    public int PrevComponentID { get; set; }
  }
}
