/*
 * Gives the Eurocode cells of the properties table. The concrete cell picks its value by chapter:
 * Fctm for crack width, Fck for shear and stress limitation, and Fcd otherwise. The value is read
 * from either of two concrete material types. Shear reinforcement is hidden in the stress
 * limitation and crack width chapters and shown as Asw elsewhere.
 */
namespace MelnoVex.Document.Checks
{
	using static MelnoVex.ResultSceneCreator;

	public class PropertiesEc2 : Properties
	{
		public PropertiesEc2(DocumentSettings documentSettings, Variables variables,
							 ReinforcedCrossSectionVM reinforcedCrossSectionVM, string tableId,
							 EChapter chapter, VALTETIAString title, bool showExposureClasses)
			: base(documentSettings, variables, tableId, chapter, title, reinforcedCrossSectionVM, showExposureClasses)
		{
		}

		#region abstract methods implementation

		protected override TableCellStringItem PresentaionShearReinforcement(double area)
		{
			// Returning null removes the shear reinforcement row from the base table for these two
			// chapters.
			if (this._chapter == EChapter.StressLimitationChapter || this._chapter == EChapter.CrackWidthChapter)
				return null;
			else
			{
				var areaBw = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Asw), area);
				return new TableCellStringItem(new VALTETIAStringNumber(areaBw, EPresentedStrings.HtmlAbbreviation) + " = " +
											   new VALTETIAStringNumber(areaBw, EPresentedStrings.ValueUnit));
			}
		}

		protected override TableCellStringItem PresentationConcrete(IPropertiesLineVM presentedItem,
																	 bool isPretensioned,
																	 TableCellStringItem tableCellItem1st)
		{
			var presentedCross = presentedItem as CrossSectionComponentVM;
			if (presentedCross != null)
			{
				// A pretensioned section builds the age with an additional constructor argument.
				var age = isPretensioned
					? new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TconcPresentation), presentedCross.Age, -2)
					: new DocumentDoubleValueHtml(variables.Variable(EnumVariable.TconcPresentation), presentedCross.Age);
				DocumentDoubleValueHtml concreteInfo;

				// ConcreteMaterialEcVm is tried first, then ConcreteMaterialEc23Vm; both map
				// chapters to values in the same way.
				var materialEc = presentedCross.Material as ConcreteMaterialEcVm;
				if (materialEc != null)
				{
					// For example, the crack width chapter yields an Fctm cell, and any chapter
					// not listed falls to Fcd.
					switch (this._chapter)
					{
						case EChapter.CrackWidthChapter:
							concreteInfo = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fctm), materialEc.Fctm);
							break;
						case EChapter.ShearChapter:
						case EChapter.StressLimitationChapter:
							concreteInfo = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fck), materialEc.Fck);
							break;
						default:
							concreteInfo = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fcd), materialEc.Fcd);
							break;
					}
				}
				else
				{
					var materialEc23 = presentedCross.Material as ConcreteMaterialEc23Vm;
					if (materialEc23 != null)
					{
						switch (this._chapter)
						{
							case EChapter.CrackWidthChapter:
								concreteInfo = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fctm), materialEc23.Fctm);
								break;
							case EChapter.ShearChapter:
							case EChapter.StressLimitationChapter:
								concreteInfo = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fck), materialEc23.Fck);
								break;
							default:
								concreteInfo = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fcd), materialEc23.Fcd);
								break;
						}
					}
					else
						return tableCellItem1st;
				}

				// The cell reads symbol (age) = value with unit, and the age appears without its
				// unit.
				tableCellItem1st = new TableCellStringItem(new VALTETIAStringNumber(concreteInfo, EPresentedStrings.HtmlAbbreviation) +
														   " (" + new VALTETIAStringNumber(age, EPresentedStrings.Value) + ")" + " = " +
														   new VALTETIAStringNumber(concreteInfo, EPresentedStrings.ValueUnit));
			}
			return tableCellItem1st;
		}
		#endregion
	}
}
