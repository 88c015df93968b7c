using MelnoVex.Results;
using System.Collections.Generic;
using System.Web;

namespace MelnoVex.Document.Checks
{
  public class TendonPriorAnchorEquationAASHTO: TendonEquationAASHTO
  {
    public TendonPriorAnchorEquationAASHTO(StressLimitationResultVM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) 
      : base(documentSettings, variables)
    {
      var checkType = EStressLimitCheckTypeAAs.e5_9_2_2_2_PriorAnchoring;
      // When the result VM is not the AASHTO type, no equation is added.
      if (stressLimitationResultVM is StressLimitationResultAASHTOVM)
      {
        // The prior-anchoring line is read from TendonPAResultTable, not from the general result
        // table.
        var resultLine = (stressLimitationResultVM as StressLimitationResultAASHTOVM).TendonPAResultTable.Find(x => x is StressLimitationTendonResultsLineAASHTOVM && (x as StressLimitationTendonResultsLineAASHTOVM).CheckType == checkType) as StressLimitationTendonResultsLineAASHTOVM;
        CreateEquation(resultLine, checkType);
      }
    }
  }

  public class TendonAfterAnchorEquationAASHTO : TendonEquationAASHTO
  {
    public TendonAfterAnchorEquationAASHTO(List<StressLimitationResultsLineVM> resultTable, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      var checkType = EStressLimitCheckTypeAAs.e5_9_2_2_2_AfterAnchoring;
      var resultLine = resultTable.Find(x => x is StressLimitationTendonResultsLineAASHTOVM && (x as StressLimitationTendonResultsLineAASHTOVM).CheckType == checkType) as StressLimitationTendonResultsLineAASHTOVM;
      CreateEquation(resultLine, checkType);
    }
  }

  public class PreTendonPriorTransferEquationAASHTO : TendonEquationAASHTO
  {
    public PreTendonPriorTransferEquationAASHTO(StressLimitationResultVM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      var checkType = EStressLimitCheckTypeAAs.e5_9_2_2_2_PreTendonPt;
      if (stressLimitationResultVM is StressLimitationResultAASHTOVM)
      {
        // The prior-transfer line is read from TendonPTResultTable.
        var resultLine = (stressLimitationResultVM as StressLimitationResultAASHTOVM).TendonPTResultTable.Find(x => x is StressLimitationTendonResultsLineAASHTOVM && (x as StressLimitationTendonResultsLineAASHTOVM).CheckType == checkType) as StressLimitationTendonResultsLineAASHTOVM;
        CreateEquationPreTendon(resultLine, checkType);
      }
    }
  }

  public class PreTendonAfterAllLossesEquationAASHTO: TendonEquationAASHTO
  {
    public PreTendonAfterAllLossesEquationAASHTO(List<StressLimitationResultsLineVM> resultTable, DocumentSettings documentSettings, Variables variables) 
      : base(documentSettings, variables)
    {
      var checkType = EStressLimitCheckTypeAAs.e5_9_2_2_2_PreTendonAtSls;
      var resultLine = resultTable.Find(x => x is StressLimitationTendonResultsLineAASHTOVM && (x as StressLimitationTendonResultsLineAASHTOVM).CheckType == checkType) as StressLimitationTendonResultsLineAASHTOVM;
      CreateEquationPreTendon(resultLine, checkType);
    }
  }

  public abstract class TendonEquationAASHTO : HtmlEquation
  {
        protected TendonEquationAASHTO(DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
    }

