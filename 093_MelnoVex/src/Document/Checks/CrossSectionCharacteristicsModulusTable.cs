/*
 * Builds a results table that gives, for each component of a reinforced cross-section, an elastic
 * modulus and a ratio value, with one column per component and two value rows. Each of the three
 * constructors reads per-component moduli from a different results model. It joins them by Id to
 * the cross-section's outlines, reinforcement and tendons, appends the groups in a fixed order,
 * and drops duplicates with ModulusComparer. It then stores the concrete model type and builds the
 * rows. GetTableHeader reads the same component sequence for the column titles, so the header
 * cells and the row cells line up.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class CrossSectionCharacteristicsModulusTable : HtmlTable
    {
        /// <summary>
        /// Deduplicated component entries, one per column. Distinct is deferred, so every foreach
        /// over this field re-runs the comparison over the filled list. That list is not changed
        /// after construction, so each pass yields the same entries in the same order.
        /// </summary>
        private readonly IEnumerable<TableModulusVM> _reduced;
        /// <summary>
        /// Selects which decisive-modulus label the first row shows. Only the first constructor
        /// takes it from the results; the other two set it to stabilized.
        /// </summary>
        private readonly IxveTix.EConcreteModelType _concreteModelType;

        /// <summary>
        /// Builds the table from the material results table. Each column's value comes from the Ecm
        /// of the matching entry, and the reference Ecm comes from the first entry of type eCss.
        /// </summary>
        public CrossSectionCharacteristicsModulusTable(DocumentSettings documentSettings, Variables variables, ModulusResultsTableVM MaterialsTableData, VALTETIAString title, ReinforcedCrossSectionVM reinforcedCrossSectionVM) :
            base(documentSettings, variables, title, TableType.TableResults)
        {
            var matTable = MaterialsTableData.MaterialsTable;
            // mainCss is captured by the queries below and is only read when AddRange enumerates
            // them.
            var mainCss = matTable.Find(x => x.ComponentType == ModulusResultsComponentType.eCss);
            List<TableModulusVM> Modulus = new List<TableModulusVM>();
            // A query-syntax join is an inner join. A component with no results entry of the same
            // Id is left out, and a component that matches several entries yields several items.
            // For example, outlines with Ids 1 and 2 and eCss entries for Ids 2 and 3 give a
            // single item, for component 2.
            var OutlinesComponents = from comp in reinforcedCrossSectionVM.Components
                                     join ssp in matTable.Where(x => x.ComponentType == ModulusResultsComponentType.eCss) on comp.Id equals ssp.Id
                                     select new TableModulusVM(mainCss.Ecm, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Ecm);

            var ReinforcementLayerComponents = from comp in reinforcedCrossSectionVM.ReinforcementLayers
                                               join ssp in matTable.Where(x => x.ComponentType == ModulusResultsComponentType.eReinfLayer) on comp.Id equals ssp.Id
                                               select new TableModulusVM(mainCss.Ecm, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Ecm);

            var ReinforcementBarComponents = from comp in reinforcedCrossSectionVM.ReinforcementBars
                                               join ssp in matTable.Where(x => x.ComponentType == ModulusResultsComponentType.eReinfBar) on comp.Id equals ssp.Id
                                               select new TableModulusVM(mainCss.Ecm, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Ecm);

            // Post-tensioned and unbonded tendons both join against the eTendon entries;
            // pre-tendons are not added by this constructor.
            var PostTendons = from comp in reinforcedCrossSectionVM.PostTendons
                                               join ssp in matTable.Where(x => x.ComponentType == ModulusResultsComponentType.eTendon) on comp.Id equals ssp.Id
                                               select new TableModulusVM(mainCss.Ecm, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Ecm);
           
            var UnbondedTendons = from comp in reinforcedCrossSectionVM.UnbondedTendons
                              join ssp in matTable.Where(x => x.ComponentType == ModulusResultsComponentType.eTendon) on comp.Id equals ssp.Id
                              select new TableModulusVM(mainCss.Ecm, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Ecm);




            // The append order fixes the column order: outlines, reinforcement layers,
            // reinforcement bars, post tendons, unbonded tendons.
            Modulus.AddRange(OutlinesComponents);
            Modulus.AddRange(ReinforcementLayerComponents);
            Modulus.AddRange(ReinforcementBarComponents);
            Modulus.AddRange(PostTendons);
            Modulus.AddRange(UnbondedTendons);


            // Enumerable.Distinct keeps the first occurrence of each duplicate, so when
            // ModulusComparer matches two entries, the one from the earlier group stays.
            this._reduced = Modulus.Distinct(new ModulusComparer());
            this._concreteModelType = MaterialsTableData.ConcreteModelType;

            // Must run after both fields are assigned, because it enumerates _reduced and switches
            // on _concreteModelType.
            BuildCrossSectionCharacteristicsModulusTable();
        }


        /// <summary>
        /// Builds the table from linear stress results. DecisiveEModulus is the reference value
        /// passed for every column, and each component's Emodulus comes from the outline,
        /// reinforcement or tendon module list by Id.
        /// </summary>
        public CrossSectionCharacteristicsModulusTable(DocumentSettings documentSettings, Variables variables, LinearStressCrossSectionResultsVM linearStressResultVM, VALTETIAString title, ReinforcedCrossSectionVM reinforcedCrossSectionVM) :
            base(documentSettings, variables, title, TableType.TableResults)
        {

            List<TableModulusVM> Modulus = new List<TableModulusVM>();

            var OutlinesComponents = from comp in reinforcedCrossSectionVM.Components
                                     join ssp in linearStressResultVM.OutlineModules on comp.Id equals ssp.Id
                                     select new TableModulusVM(linearStressResultVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            // Layers and bars both join against ReinforcementModules; the Id join picks the
            // entries that belong to each group.
            var ReinforcementLayerComponents = from comp in reinforcedCrossSectionVM.ReinforcementLayers
                                               join ssp in linearStressResultVM.ReinforcementModules on comp.Id equals ssp.Id
                                               select new TableModulusVM(linearStressResultVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            var ReinforcementBarComponents = from comp in reinforcedCrossSectionVM.ReinforcementBars
                                               join ssp in linearStressResultVM.ReinforcementModules on comp.Id equals ssp.Id
                                               select new TableModulusVM(linearStressResultVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            var PostTendons = from comp in reinforcedCrossSectionVM.PostTendons
                              join ssp in linearStressResultVM.TendonModules on comp.Id equals ssp.Id
                              select new TableModulusVM(linearStressResultVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            var UnbondedTendons = from comp in reinforcedCrossSectionVM.UnbondedTendons
                              join ssp in linearStressResultVM.TendonModules on comp.Id equals ssp.Id
                              select new TableModulusVM(linearStressResultVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            // This constructor also adds pre-tendons, all three tendon groups joining against
            // TendonModules.
            var PreTendons = from comp in reinforcedCrossSectionVM.PreTendons
                              join ssp in linearStressResultVM.TendonModules on comp.Id equals ssp.Id
                              select new TableModulusVM(linearStressResultVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            Modulus.AddRange(OutlinesComponents);
            Modulus.AddRange(ReinforcementLayerComponents);
            Modulus.AddRange(ReinforcementBarComponents);
            Modulus.AddRange(PostTendons);
            Modulus.AddRange(UnbondedTendons);
            Modulus.AddRange(PreTendons);

            this._reduced = Modulus.Distinct(new ModulusComparer());
            // The model type is not read from these results; the label is always the stabilized
            // one.
            this._concreteModelType = IxveTix.EConcreteModelType.eStabilized;

            BuildCrossSectionCharacteristicsModulusTable();
        }

        /// <summary>
        /// Builds the table from stiffness characteristics, using the same join-and-merge steps as
        /// the linear stress constructor, with its own module lists and DecisiveEModulus.
        /// </summary>
        public CrossSectionCharacteristicsModulusTable(DocumentSettings documentSettings, Variables variables, StiffnessCharacteristicsVM stiffnessCharacteristicsVM, VALTETIAString title, ReinforcedCrossSectionVM reinforcedCrossSectionVM) :
            base(documentSettings, variables, title, TableType.TableResults)
        {

            List<TableModulusVM> Modulus = new List<TableModulusVM>();

            var OutlinesComponents = from comp in reinforcedCrossSectionVM.Components
                                     join ssp in stiffnessCharacteristicsVM.OutlineModules on comp.Id equals ssp.Id
                                     select new TableModulusVM(stiffnessCharacteristicsVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            var ReinforcementLayerComponents = from comp in reinforcedCrossSectionVM.ReinforcementLayers
                                               join ssp in stiffnessCharacteristicsVM.ReinforcementModules on comp.Id equals ssp.Id
                                               select new TableModulusVM(stiffnessCharacteristicsVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);
            var ReinforcementBarComponents = from comp in reinforcedCrossSectionVM.ReinforcementBars
                                               join ssp in stiffnessCharacteristicsVM.ReinforcementModules on comp.Id equals ssp.Id
                                               select new TableModulusVM(stiffnessCharacteristicsVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);
            var PostTendons = from comp in reinforcedCrossSectionVM.PostTendons
                              join ssp in stiffnessCharacteristicsVM.TendonModules on comp.Id equals ssp.Id
                              select new TableModulusVM(stiffnessCharacteristicsVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            var UnbondedTendons = from comp in reinforcedCrossSectionVM.UnbondedTendons
                                  join ssp in stiffnessCharacteristicsVM.TendonModules on comp.Id equals ssp.Id
                                  select new TableModulusVM(stiffnessCharacteristicsVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            var PreTendons = from comp in reinforcedCrossSectionVM.PreTendons
                             join ssp in stiffnessCharacteristicsVM.TendonModules on comp.Id equals ssp.Id
                             select new TableModulusVM(stiffnessCharacteristicsVM.DecisiveEModulus, Helper.GetStringByGroupeOfItemType(comp, comp.PresentationNameWithName), ssp.Emodulus);

            Modulus.AddRange(OutlinesComponents);
            Modulus.AddRange(ReinforcementLayerComponents);
            Modulus.AddRange(ReinforcementBarComponents);
            Modulus.AddRange(PostTendons);
            Modulus.AddRange(UnbondedTendons);
            Modulus.AddRange(PreTendons);

            // Same deduplication as the other constructors, so repeated entries across groups
            // collapse to the first one.
            this._reduced = Modulus.Distinct(new ModulusComparer());
            this._concreteModelType = IxveTix.EConcreteModelType.eStabilized;

            BuildCrossSectionCharacteristicsModulusTable();
        }

        /// <summary>
        /// Strings in this table use the HTML abbreviation form, as do the label cells added in the
        /// rows.
        /// </summary>
        protected override void TableSettings()
        {
            PresentedStrings = EPresentedStrings.HtmlAbbreviation;
        }

        /// <summary>
        /// Calls the base configuration first, then appends an extra class to the CSS class string
        /// it leaves.
        /// </summary>
        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();

            TableCssClass = TableCssClass + " table-cross-section-characteristics";
        }

        /// <summary>
        /// The header holds the component names in _reduced order, preceded by one blank cell.
        /// </summary>
        protected override TableHeader GetTableHeader()
        {
            var row = new TableHeader();
            // The blank corner cell sits above the label column, so the header has one cell more
            // than there are components, matching the leading label cell of each row.
            row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(string.Empty)));
            foreach (var item in _reduced)
            {
                row.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(item.Name)));
            }

            return row;
        }

        /// <summary>
        /// Adds two rows, modulus then ratio. Each row starts with a variable label and then holds
        /// one value per entry of _reduced, in header order.
        /// </summary>
        void BuildCrossSectionCharacteristicsModulusTable()
        {
            // The initial value is also the fallback: a model type that no case below lists keeps
            // the stabilized label.
            EnumVariable moduleOfDecisive = EnumVariable.EDecisiveEModulus_StabilizedAsEModulus;
            switch (_concreteModelType)
            {
                case IxveTix.EConcreteModelType.eStabilized:
                    moduleOfDecisive = EnumVariable.EDecisiveEModulus_StabilizedAsEModulus;
                    break;
                case IxveTix.EConcreteModelType.eMonotonous:
                    moduleOfDecisive = EnumVariable.EDecisiveEModulus_GiveTheMonotonous;
                    break;
                case IxveTix.EConcreteModelType.eLongTerm:
                    moduleOfDecisive = EnumVariable.EDecisiveEModulus_GiveTheLongTerm;
                    break;

            }

            // First row: the chosen decisive-modulus variable as label, then each component's
            // Modulus value.
            var moduleOfDecisiveRow = new Cells(new List<IDocumentValue>());
            moduleOfDecisiveRow.Add(new DocumentStringValue(variables.VariableHtml(moduleOfDecisive), EPresentedStrings.HtmlAbbreviation));
            foreach (var item in _reduced)
            {
                // Each value is paired with the same variable definition as the label, so all
                // cells of the row share one variable.
                moduleOfDecisiveRow.Add(new DocumentDoubleValueHtml(variables.Variable(moduleOfDecisive), item.Modulus));
            }

            AddRow(new Row(moduleOfDecisiveRow));

            // Second row: the ratio variable as label, then each entry's stored Ratio. No ratio is
            // computed in this class.
            var ratioRow = new Cells(new List<IDocumentValue>());
            ratioRow.Add(new DocumentStringValue(variables.VariableHtml(EnumVariable.ECrossSectionCharacteristics_RatioOfisoladedParts), EPresentedStrings.HtmlAbbreviation));
            foreach (var item in _reduced)
            {
                ratioRow.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ECrossSectionCharacteristics_RatioOfisoladedParts), item.Ratio));
            }
            // Added after the modulus row, so the ratio row always appears second.
            AddRow(new Row(ratioRow));
        }
    }
}
