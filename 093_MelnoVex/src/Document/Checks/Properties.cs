/*
 * Builds the HTML properties table of a reinforced cross-section for one check chapter. GetTable
 * groups the section's property lines by material name, presentation name and type. It writes one
 * row per group, or one row per line for composite concrete components. It then appends optional
 * rows for shear joints, for exposure classes or factors, and for a nonzero tilt angle, in that
 * order. GetStringLineProperties supplies each row's value cell and leaves concrete and shear
 * reinforcement to the code-specific subclasses; a row is added only once a value cell exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelnoVex.Document.Checks
{
	using static MelnoVex.ResultSceneCreator;

	/// <summary>
	/// Subclasses supply the concrete strength cell and the shear reinforcement cell; _chapter
	/// decides which optional rows and values appear.
	/// </summary>
	public abstract class Properties : HtmlTable
	{
		protected readonly EChapter _chapter;
		private readonly bool _showExposureClasses;
		protected readonly ReinforcedCrossSectionVM _reinforcedCrossSectionVM;

		protected Properties(DocumentSettings documentSettings, Variables variables, string tableId, EChapter chapter,
							 VALTETIAString title, ReinforcedCrossSectionVM reinforcedCrossSectionVM, bool showExposureClasses)
			: base(documentSettings, variables, title, TableType.TableResults)
		{
			this._reinforcedCrossSectionVM = reinforcedCrossSectionVM;
			this._chapter = chapter;
			this._showExposureClasses = showExposureClasses;
		}


		public override string GetTable(TableType tableType = TableType.TableResults)
		{
			var tableBody = new TableBody();
			// Lines with equal material name, presentation name text and type fall into one group.
			// For example, two bar lines of the same material with areas 2.0 and 3.0 form one
			// group and one row showing 5.0.
			var propertiesGroup = _reinforcedCrossSectionVM.Properties().GroupBy(x => x, new Comparer());
			foreach (var group in propertiesGroup)
			{
				// In a composite section, component groups keep one row per line, each labelled
				// with its Id, instead of one merged row.
				if (group.Key is CrossSectionComponentVM && this._reinforcedCrossSectionVM.IsComposite)
					AddRowWithConcretePropertiesComposite(tableBody, group);
				else
				{
					var tablerow = new TableRow();
					// Null areas count as 0 in the sum.
					var area = group.Sum(x => x.Area ?? 0);//e.g. ReinforcementBars (more)
					var firstRow = group.FirstOrDefault();

					// The label and material come from the group's first line, while the area
					// covers all of its lines.
					if (firstRow != null)
					{
						Add1stTableRow(tablerow, firstRow);
						Add2ndTableRow(tableBody, tablerow, area, firstRow);//only one per group
					}
				}
			}
			// Each of these methods adds its row only when its own condition holds.
			AddRowWithJoints(tableBody);
			AddRowWithExposureProperties(tableBody);
			AddRowWithTransformationAngle(tableBody);
			return new Table(null, tableBody, this.TableCssClass).TableString;
		}

		/// <summary>
		/// Writes the label and material cells; the value cell is appended later, giving three
		/// cells per row. Concrete in a composite section gets its Id in parentheses.
		/// </summary>
		private void Add1stTableRow(TableRow tablerow, IPropertiesLineVM presentedItem)
		{
			if (presentedItem.Type == PresentationType.eConcrete && this._reinforcedCrossSectionVM.IsComposite)
			{
				tablerow.Add(new TableCellStringItem(presentedItem.PresentationName + "(" + presentedItem.Id + ")"));
			}
			else
			{
				tablerow.Add(new TableCellStringItem(presentedItem.PresentationName));
			}
			if (string.IsNullOrEmpty(presentedItem.MaterialName))
				tablerow.Add(new TableCellStringItem());
			else
				tablerow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(presentedItem.MaterialName)));
		}

		/// <summary>
		/// The row built by Add1stTableRow enters the body only here, and only when a value cell
		/// exists. Lines with no value, for example shear reinforcement in chapters where the
		/// subclass returns null, vanish from the table. A second cell, if given, goes into a
		/// following row after two empty cells, under the value column.
		/// </summary>
		private void Add2ndTableRow(TableBody tableBody, TableRow tablerow, double area,
									IPropertiesLineVM presentedItem)
		{
			var tuple = GetStringLineProperties(presentedItem, area);
			if (tuple != null && tuple.Item1 != null)
			{
				tablerow.Add(tuple.Item1);
				tableBody.AddRow(tablerow);
				if (tuple.Item2 != null)
				{
					var secondRow = new TableRow();
					secondRow.Add(new TableCellStringItem());
					secondRow.Add(new TableCellStringItem());
					secondRow.Add(tuple.Item2);
					tableBody.AddRow(secondRow);
				}
			}
		}

		/// <summary>
		/// Each line gets its own row, labelled as in Add1stTableRow. The area is summed over the
		/// whole group, so every row of the group shows the same total.
		/// </summary>
		private void AddRowWithConcretePropertiesComposite(TableBody tableBody,
														   IGrouping<IPropertiesLineVM, IPropertiesLineVM> items)
		{
			foreach (var item in items)
			{
				var tablerow = new TableRow();

				var area = items.Sum(x => x.Area ?? 0);

				var presentedItem = item;

				if (presentedItem != null)
				{
					//first table row
					if (presentedItem.Type == PresentationType.eConcrete)
					{
						tablerow.Add(new TableCellStringItem(presentedItem.PresentationName + "(" + presentedItem.Id + ")"));
					}
					else
					{
						tablerow.Add(new TableCellStringItem(presentedItem.PresentationName));
					}

					if (string.IsNullOrEmpty(presentedItem.MaterialName))
						tablerow.Add(new TableCellStringItem());
					else
						tablerow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(presentedItem.MaterialName)));

					//second table row
					var tuple = GetStringLineProperties(presentedItem, area);
					if (tuple.Item1 != null)
					{
						tablerow.Add(tuple.Item1);
						tableBody.AddRow(tablerow);
						if (tuple.Item2 != null)
						{
							var newRow = new TableRow();
							newRow.Add(new TableCellStringItem());
							newRow.Add(new TableCellStringItem());
							newRow.Add(tuple.Item2);
							tableBody.AddRow(newRow);
						}
					}
				}
			}
		}

		/// <summary>
		/// Grouping equality: two lines match when material name, presentation name text and type
		/// are equal. Two nulls match; a single null does not.
		/// </summary>
		private class Comparer : IEqualityComparer<IPropertiesLineVM>
		{
			public bool Equals(IPropertiesLineVM x, IPropertiesLineVM y)
			{
				if (x == null && y == null)
					return true;
				if (x == null || y == null)
					return false;
				if (x.MaterialName == y.MaterialName)
				{
					if (x.PresentationName?.Value == y.PresentationName?.Value)
					{
						return x.Type == y.Type;
					}
				}
				return false;
			}

			/// <summary>
			/// XORs the same three fields that Equals compares, skipping null ones, so equal lines
			/// hash alike as GroupBy requires.
			/// </summary>
			public int GetHashCode(IPropertiesLineVM obj)
			{
				if (obj == null)
					return 0;
				var hash = obj.Type.GetHashCode();
				if (obj.MaterialName != null)
				{
					hash = hash ^ obj.MaterialName.GetHashCode();
				}
				if (obj.PresentationName?.Value != null)
				{
					hash = hash ^ obj.PresentationName.Value.GetHashCode();
				}
				return hash;
			}
		}


		/// <summary>
		/// Only the crack width and stress limitation chapters show this row, and only when
		/// exposure classes were requested.
		/// </summary>
		private void AddRowWithExposureProperties(TableBody tableBody)
		{
			if (this._chapter == EChapter.CrackWidthChapter || this._chapter == EChapter.StressLimitationChapter)
			{
				if (this._showExposureClasses)
				{
					StringBuilder allExposures;
					VALTETIAString headerExpClass;
					char separator;
					this.HeaderExposureClasses(out allExposures, out headerExpClass, out separator);
					// The collected text ends with a separator, so splitting yields an empty last
					// entry; duplicates are dropped before joining. For example, "XC1,XD2," splits
					// into XC1, XD2 and an empty entry. Joining gives "XC1, XD2, ", and the two
					// TrimEnd calls reduce it to "XC1, XD2".
					var listExp = allExposures.ToString().Split(separator).Distinct().ToList();

					string resString = String.Empty;
					listExp.ForEach(x =>
					{
						if (!String.IsNullOrEmpty(x))
							resString = resString + (x.Trim() + separator + " ");
					});
					resString = resString.TrimEnd(' ');
					string resValues = resString.TrimEnd(separator);
					// When no edge carries a class or factor the text is empty, and no row is
					// added, so the null header is never used.
					if (!String.IsNullOrEmpty(resValues))
					{
						var rowWithExposureClasses = new TableRow();
						rowWithExposureClasses.Add(new TableCellStringItem(headerExpClass));
						rowWithExposureClasses.Add(new TableCellStringItem());
						rowWithExposureClasses.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(resValues)));
						tableBody.AddRow(rowWithExposureClasses);
					}
				}
			}
		}

		/// <summary>
		/// Exposure classes take precedence: factors are read only when no class groups exist, and
		/// then the separator becomes ';'. A group's name is collected only if one of its edges has
		/// an EdgeIndes other than -1. If neither source has groups, the header stays null and the
		/// builder stays empty.
		/// </summary>
		private void HeaderExposureClasses(out StringBuilder sb, out VALTETIAString headerExpClass, out char separator)
		{
			var edgesWithExposureClasses =
				this._reinforcedCrossSectionVM.ExposureClasses.EdgesExpClass.GroupBy(x => x.ExposureClass);
			var edgesWithExposureFactors =
				this._reinforcedCrossSectionVM.ExposureFactors.EdgesExpFactor.GroupBy(x => x.ExposureFactorName);
			sb = new StringBuilder();
			headerExpClass = null;
			separator = ',';
			if (edgesWithExposureClasses.Any())
			{
				foreach (var group in edgesWithExposureClasses)
				{
					if (group.SelectMany(x => x.Edges).Any(x => x.EdgeIndes != -1))
						sb.Append(group.Key + ",");
				}
				headerExpClass = new VALTETIAStringTranslate("GUI_EnvClasses");
			}
			else if (edgesWithExposureFactors.Any())
			{
				separator = ';';
				foreach (var group in edgesWithExposureFactors)
				{
					if (group.SelectMany(x => x.Edges).Any(x => x.EdgeIndes != -1))
						sb.Append(group.Key + separator);
				}
				headerExpClass = new VALTETIAStringTranslate("GUI_ExpFactors");
			}
		}

		/// <summary>
		/// The row needs the shear chapter, a composite part and at least one joint.
		/// </summary>
		private void AddRowWithJoints(TableBody tableBody)
		{
			//adding row with number of shear connection at the end of properties table
			if (this._chapter == EChapter.ShearChapter && this._reinforcedCrossSectionVM.CompositeCss != null)
			{
				List<JointVM> joints = this._reinforcedCrossSectionVM.CompositeCss.Joints;
				if (joints.Any() == true)
				{
					var newRow = new TableRow();
					newRow.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_Joints")));
					newRow.Add(new TableCellStringItem());
					// Shows the joint count with an x suffix; three joints give "3x".
					newRow.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(joints.Count + "x")));
					tableBody.AddRow(newRow);
				}
			}
		}

		/// <summary>
		/// An angle that Numeric.IsZero treats as zero adds no row. Otherwise the cell reads symbol
		/// = value with unit, formatted through the Phi variable.
		/// </summary>
		private void AddRowWithTransformationAngle(TableBody tableBody)
		{
			//adding row with transformation angle
			if (!Numeric.IsZero(this._reinforcedCrossSectionVM.TransformationAngle))
			{
				var newRow = new TableRow();
				newRow.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_TiltAngle")));
				newRow.Add(new TableCellStringItem());
				var tiltAngle = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Phi),
					this._reinforcedCrossSectionVM.TransformationAngle);
				var valueAndUnit = new VALTETIAStringNumber(tiltAngle, EPresentedStrings.HtmlAbbreviation) + " = " +
								   new VALTETIAStringNumber(tiltAngle, EPresentedStrings.ValueUnit);
				newRow.Add(new TableCellStringItem(valueAndUnit));
				tableBody.AddRow(newRow);
			}
		}

		/// <summary>
		/// Returns the value cell pair for one property line, or null when the subclass gives no
		/// shear reinforcement cell. Bars and layers show the summed area as Ast and tendons as Ap,
		/// each written as symbol = value with unit. A type without a case leaves the first cell
		/// null, so the caller drops the row.
		/// </summary>
		protected Tuple<TableCellStringItem, TableCellStringItem> GetStringLineProperties(IPropertiesLineVM presentedItem,
																						   double area)
		{
			// A null PreTendons list makes the lifted comparison false, so such a section counts
			// as not pretensioned.
			bool isPretensioned = this._reinforcedCrossSectionVM.PreTendons?.Count > 0;

			TableCellStringItem tableCellItem1st = null;
			TableCellStringItem tableCellItem2st = null;

			switch (presentedItem.Type)
			{
				//first part
				//working only for design badger, only one row
				case PresentationType.eReinforcementLayers:
				case PresentationType.eReinforcementBars:
					var steelArea = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ast), area);
					tableCellItem1st = new TableCellStringItem(new VALTETIAStringNumber(steelArea, EPresentedStrings.HtmlAbbreviation) + " = " +
															   new VALTETIAStringNumber(steelArea, EPresentedStrings.ValueUnit));
					break;
				case PresentationType.eTendons:
					var tendonArea = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ap), area);
					tableCellItem1st =
						new TableCellStringItem(new VALTETIAStringNumber(tendonArea, EPresentedStrings.HtmlAbbreviation) + " = " +
												new VALTETIAStringNumber(tendonArea, EPresentedStrings.ValueUnit));
					break;
				case PresentationType.eShearReinforcement:
					//for design load condition
					tableCellItem1st = PresentaionShearReinforcement(area);
					if (tableCellItem1st == null)
						return null;
					break;
				case PresentationType.eConcrete:
					tableCellItem1st = PresentationConcrete(presentedItem, isPretensioned, tableCellItem1st);
					break;
				case PresentationType.eTendonDucts:
					throw new NotImplementedException();
			}

			//second part
			return new Tuple<TableCellStringItem, TableCellStringItem>(tableCellItem1st, tableCellItem2st);
		}

		/// <summary>
		/// Returns null to hide the shear reinforcement row in a chapter, or the cell to show.
		/// </summary>
		protected abstract TableCellStringItem PresentaionShearReinforcement(double area);
		/// <summary>
		/// Receives the cell built so far, which is null from GetStringLineProperties, and may
		/// return it unchanged when it cannot present the material.
		/// </summary>
		protected abstract TableCellStringItem PresentationConcrete(IPropertiesLineVM presentedItem,
																	bool isPretensioned,
																	TableCellStringItem tableCellItem1st);


		protected override void ConfigureDefaultStyles()
		{
			base.ConfigureDefaultStyles();

			// Set after the base call so this class overrides the default CSS class.
			TableCssClass = "table-properties";
		}
	}
}