    protected void CreateEquation(StressLimitationTendonResultsLineAASHTOVM resultLine, EStressLimitCheckTypeAAs checkType)
    {
      // A missing line, or a UC of 10.0 or more as judged by Numeric.IsMoreOrEqual, adds nothing.
      if (resultLine is null || Numeric.IsMoreOrEqual(resultLine.UC, 10.0))
      {
        return;
			}
			// After-anchoring uses the post-tensioning symbol. Every other check type that reaches
			// here, in this file prior anchoring, uses the pretensioning symbol.
			EnumVariable sigmaVar = (checkType == EStressLimitCheckTypeAAs.e5_9_2_2_2_AfterAnchoring ? EnumVariable.sigma_p_con_5_9_2_2_1_Post : EnumVariable.sigma_p_con_5_9_2_2_1_Pre);
      EnumVariable fpVar = EnumVariable.f_p;
      // The default is 0.9·Fpy with a one-digit coefficient.
      double fp = resultLine.Fpy;
      double coeff = 0.9;
      int numDig = 1;
      // The immediate flags are tested first. When either is set, they win over AfterLosses even
      // if that flag is set as well.
      if ((resultLine.StressType & ETendonStressLimitTypeAAs.AtAnchorageImmed) != 0 || (resultLine.StressType & ETendonStressLimitTypeAAs.AtSpanImmed) != 0)
      {
        fpVar = EnumVariable.fp_TendonMaterial;
        fp = resultLine.Fpu;
        coeff = 0.7;
				// Strand immediately at the span takes 0.74 with numDig 2, for example 0.74 × 1860
				// = 1376.4. Otherwise the coefficient is 0.7 of Fpu.
				if ((resultLine.StressType & ETendonStressLimitTypeAAs.AtSpanImmed) != 0 && (resultLine.StressType & ETendonStressLimitTypeAAs.Strand) != 0)
        {
          coeff = 0.74;
					numDig = 2;
        }
      }
      else if ((resultLine.StressType & ETendonStressLimitTypeAAs.AfterLosses) != 0)
      {
        // After losses keeps Fpy and lowers the coefficient to 0.8.
        coeff = 0.8;
      }
      CreateEquation(resultLine, fp, coeff, numDig, sigmaVar, fpVar);
    }

    protected void CreateEquationPreTendon(StressLimitationTendonResultsLineAASHTOVM resultLine, EStressLimitCheckTypeAAs checkType)
    {
      if (resultLine is null || Numeric.IsMoreOrEqual(resultLine.UC, 10.0))
      {
        return;
			}
			// The prior-transfer check uses the Pt symbol, and every other check type uses the
			// Inst symbol.
			EnumVariable sigmaVar = (checkType == EStressLimitCheckTypeAAs.e5_9_2_2_2_PreTendonPt ? EnumVariable.sigma_p_con_5_9_2_2_1_Pt : EnumVariable.sigma_p_con_5_9_2_2_1_Inst);
      EnumVariable fpVar = EnumVariable.f_p;
      double fp = resultLine.Fpy;
      // The default, used for the after-losses check, is 0.8·Fpy.
      double coeff = 0.8;
      int numDig = 1;
      // Prior to transfer switches to Fpu with 0.7. Strand raises the coefficient to 0.75 with
      // numDig 2.
      if (checkType == EStressLimitCheckTypeAAs.e5_9_2_2_2_PreTendonPt)
      {
        fpVar = EnumVariable.fp_TendonMaterial;
        fp = resultLine.Fpu;
        coeff = 0.7;
        if ((resultLine.StressType & ETendonStressLimitTypeAAs.Strand) != 0)
        {
          coeff = 0.75;
          numDig = 2;
			  }
      }
      CreateEquation(resultLine, fp, coeff, numDig, sigmaVar, fpVar);
    }

		/// <summary>
		/// The left side is the line's Sigma_lim as stored, so the displayed product coeff × fp is
		/// not computed here. numDig is passed to the constant's second argument.
		/// </summary>
		protected void CreateEquation(StressLimitationTendonResultsLineAASHTOVM resultLine, double fp, double coeff, int numDig, EnumVariable sigmaVar, EnumVariable fpVar)
    {
      DocumentEquationInLine deq = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(sigmaVar), resultLine.Sigma_lim),
        new DocumentLaTeXTimes(
          new DocumentConstantValue(Variables.Variable(EnumVariable.constant), coeff, numDig),
          new DocumentDoubleValue(Variables.Variable(fpVar), fp)));
      AddEquation(deq);
	    AddReference("5.9.2.2-1");
    }
  }
}
