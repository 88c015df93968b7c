/*
 * Writes each result paragraph's metafile as a GIF into RootPath/DirectoryName and records the
 * folder in RootPath/pictures.xml. CreateXml loads that file when it exists, so every export
 * appends one Folder element under the Folders root and the file grows across exports.
 * DoErrorExport writes the same structure with a single red-text image describing a failed
 * calculation. AddPictElemToXml builds each Image entry from the file name and the scale the
 * picture was rendered at.
 */
using System;
using System.Drawing;
using PrideLor.Extensions;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckServices.Abstract.DocumentExport;
using System.Xml.Linq;
using System.Drawing.Imaging;
using System.IO;

namespace XEP_SectionCheckServices.Concrete.DocumentExport
{
  public class XEP_ExportToDocument : IXEP_ExportToDocument
  {
    public const string c_xmlElemFolder = "Folder";
    public const string c_xmlElemAddDataID = "AddDataID";

    public void DoExport(IXEP_ExportToDocumentContext context, IXEP_SDFResult results, IXEP_DocuElememntsPreparatorService docuElementsPreparator)
    {
      // A missing context, result or paragraph list ends the export silently, before any directory
      // or file is touched.
      if (context == null || results == null || results.Pars == null)
      {
        return;
      }

      string pictDir = Path.Combine(context.RootPath, context.DirectoryName);
      if (!Directory.Exists(pictDir))
      {
        Directory.CreateDirectory(pictDir);
      }

      string xmlFilename = Path.Combine(context.RootPath, "pictures.xml");
      XDocument xmlDoc = CreateXml(xmlFilename);

      var xmlElem = new XElement(c_xmlElemFolder, new XAttribute(c_xmlElemAddDataID, context.AddDataID));
      xmlElem.Add(new XElement("Name", context.DirectoryName));
      int pictIndex = 0;
      foreach (var para in results.Pars)
      {
        pictIndex += 1;
        string pictFilename = "img_" + pictIndex;
        pictFilename += ".gif";

        // With PicScale 1.0 and PicQualityImprover 2.0 the scale is 2.0; without a preparator the
        // pictures keep their metafile size.
        double pictScale = 1.0;
        if (docuElementsPreparator != null)
        {
          pictScale *= docuElementsPreparator.PicScale;
          pictScale *= docuElementsPreparator.PicQualityImprover;
        }

        GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
        Bitmap bitmap = null;
        var mf = para.MF;
        if (para.MF != null)
        {
          // Dimensions specified in pixel is the same as dimensions
          // specified in mm, inch or font point, when the Metafile is 
          // displayed or printed at 1:1 scale and respects its default DPI.
          var mfDims = mf.GetBounds(ref graphicsUnit);
          // Example: bounds of 150.4 x 80 with scale 2.0 give a 301 x 160 bitmap.
          int width = (int)Math.Round(pictScale * mfDims.Width);
          int height = (int)Math.Round(pictScale * mfDims.Height);
          bitmap = new Bitmap(width, height);

          Graphics graph = Graphics.FromImage(bitmap);
          // White is filled first so areas the metafile leaves undrawn come out white rather than
          // transparent.
          graph.FillRectangle(new SolidBrush(Color.White), 0, 0, width, height);
          graph.DrawImage(para.MF, 0, 0, width, height);
        }
        else
        {
          // A paragraph without a metafile still gets a numbered file, a red 100 x 100 square, so
          // image numbers keep matching paragraph positions.
          bitmap = new Bitmap(100, 100);
          Graphics graph = Graphics.FromImage(bitmap);
          graph.FillRectangle(new SolidBrush(Color.Red), 0, 0, 100, 100);
        }

        if (bitmap != null)
        {
          bitmap.Save(Path.Combine(pictDir, pictFilename), ImageFormat.Gif);

          var imgElem = AddPictElemToXml(pictFilename, pictScale);
          xmlElem.Add(imgElem);
        }
      }

      // Requires the root element of an existing pictures.xml to be Folders.
      xmlDoc.Element("Folders").Add(xmlElem);
      xmlDoc.Save(xmlFilename);
    }

    public void DoErrorExport(IXEP_ExportToDocumentContext context, IXEP_SDFCalcResults payLoad, IXEP_DocuElememntsPreparatorService docuElementsPreparator)
    {
      if (context == null)
      {
        return;
      }

      string pictDir = Path.Combine(context.RootPath, context.DirectoryName);
      if (!Directory.Exists(pictDir))
      {
        Directory.CreateDirectory(pictDir);
      }

      string xmlFilename = Path.Combine(context.RootPath, "pictures.xml");
      XDocument xmlDoc = CreateXml(xmlFilename);

      // Unlike in DoExport, this Folder element carries no AddDataID attribute.
      var xmlElem = new XElement(c_xmlElemFolder);
      xmlElem.Add(new XElement("Name", context.DirectoryName));

      {
        Font font = new Font(new FontFamily("Arial"), 16, FontStyle.Regular, GraphicsUnit.Pixel);
        string info = ResTrans.Language.INVALID_DOCUMENT_CREATION;
        info += Environment.NewLine;
        info += payLoad.ExceptionInfo;
        info += Environment.NewLine;

        // Concatenating with an empty string turns a null exception into empty text.
        var exceptionInfo = payLoad.CatchedException+"";
        info += exceptionInfo;

        var image = XEP_ImageExtensions.CreateFromText(info, font, Color.Red, Color.White);
        image.Save(Path.Combine(pictDir, "img_00.gif"), ImageFormat.Gif);
        // Uses a fixed file name and scale 1.0, because the text image is not rendered from a
        // metafile.
        var imgElem = AddPictElemToXml("img_00.gif", 1.0);
        xmlElem.Add(imgElem);
      }

      xmlDoc.Element("Folders").Add(xmlElem);
      xmlDoc.Save(xmlFilename);
    }

    public XDocument CreateXml(string xmlFilename)
    {
      XDocument xmlPictureDoc;
      // Nothing is saved here; the caller adds its Folder element and then saves.
      if (File.Exists(xmlFilename))
      {
        xmlPictureDoc = XDocument.Load(xmlFilename);
      }
      else
      {
        var sXmlDoc = "<Folders></Folders>";
        xmlPictureDoc = XDocument.Parse(sXmlDoc);
      }
      return xmlPictureDoc;
    }

    public XElement AddPictElemToXml(string filename, double pictScale)
    {
      var imgElem = new XElement("Image");
      imgElem.Add(new XElement("Name", filename));
      // Written with double.ToString(), so the number follows the current culture's format.
      imgElem.Add(new XElement("Scale", pictScale.ToString()));
      return imgElem;
    }
  }
}
