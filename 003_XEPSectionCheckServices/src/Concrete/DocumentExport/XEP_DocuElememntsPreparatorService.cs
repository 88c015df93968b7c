/*
 * Builds WPF flow-document sections that show section-check results on screen or in print.
 * Prepare4View and Prepare4Print both run PrepareInternal, which takes only the first ordered
 * result and turns each of its paragraph metafiles into a bitmap paragraph. When there are no
 * ordered results at all, PrepareInternal instead returns PreparePictureText: a resource image
 * with gray text lines. MaxPictureWidth is shared state: each preparation resets it to zero and
 * every rendered bitmap can raise it, so it only holds a useful value after a Prepare call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PrideLor.Extensions;
using XEP_LanguageResources;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;

namespace XEP_SectionCheckServices.Concrete.DocumentExport
{
  public class XEP_DocuElememntsPreparatorService : IXEP_DocuElememntsPreparatorService
  {
    /// <summary>
    /// Bitmaps are rendered this many times larger than the metafile and then shown at the size
    /// divided back, which puts twice the pixels into the same display area; XEP_ExportToDocument
    /// also multiplies it into its picture scale.
    /// </summary>
    private readonly double m_picQualityImprover = 2.0;
    private readonly double m_picScale = 1.0;
    /// <summary>
    /// Limits how many selected results become sections; since only the first result is ever
    /// selected, at most one section is produced.
    /// </summary>
    private readonly int m_checkPrintCount = 1;

    public XEP_DocuElememntsPreparatorService()
    {
      PreviewColorName = "White";
      PrintColorName = "White";
      MaxPictureWidth = 0.0;
    }

    public double MaxPictureWidth { get; set; }

    public string PreviewColorName { get; set; }

    public string PrintColorName { get; set; }

    public double PicQualityImprover
    {
      get
      {
        return m_picQualityImprover;
      }
    }

    public double PicScale
    {
      get
      {
        return m_picScale;
      }
    }

    public List<Section> PreparePictureText(string pictName, params string[] lines)
    {
      // Resets the running maximum because this placeholder renders no metafile picture.
      MaxPictureWidth = 0.0;
      List<Section> sections = new List<Section>();

      Section section = new Section();
      // Image at width 64, then one gray left-aligned Arial 14 paragraph per line; an empty lines
      // array gives the image alone.
      section.Blocks.Add(CreateParagraph(pictName, 64));
      foreach (var line in lines)
      {
        section.Blocks.Add(CreateParagraph(line, new FontFamily("Arial"), 14, FontStyles.Normal, Brushes.Gray, TextAlignment.Left));
      }

      sections.Add(section);

      return sections;
    }

    public List<Section> Prepare4Print(IXEP_SDFCalcResults payLoad)
    {
      return PrepareInternal(payLoad, false);
    }

    public List<Section> Prepare4View(IXEP_SDFCalcResults payLoad)
    {
      return PrepareInternal(payLoad, true);
    }

    public static Paragraph CreateParagraph(string text)
    {
      Paragraph myParagraph = new Paragraph();
      myParagraph.Create(text);
      return myParagraph;
    }

    public static Paragraph CreateParagraph(string text, FontFamily font, int fontSize, FontStyle fontStyle, Brush foregroundBrush, TextAlignment textAlignment)
    {
      Paragraph myParagraph = new Paragraph();

      myParagraph.FontFamily = font;
      myParagraph.FontSize = fontSize;
      myParagraph.TextAlignment = textAlignment;
      myParagraph.FontStyle = fontStyle;
      myParagraph.Foreground = foregroundBrush;

      myParagraph.Create(text);
      return myParagraph;
    }

    public static Paragraph CreateParagraph(string imageName, double width)
    {
      BitmapImage myBitmapImage = new BitmapImage();
      myBitmapImage.Create(imageName, "XEP_ResourceLibrary", "Images", width);

      return CreateParagraph(myBitmapImage, width, null);
    }

    public static Paragraph CreateParagraph(BitmapImage myBitmapImage, double imageWidth, double? imageHeight)
    {
      Paragraph myParagraph = new Paragraph();
      myParagraph.Create(myBitmapImage, imageWidth, imageHeight);
      return myParagraph;
    }

    private List<Section> PrepareInternal(IXEP_SDFCalcResults payLoad, bool is4Print)
    {
      MaxPictureWidth = 0.0;
      List<Section> sections = new List<Section>();
      List<IXEP_SDFResult> selectedOrderedResults = new List<IXEP_SDFResult>();

      // Null means no ordered results and yields the placeholder text; an empty list is a
      // different case and returns an empty section list.
      var orderedSDFResult = payLoad.GetOrderedResults();
      if (orderedSDFResult == null)
      {
        return PreparePictureText("RefreshHandDrawnGray128", 
          XEP_LanguageResources.ResTrans.Language.SELECT_CALCULATED_CHECK);
      }

      if (orderedSDFResult.Count > 0)
      {
        selectedOrderedResults.Add(orderedSDFResult.First());
      }

      int resultCount = Math.Min(selectedOrderedResults.Count, m_checkPrintCount);
      for (int i = 0; i < resultCount; i++)
      {
        var result = selectedOrderedResults[i];

        var sec = new Section();
        // The flag passed on is true from Prepare4View, which selects PreviewColorName as the
        // background, and false from Prepare4Print, which selects PrintColorName.
        foreach (var sdfPara in result.Pars)
        {
          sec.Blocks.Add(CreateParagraph(sdfPara, is4Print));
        }

        sections.Add(sec);
      }

      return sections;
    }

    private void UpdateMaxWidth(double realWidth)
    {
      if (realWidth > MaxPictureWidth)
      {
        MaxPictureWidth = realWidth;
      }
    }

    private Paragraph CreateParagraph(IXEP_SDFParagraph sdfPara, bool isPreview)
    {
      // Example: a 300 x 200 metafile with improver 2.0 and scale 1.0 is rendered to a 600 x 400
      // bitmap.
      double imageWidth = sdfPara.MF.Width * m_picQualityImprover * m_picScale;
      double imageHeight = sdfPara.MF.Height * m_picQualityImprover * m_picScale;
      BitmapImage myBitmapImage = new BitmapImage();
      myBitmapImage.Create(XEP_ImageExtensions.CreateBitmap(imageWidth, imageHeight, sdfPara.MF, 
        System.Drawing.Color.FromName(isPreview ? PreviewColorName : PrintColorName)),
        System.Drawing.Imaging.ImageFormat.Png);

      // Dividing by the improver gives a 300 x 200 display size for that 600 x 400 bitmap, and
      // this display width is what updates MaxPictureWidth.
      double bitmapWidthImprovedByLowResPict = imageWidth / m_picQualityImprover;
      double bitmapHeightImprovedByLowResPict = imageHeight / m_picQualityImprover;
      UpdateMaxWidth(bitmapWidthImprovedByLowResPict);

      return CreateParagraph(myBitmapImage, bitmapWidthImprovedByLowResPict, bitmapHeightImprovedByLowResPict);
    }
  }
}
