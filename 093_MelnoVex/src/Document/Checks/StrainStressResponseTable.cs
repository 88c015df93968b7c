/*
 * Builds a table with one row per extreme component of a cross-section capacity response: the
 * extreme concrete fiber, the extreme pressure and tension reinforcement layers and bars, and the
 * extreme post, unbonded and pre tendons. For each extreme result in capacity.ResponseResult, the
 * constructor asks the cross-section for a component of the matching type. When one is returned,
 * it pairs the two in a CompleteResults and lets GetRow turn that into cells. Rows are added in
 * the fixed order of these lookups, so there are at most eight.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class StrainStressResponseTable : HtmlTable
    {
        /// <summary>
        /// Kept for derived tables; the constructor itself reads only the parameter.
        /// </summary>
        protected readonly ReinforcedCrossSectionVM _reinforcedCrossSectionVM;

        /// <summary>
        /// capacity, its ResponseResult and reinforcedCrossSectionVM are dereferenced without
        /// checks, so all must be non-null; a component that is not found only drops its own row.
        /// </summary>
        public StrainStressResponseTable(DocumentSettings documentSettings, Variables variables, CapacityResultVm capacity, VALTETIAString title, ReinforcedCrossSectionVM reinforcedCrossSectionVM) : base(documentSettings, variables, title)
        {
            _reinforcedCrossSectionVM = reinforcedCrossSectionVM;

            // The two layer lookups and the two bar lookups use the same component type; which
            // component comes back depends only on the extreme result passed in.
            CrossSectionComponentVM componentVM = reinforcedCrossSectionVM.GetExtremeComponent<CrossSectionComponentVM>(capacity.ResponseResult.ExtremeConcreteFiber);
            if (componentVM != null)
            {
                AddRow(GetRow(new CompleteResults(componentVM, capacity.ResponseResult.ExtremeConcreteFiber), variables));
            }

            ReinforcementLayerVM layerVM = reinforcedCrossSectionVM.GetExtremeComponent<ReinforcementLayerVM>(capacity.ResponseResult.ExtrememPressureLayer);
            if (layerVM != null)
            {
                AddRow(GetRow(new CompleteResults(layerVM, capacity.ResponseResult.ExtrememPressureLayer), variables));
            }

            ReinforcementLayerVM layerTension = reinforcedCrossSectionVM.GetExtremeComponent<ReinforcementLayerVM>(capacity.ResponseResult.ExtremeTensionLayer);
            if (layerTension != null)
            {
                AddRow(GetRow(new CompleteResults(layerTension, capacity.ResponseResult.ExtremeTensionLayer), variables));
            }

            ReinforcementBarVM reinforcementBarVM = reinforcedCrossSectionVM.GetExtremeComponent<ReinforcementBarVM>(capacity.ResponseResult.ExtrememPressureBar);
            if (reinforcementBarVM != null)
            {
                AddRow(GetRow(new CompleteResults(reinforcementBarVM, capacity.ResponseResult.ExtrememPressureBar), variables));
            }

            ReinforcementBarVM barTension = reinforcedCrossSectionVM.GetExtremeComponent<ReinforcementBarVM>(capacity.ResponseResult.ExtremeTensionBar);
            if (barTension != null)
            {
                AddRow(GetRow(new CompleteResults(barTension, capacity.ResponseResult.ExtremeTensionBar), variables));
            }

            PostTendonVM postTendonVM = reinforcedCrossSectionVM.GetExtremeComponent<PostTendonVM>(capacity.ResponseResult.ExtremePostTendon);
            if (postTendonVM != null)
            {
                AddRow(GetRow(new CompleteResults(postTendonVM, capacity.ResponseResult.ExtremePostTendon), variables));
            }
            UnbondedPostTendonVM unboundPostTendonVM = reinforcedCrossSectionVM.GetExtremeComponent<UnbondedPostTendonVM>(capacity.ResponseResult.ExtremeUnbondedTendon);
            if (unboundPostTendonVM != null)
            {
                AddRow(GetRow(new CompleteResults(unboundPostTendonVM, capacity.ResponseResult.ExtremeUnbondedTendon), variables));
            }
            PreTendonVM preTendonVM = reinforcedCrossSectionVM.GetExtremeComponent<PreTendonVM>(capacity.ResponseResult.ExtremePreTendon);
            if (preTendonVM != null)
            {
                AddRow(GetRow(new CompleteResults(preTendonVM, capacity.ResponseResult.ExtremePreTendon), variables));
            }
        }

        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();

            // Appends to the class list set by the base and keeps its classes; the leading space
            // separates the class names.
            TableCssClass += " table-stress-strain-response";
        }

        /// <summary>
        /// Returns five cells in a fixed column order: the component name under the translated
        /// GUI_ExtremeComponent label, then stress, stress limit, Eps and Eps limit, each bound to
        /// its report variable.
        /// </summary>
        public Row GetRow(IStrainStressResponseVM strainStressResponseVM, IVariables Variables)
        {
            DependentValue documentDependentValue = new DependentValue(new VALTETIAStringTranslate("GUI_ExtremeComponent"));
            return new Row(new Cells(
            new List<IDocumentValue>
                        {
                            new DocumentStringValue(documentDependentValue, strainStressResponseVM.Name, EPresentedStrings.None),
                            new DocumentDoubleValueHtml(Variables.Variable(EnumVariable.AsewStress), strainStressResponseVM.Stress),
                            new DocumentDoubleValueHtml(Variables.Variable(EnumVariable.AsewStressLimit), strainStressResponseVM.StressLimit),

                            new DocumentDoubleValueHtml(Variables.Variable(EnumVariable.AsewEps), strainStressResponseVM.Eps),
                            new DocumentDoubleValueHtml(Variables.Variable(EnumVariable.AsewEpstLimit), strainStressResponseVM.EpsLimit),
                        }));
        }
    }
}
