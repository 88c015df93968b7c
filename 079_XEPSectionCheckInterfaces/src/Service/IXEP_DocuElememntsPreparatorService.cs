/*
 * Turns calculation results into lists of WPF flow-document Sections, one form for print and one
 * for view, and builds picture-with-text sections; it also holds color names and picture sizing
 * values.
 */
using System.Collections.Generic;
using System.Windows.Documents;

using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SectionCheckInterfaces.Service
{
  public interface IXEP_DocuElememntsPreparatorService
  {
    /// <summary>
    /// With params, the text lines follow the picture name one by one.
    /// </summary>
    List<Section> PreparePictureText(string pictName, params string[] lines);
    List<Section> Prepare4Print(IXEP_SDFCalcResults payLoad);
    List<Section> Prepare4View(IXEP_SDFCalcResults payLoad);

    string PreviewColorName { get; set; }
    string PrintColorName { get; set; }
    double MaxPictureWidth { get; set; }
    /// <summary>
    /// Read-only here, unlike MaxPictureWidth.
    /// </summary>
    double PicQualityImprover { get; }
    double PicScale { get; }
  }
}
