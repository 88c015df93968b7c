/*
 * Gives the AASHTO cells of the properties table. Concrete rows show the material's strength at
 * time together with the component age. Shear reinforcement shows its area as Av, except in the
 * stress limitation chapter. Both use the base class format of symbol = value with unit.
 */
using System;

namespace MelnoVex.Document.Checks
{
	using static MelnoVex.ResultSceneCreator;

	public class PropertiesAashto : Properties
	{
		public PropertiesAashto(DocumentSettings documentSettings, Variables variables,
								ReinforcedCrossSectionVM reinforcedCrossSectionVM, string tableId,
								EChapter chapter, VALTETIAString title, bool showExposureClasses)
			: base(documentSettings, variables, tableId, chapter, title, reinforcedCrossSectionVM, showExposureClasses)
		{
		}


		protected override TableCellStringItem PresentationConcrete(IPropertiesLineVM presentedItem,
																	 bool isPretensioned,
																	 TableCellStringItem tableCellItem1st)
		{
			var presentedCross = presentedItem as CrossSectionComponentVM;
			if (presentedCross != null)
			{
				// A pretensioned section builds the age with an additional constructor argument.
				// The cell shows only the age value, in parentheses.
				var age = isPretensioned
					? new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TconcPresentation), presentedCross.Age, -2)
					: new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TconcPresentation), presentedCross.Age);
				DocumentDoubleValueHtml concreteInfo;
				var materialAashto = presentedCross.Material as ConcreteMaterialAashtoVm;
				if (materialAashto == null)
					throw new NotImplementedException();
				concreteInfo = new DocumentDoubleValueHtml(
					variables.Variable(EnumVariable.FcPresentation),
					materialAashto.FcAtTime);
				// The cell reads symbol (age) = value with unit. A line that is not a
				// CrossSectionComponentVM gets back the incoming cell, which is null.
				tableCellItem1st = new TableCellStringItem(new VALTETIAStringNumber(concreteInfo, EPresentedStrings.HtmlAbbreviation) +
														   " (" + new VALTETIAStringNumber(age, EPresentedStrings.Value) + ")" + " = " +
														   new VALTETIAStringNumber(concreteInfo, EPresentedStrings.ValueUnit));
			}
			return tableCellItem1st;
		}

		protected override TableCellStringItem PresentaionShearReinforcement(double area)
		{
			// Null makes the base class drop the shear reinforcement row in this chapter.
			if (this._chapter == EChapter.StressLimitationChapter)
				return null;
			var areaBv = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Av), area);
			return new TableCellStringItem(new VALTETIAStringNumber(areaBv, EPresentedStrings.HtmlAbbreviation) + " = " +
										   new VALTETIAStringNumber(areaBv,
															   EPresentedStrings.ValueUnit));
		}
	}
}
