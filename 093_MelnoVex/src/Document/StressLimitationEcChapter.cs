/*
 * Supplies the Eurocode variant of the stress-limitation chapter. Chapter registers its sections
 * in a fixed order, each with a delegate that builds the items. The base grouping routine calls
 * back into ResultsDocumentTable, StressLimitationVariablesEquation and AddEquations for every
 * combination/model group, and the equations are chosen per line from the EC check type. Maximum
 * stressing force and maximum prestress force blocks appear only when the result is a
 * StressLimitationResultECVM that carries the matching value, and their paragraph and equation
 * helpers rely on that test having passed.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;

using MelnoVex.Document.Checks;
using MelnoVex.Results;

using HtmlSupport;

#endregion Using Directives

namespace MelnoVex.Document
{
  public class StressLimitationEcChapter : StressLimitationBaseChapter
  {
    #region Constructors

    /// <summary>
    /// Fixes the table builder to CodeTableBuilderSlsEc2, so callers supply only the shared inputs.
    /// </summary>
    public StressLimitationEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
      BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
                                                                       new CodeTableBuilderSlsEc2(), variables)
    {
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Section order is the order of these calls; the IntermediateResults bookmark is passed three
    /// times, for the grouped results, the anchorage results and the time-point pictures.
    /// </summary>
    public override void Chapter(DocumentHtmlBuilder writer)
    {
      writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                                                 new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation)

                       );
      writer.AddSection(bookMarkName.BasicData, new DocumentHtmlBuilder.HtmlDocumentItems(() => OverViewCrossSectionTable()));

      writer.AddSection(bookMarkName.InternalForces, new DocumentHtmlBuilder.HtmlDocumentItems(() => AllInputInternalForcesDocumentTable())
                       );

      // Within this section the grouped results come first, then the maximum stressing force
      // block, then the prestress force check; the last two add nothing when their value is
      // absent.
      writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(() => ResultsDocumentTableByArticles()),
                                                          new DocumentHtmlBuilder.HtmlDocumentItems(() => AddMaximumStressForce()),
                                                          new DocumentHtmlBuilder.HtmlDocumentItems(() => AddPrestressForceCheck())
                       );

      writer.AddSection(bookMarkName.Nonconformities, new DocumentHtmlBuilder.HtmlDocumentItems(() => NonconformitiesTable())
                       );

      writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(() => AnchorageSectionResults())
                       );
      writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(() => AllTimePointsInitisStressStrainPictureNoParam())
                       );
    }

    protected override IHtmlDocumentItem[] ResultsDocumentTable(List<StressLimitationResultsLineVM> resultTable)
    {
      // Besides the group's lines, the table receives NoncSLSCheckStressLimitationNoTendons from
      // the whole result, so each group's table sees the same value.
      StressLimitationInternalResultsECTable stressLimitationInternalResultsDocumentTable = new StressLimitationInternalResultsECTable(DocumentSettings, Variables, "ResultsDocumentTable",
        resultTable, stressLimitationResultVM.NoncSLSCheckStressLimitationNoTendons);
      return new IHtmlDocumentItem[] { stressLimitationInternalResultsDocumentTable };
    }

    /// <summary>
    /// The K equations are built from the chapter-wide result and cross-section rather than from
    /// one line; the calling line only selects which equation appears, and K5 takes no
    /// cross-section.
    /// </summary>
    protected IHtmlDocumentItem K1_Equation()
    {
      K1_Equation k1Equation = new K1_Equation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);
      return RenderEquation(k1Equation);
    }

    protected IHtmlDocumentItem K2_Equation()
    {
      K2_Equation k2Equation = new K2_Equation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);
      return RenderEquation(k2Equation);
    }

    protected IHtmlDocumentItem K3_Equation()
    {
      K3_Equation k3Equation = new K3_Equation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);
      return RenderEquation(k3Equation);
    }

    protected IHtmlDocumentItem K4_Equation()
    {
      K4_Equation k4Equation = new K4_Equation(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, Variables);
      return RenderEquation(k4Equation);
    }

    protected IHtmlDocumentItem K5_Equation()
    {
      K5_Equation k5Equation = new K5_Equation(stressLimitationResultVM, documentSettings, Variables);
      return RenderEquation(k5Equation);
    }

    private IHtmlDocumentItem EC_5_10_2_2_5_Equation()
    {
      // Takes the first line in the whole ResultTable with check type e5_10_2_2, not a line of the
      // current group; if there is none, the cast yields null and that null is passed to the
      // equation.
      EC_5_10_2_2_5_Equation ec_5_10_2_2_5_Equation = new EC_5_10_2_2_5_Equation(stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineECVM && ((x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e5_10_2_2)) as StressLimitationResultsLineECVM,
        documentSettings, Variables);
      return RenderEquation(ec_5_10_2_2_5_Equation);
    }

    protected override IHtmlDocumentItem[] StressLimitationVariablesEquation(List<StressLimitationResultsLineVM> resultTable)
    {
      // A single variables equation covers all lines of the group.
      HtmlEquation stressLimitationVariablesEquationEC = new StressLimitationVariablesEquationEC(resultTable, documentSettings, Variables);
      return new IHtmlDocumentItem[] { RenderEquation(stressLimitationVariablesEquationEC) };
    }

    protected override IHtmlDocumentItem[] AddEquations(List<StressLimitationResultsLineVM> resultTable)
    {
      List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
      // Non-EC lines are skipped and unlisted check types add nothing; each matching line adds one
      // item, so two k1 lines give two K1 equations in line order.
      foreach (var row in resultTable.Where(c => c is StressLimitationResultsLineECVM))
      {
        switch ((row as StressLimitationResultsLineECVM).CheckType)
        {
          case EStressLimitCheckTypeEC.e7_2_2_k1: items.Add(K1_Equation()); break;

          case EStressLimitCheckTypeEC.e7_2_3_k2: items.Add(K2_Equation()); break;

          case EStressLimitCheckTypeEC.e7_2_5_k3: items.Add(K3_Equation()); break;

          case EStressLimitCheckTypeEC.e7_2_5_k4: items.Add(K4_Equation()); break;

          case EStressLimitCheckTypeEC.e7_2_5_k5: items.Add(K5_Equation()); break;

          case EStressLimitCheckTypeEC.e5_10_2_2: items.Add(EC_5_10_2_2_5_Equation()); break;
        }
      }
      return items.ToArray();
    }

    /// <summary>
    /// Emits an empty row, a caption, the equation and a variable explanation, or an empty array
    /// when the result has no maximum stressing force.
    /// </summary>
    protected virtual IHtmlDocumentItem[] AddMaximumStressForce()
    {
      List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();

      StressLimitationResultECVM resultTable = stressLimitationResultVM as StressLimitationResultECVM;
      if (resultTable != null && resultTable.MaximumStressingForce != null)
      {
        items.AddRange(AddEmptyRow());
        items.Add(Ec_5_10_2_1_1_Paragraph());
        items.Add(EC_5_10_2_1_1_Equation());

        #region Variables
        // The explanation text comes from Variables for Step53_rudMaxPrestresInTendonChar and is
        // styled as commentary.
        items.Add(new HtmlExplanation(Variables.Variable(EnumVariable.Step53_rudMaxPrestresInTendonChar), "paragraph-commentary"));
        #endregion Variables
      }

      return items.ToArray();
    }

    /// <summary>
    /// Casts and reads MaximumStressingForce without a test, so it must be called only after the
    /// check in AddMaximumStressForce.
    /// </summary>
    protected IHtmlDocumentItem Ec_5_10_2_1_1_Paragraph()
    {
      VALTETIAString dceString = new VALTETIAStringTranslate("GUI_MaximumStressingForce");

      var maximumStressingForce = (stressLimitationResultVM as StressLimitationResultECVM).MaximumStressingForce;
      // The tendon is found by component id and owner id; when found, its name is appended, giving
      // for example the translated caption followed by " - T1".
      TendonVM tendonVM = reinforcedCrossSectionVM.GetTendonVM(maximumStressingForce.IdCompoment, maximumStressingForce.OwnerId);
      if (tendonVM != null)
      {
        dceString += " - " + tendonVM.Name;
      }
      return new HtmlParagraph(dceString, "paragraph-table-title");
    }

    private IHtmlDocumentItem EC_5_10_2_1_1_Equation()
    {
      EC_5_10_2_1_1_Equation ec_5_10_2_1_1_Equation = new EC_5_10_2_1_1_Equation(reinforcedCrossSectionVM, (stressLimitationResultVM as StressLimitationResultECVM).MaximumStressingForce,
        documentSettings, Variables);
      return RenderEquation(ec_5_10_2_1_1_Equation);
    }

    /// <summary>
    /// Same layout as AddMaximumStressForce but without the explanation line, driven by
    /// MaxPrestressForceCheck.
    /// </summary>
    private IHtmlDocumentItem[] AddPrestressForceCheck()
    {
      List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();

      StressLimitationResultECVM resultTable = stressLimitationResultVM as StressLimitationResultECVM;
      if (resultTable != null && resultTable.MaxPrestressForceCheck != null)
      {
        items.AddRange(AddEmptyRow());
        items.Add(Ec_5_10_3_2_Paragraph());
        items.Add(EC_5_10_3_2_Equation());
      }

      return items.ToArray();
    }

    protected IHtmlDocumentItem Ec_5_10_3_2_Paragraph()
    {
      VALTETIAString dceString = new VALTETIAStringTranslate("GUI_MaximumTendonPrestressForce");

      // Despite the local name, this holds MaxPrestressForceCheck, and it is dereferenced
      // directly, so the check in AddPrestressForceCheck must have passed.
      var maximumStressingForce = (stressLimitationResultVM as StressLimitationResultECVM).MaxPrestressForceCheck;
      TendonVM tendonVM = reinforcedCrossSectionVM.GetTendonVM(maximumStressingForce.IdCompoment, maximumStressingForce.OwnerId);
      if (tendonVM != null)
      {
        dceString += " - " + tendonVM.Name;
      }

      return new HtmlParagraph(dceString, "paragraph-table-title");
    }

    private IHtmlDocumentItem EC_5_10_3_2_Equation()
    {
      // The equation gets the cross-section along with the check value, so it can use data of the
      // whole section.
      EC_5_10_3_2_Equation ec_5_10_3_2_Equation = new EC_5_10_3_2_Equation(reinforcedCrossSectionVM, (stressLimitationResultVM as StressLimitationResultECVM).MaxPrestressForceCheck,
        documentSettings, Variables);
      return RenderEquation(ec_5_10_3_2_Equation);
    }

    #endregion Methods
  }
}
