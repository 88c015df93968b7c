/*
 * Builds the HTML items of a stress-limitation chapter whose code-specific subclasses supply the
 * table, variables and equations. The constructor keeps the check result as a
 * StressLimitationResultVM. ResultsDocumentTableByArticles groups the result lines by combination
 * and then by model type, and for each group emits an optional stress-strain picture followed by
 * the output of the three abstract methods. Each picture is drawn to a file in the temp directory
 * and wrapped in an HtmlPicture, captioned from a Names object. Modulus tables are emitted one per
 * material table.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using MelnoVex.Results;

using HtmlSupport;

#endregion Using Directives

namespace MelnoVex.Document
{
  public abstract class StressLimitationBaseChapter : CodeDocumentBuilder
  {
    #region Properties

    /// <summary>
    /// Set by an "as" cast, so it is null when the check result is another type; the members below
    /// dereference it, so the chapter expects a StressLimitationResultVM.
    /// </summary>
    protected readonly StressLimitationResultVM stressLimitationResultVM;

    #endregion Properties

    #region Constructors

    protected StressLimitationBaseChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
      BaseCheckResultVM baseCheckResultVM,
      CodeTableBuilder codeTableBuilder,
      Variables variables) :
    base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.StressLimitationChapter, codeTableBuilder, variables)
    {
      stressLimitationResultVM = baseCheckResultVM as StressLimitationResultVM;
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// ResultsDocumentTableByArticles calls these three once per combination/model group, in the
    /// order table, variables, equations, each with only that group's lines.
    /// </summary>
    protected abstract IHtmlDocumentItem[] ResultsDocumentTable(List<StressLimitationResultsLineVM> resultTable);

    protected abstract IHtmlDocumentItem[] StressLimitationVariablesEquation(List<StressLimitationResultsLineVM> resultTable);

    protected abstract IHtmlDocumentItem[] AddEquations(List<StressLimitationResultsLineVM> resultTable);

    protected override IHtmlDocumentItem[] MainHeader()
    {
      return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_StressLimitation_CaptionName"), "paragraph-main-title") };
    }

    #region CrossSectionCharacteristicsModulus

    protected IHtmlDocumentItem[] CrossSectionCharacteristicsModulusDocumentTable()
    {
      // With a single material table the caption stays plain even for a Short or Long model; with
      // two tables, Short and Long, the captions get "short" and "long" appended, and any other
      // model type keeps the plain caption.
      bool multipleTable = stressLimitationResultVM.AllMaterialsTable.Count > 1;

      List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
      foreach (var modulusResultsTableVM in stressLimitationResultVM.AllMaterialsTable)
      {
        VALTETIAString name = new VALTETIAStringTranslate("GUI_Characteristics");
        if (multipleTable && modulusResultsTableVM.ConcreteModelType == IxveTix.EConcreteModelType.Short)
        {
          name = new VALTETIAStringItConsistsOf(new List<VALTETIAString>() { new VALTETIAStringTranslate("GUI_Characteristics"), new VALTETIAStringDoesNotTranslate("short") });
        }
        else if (multipleTable && modulusResultsTableVM.ConcreteModelType == IxveTix.EConcreteModelType.Long)
        {
          name = new VALTETIAStringItConsistsOf(new List<VALTETIAString>() { new VALTETIAStringTranslate("GUI_Characteristics"), new VALTETIAStringDoesNotTranslate("long") });
        }

        Checks.CrossSectionCharacteristicsModulusTable crossSectionCharacteristicsModulusTable = new Checks.CrossSectionCharacteristicsModulusTable(DocumentSettings, Variables,
                      modulusResultsTableVM, name, reinforcedCrossSectionVM);
        items.AddRange(new IHtmlDocumentItem[] { crossSectionCharacteristicsModulusTable });
      }
      return items.ToArray();
    }

    #endregion CrossSectionCharacteristicsModulus

    #region StateCracked

    /// <summary>
    /// Draws the image through the creator's CreateStressLimitationResultImage and returns it as a
    /// single picture item, captioned only when names is given.
    /// </summary>
    protected IHtmlDocumentItem[] StressLimitationStressStrainPicture(ResultSceneCreator creator, List<Point2D> fibreStateCrackedPoints, ResponseResultVM responseResult, int imageWidth,
      int imageHeight, Names names = null)
    {
      string pictureName = GeneratePictureNameForDocument("StressLimitationStressStrainPicture");

      HtmlParagraph htmlParagraph = null;
      // All three strings must be non-null for a caption; an empty ExtremeName still passes and is
      // handled in GetHtmlParagraphFromNames.
      if (names != null && names.Header != null
        && names.CombinationName != null && names.ExtremeName != null)
      {
        htmlParagraph = GetHtmlParagraphFromNames(names);
      }

      // The same setting object goes to the drawing call and to the HtmlPicture, which ties the
      // item to the file written under the generated name in the temp directory.
      SvgCreatorSetting svgCreatorSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
          imageWidth, imageHeight, documentSettings.PictureType);
      DrawPicture(creator.CreateStressLimitationResultImage, new InputDataContainer(svgCreatorSetting, reinforcedCrossSectionVM, responseResult), fibreStateCrackedPoints);

      return new IHtmlDocumentItem[] { new HtmlPicture(svgCreatorSetting, htmlParagraph) };
    }

    protected HtmlParagraph GetHtmlParagraphFromNames(Names names)
    {
      if (names == null)
      {
        return null;
      }

      // An empty or null ExtremeName adds no slash; for example Header "H", CombinationName "C1"
      // and ExtremeName "E" give "H", colon, space, "C1", slash, "E", while an empty ExtremeName
      // ends the text at "C1".
      string extremeName = "";
      if (!string.IsNullOrEmpty(names.ExtremeName))
      {
        extremeName = Symbols.Slash.Html + names.ExtremeName;
      }

      return new HtmlParagraph(new VALTETIAStringDoesNotTranslate(names.Header + Symbols.Colon.Html + Symbols.Space.Html + names.CombinationName + extremeName), "paragraph-table-title");
    }

    /// <summary>
    /// Header and ExtremeName are copied from the VALTETIAString values when constructed, so both
    /// VALTETIAString arguments must be non-null.
    /// </summary>
    public class Names
    {
      public Names(VALTETIAString header, string combinationName, VALTETIAString extremeName)
      {
        Header = header.Value;
        CombinationName = combinationName;
        ExtremeName = extremeName.Value;
      }

      public string Header { get; private set; }

      public string CombinationName { get; private set; }

      public string ExtremeName { get; private set; }
    }

    #endregion StateCracked

    protected virtual IHtmlDocumentItem[] ResultsDocumentTableByArticles()
    {
      List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();

      // Lines without ResponseResults are dropped first, because the model grouping and the
      // picture checks read them; the combination key comes from GetCombinationName(true).
      var groupCombi = stressLimitationResultVM.ResultTable.Where(c => c.ResponseResults != null).GroupBy(c => c.GetCombinationName(true));
      for (int combiIndex = 0; combiIndex < groupCombi.Count(); combiIndex++)
      {
        var groupModel = groupCombi.ElementAt(combiIndex).GroupBy(c => c.ResponseResults.ModelType);
        for (int noModel = 0; noModel < groupModel.Count(); noModel++)
        {
          // Only the group's first line decides whether a picture is drawn and supplies its
          // response data.
          StressLimitationResultsLineVM firstLine = groupModel.ElementAt(noModel).FirstOrDefault();
          // The picture needs a defined increment plane of strain, plus either a nonzero increment
          // or at least one component whose initial plane is nonzero; otherwise the group goes
          // straight to its tables.
          if (firstLine != null && firstLine.ResponseResults.IncrementPlaneOfStrain != null && firstLine.ResponseResults.IncrementPlaneOfStrain.IsDefined)
          {
            if (!firstLine.ResponseResults.IncrementPlaneOfStrain.IsZero // priratková pole deformace není nulová
              || firstLine.ResponseResults.AllComponentsInitialPlaneOfStrain.Exists(c => !c.Item2.IsZero)) // alespoň jedna komponenta má nenulovou pole deformace
            {
              StressLimitationStressStrainPicture(items, firstLine, GetStressStrainPictureHeader(firstLine));
            }
          }

          items.AddRange(ResultsDocumentTable(groupModel.ElementAt(noModel).ToList()));
          items.AddRange(StressLimitationVariablesEquation(groupModel.ElementAt(noModel).ToList()));
          items.AddRange(AddEquations(groupModel.ElementAt(noModel).ToList()));

          // Adds an empty row after every group except the last one; for two combinations with one
          // model each, the row appears only after the first group.
          if (combiIndex < groupCombi.Count() - 1 || noModel < groupModel.Count() - 1)
          {
            items.AddRange(AddEmptyRow());
          }
        }
      }

      return items.ToArray();
    }

    /// <summary>
    /// Width is always 590; IZO presentation uses sceneCreatorIZO and stressStrainIzoHeight,
    /// otherwise sceneCreator with height 150.
    /// </summary>
    protected void StressLimitationStressStrainPicture(List<IHtmlDocumentItem> items, StressLimitationResultsLineVM firstLine, Names header = null)
    {
      if (firstLine.ResponseResults.PresentationIZO)
      {
        int IZO_imageHeight = stressStrainIzoHeight;
        items.AddRange(StressLimitationStressStrainPicture(sceneCreatorIZO, stressLimitationResultVM.FibreStateCrackedPoints, firstLine.ResponseResults, 590, IZO_imageHeight, header));
      }
      else
      {
        items.AddRange(StressLimitationStressStrainPicture(sceneCreator, stressLimitationResultVM.FibreStateCrackedPoints, firstLine.ResponseResults, 590, 150, header));
      }
    }

    protected virtual Names GetStressStrainPictureHeader(StressLimitationResultsLineVM firstLine)
    {
      VALTETIAString header = new VALTETIAStringTranslate("GUI_StressLimitation_StressResult");
      string combinationName = firstLine.CombiName;
      // For example, ExtremeName "E1" with ModelTypeDescr "long" gives "E1-long", and with an
      // empty description it stays "E1".
      string extremeName = string.IsNullOrEmpty(firstLine.ModelTypeDescr) ? firstLine.ExtremeName : $"{firstLine.ExtremeName}-{firstLine.ModelTypeDescr}";

      return new Names(header, combinationName, new VALTETIAStringDoesNotTranslate(extremeName));
    }

    #endregion Methods
  }
}
