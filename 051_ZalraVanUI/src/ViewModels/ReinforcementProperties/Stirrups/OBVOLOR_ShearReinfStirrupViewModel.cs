/*
 * Backs one stirrup row of a shear reinforcement table over an IXEP_StirrupData model.
 * UpdateViewModelItem copies the model into the fields and raises notifications. The setters guard
 * a new value with a range check, after which SetPropertyCallBack writes every field to the model
 * and calls the data-change callback. When Disconect is set, all three of those methods return at
 * once, which stops syncing in both directions. Validators come from a resolver so that the
 * branch-distance validator can be rebuilt on each model load, with its minimum fixed at the first
 * loaded branch distance and its maximum taken from the model.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Math;
using PrideLor.Services;
using PrideLor.Validation;
using ZalraVanProperties.Model.Extensions;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVan.UI.ResTrans;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.Stirrups
{
    /// <summary>
    /// viewModel polozky stributo, ktery je zobrazes v tabulce
    /// </summary>
    public class OBVOLOR_ShearReinfStirrupViewModel : XEP_Prism.ViewModelHelp.XEP_CollectionItemViewModel<IXEP_StirrupData> , IDataErrorInfo
        {
        #region constructors
            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="diaSer">Service pro podporu dialogu.</param>
            /// <param name="showValidationErrorRangeRes">výraz pro výpis.</param>
            /// <param name="conventors">jednotky.</param>
            /// <param name="model">model pro konstruktor</param>
            public OBVOLOR_ShearReinfStirrupViewModel(IXEP_DialogService diaSer, XEP_Prism.Interfaces.IXEP_Resolver<IXEP_ShowValidationErrorRange> showValidationErrorRangeRes,
                                                                    BeldaNia.Entity4Draw.Abstract.General.IXEP_DrawConventors conventors , IXEP_StirrupData model ) : base("AplicationStartException", model, diaSer)
                {
                // A failure below is reported and not rethrown, so the row exists even if
                // validator setup did not finish.
                try
                    {
                    // The row starts connected, so the first UpdateViewModelItem loads the model
                    // values.
                    Disconect = false;

                    m_showValidationErrorRangeRes = showValidationErrorRangeRes;

                    //privatni promene
                    m_nameID = "";
                    m_stirrupName = "";
                    // These defaults stay in place only until the first UpdateViewModelItem.
                    m_diameter = 8e-3;
                    m_spacing = 0.1;
                    m_angle = Math.PI / 2;
                    m_branchDistance = 0.1;
                    m_isDetailing = false;
                    m_material = "";
                    // The default mandrel of 4 lies inside the 1 to 10 interval that the Mandrel
                    // setter accepts.
                    m_mandrel = 4;
                    // Left null here so the null check in UpdateViewModelItem takes the later
                    // minimum from the model.
                    m_startBranchDistance = null;

                    //validace
                    m_diameterValidator = m_showValidationErrorRangeRes.Resolve().
                                                                            PrepareValidator(Language.INVALID_PROPERTY_SET, Language.DIAMETER, 4e-3, 20e-3, conventors.BarDiamConventor);
                    // Each validator has its own Resolve call. Branch distance and spacing both
                    // start at 1e-3 to 1, and all three use the bar-diameter conventor.
                    m_branchDistanceValidator = m_showValidationErrorRangeRes.Resolve().
                                                                            PrepareValidator(Language.INVALID_PROPERTY_SET, Language.BRANCH_DISTANCE, 1e-3, 1, conventors.BarDiamConventor);
                    m_spacingValidator = m_showValidationErrorRangeRes.Resolve().
                                                                            PrepareValidator(Language.INVALID_PROPERTY_SET, Language.SPACING, 1e-3, 1, conventors.BarDiamConventor);
                }
                catch (Exception ex)
                {
                    // The indexer replaces an exception stored by an earlier failing construction.
                    Application.Current.Properties["AplicationStartException"] = ex;
                    m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                }
            }
        #endregion

        #region public properties
            /// <summary>
            /// Buď budou citlivý setříčky
            /// </summary>
            public bool Disconect { get; set; }

            /// <summary>
            /// chybny vysvetlivka
            /// </summary>
            public string Error
            {
                // An empty string means no object-level error, so errors are reported per column
                // only.
                get { return string.Empty; }
            }

            /// <summary>
            /// indesy druhy upozorneni
            /// </summary>
            /// <param name="columnName">sloupec</param>
            /// <returns>chybu</returns>
            public string this[string columnName]
            {
                get
                {
                    //co se bude validovat - chyby
                    string result = string.Empty;
                    // Only diameter, branch distance and spacing are checked here. Any other
                    // column name returns an empty string.
                    switch (columnName)
                    {
                        case c_pnDiameter:
                            if (!m_diameterValidator.Validate(m_diameter))
                            {
                                result = m_diameterValidator.Show();
                            }
                            break;
                        case c_pnBranchDistance:
                            // This uses the current m_branchDistanceValidator, which after any
                            // model load has the first loaded branch distance as its minimum and
                            // the model's MaxBranchDistanceWidth as its maximum.
                            if (!m_branchDistanceValidator.Validate(m_branchDistance))
                            {
                                result = m_branchDistanceValidator.Show();
                            }
                            break;
                        case c_pnSpacing:
                            if (!m_spacingValidator.Validate(m_spacing))
                            {
                                result = m_spacingValidator.Show();
                            }
                            break;
                        default:
                            break;
                    }
                    return result;
                }
            }

            /// <summary>
            /// jmeno stributa
            /// </summary>
            public string NameID
                {
                get { return m_nameID; }
                }

            /// <summary>
            /// strmeno
            /// </summary>
            public string StirrupName
                {
                get { return m_stirrupName; }
                }

            /// <summary>
            /// průměr kari
            /// </summary>
            public double Diameter
                {
                get { return m_diameter; }
                // A new diameter must differ from the field and pass the 4e-3 to 20e-3 validator.
                set { base.SetMemberAllways(ref value, ref m_diameter,m_diameter != value && m_diameterValidator.Validate(value), null, new Action(SetPropertyCallBack), c_pnDiameter); }
                }

            /// <summary>
            /// rozteč větev
            /// </summary>
            public double BranchDistance
                {
                get { return m_branchDistance; }
                // The value is checked against the validator from the last UpdateViewModelItem, so
                // the accepted maximum follows the model. Before any load, the range is the
                // constructor's 1e-3 to 1.
                set { base.SetMemberAllways(ref value, ref m_branchDistance, m_branchDistance != value && m_branchDistanceValidator.Validate(value), null, new Action(SetPropertyCallBack), c_pnBranchDistance); }
                }

            /// <summary>
            /// rozteč čat
            /// </summary>
            public double Spacing
                {
                get { return m_spacing; }
                // Spacing is range-checked inline with IsOnInterval over 1e-3 to 1 with a
                // tolerance argument of 1e-6. These are the same bounds that m_spacingValidator
                // applies in the indexer.
                set { base.SetMemberAllways(ref value, ref m_spacing, m_spacing != value && XEP_MathUtils.IsOnInterval(value, 1e-3, 1, 1e-6), null, new Action(SetPropertyCallBack), c_pnSpacing); }
                }

            /// <summary>
            /// uhel
            /// </summary>
            [Range(0,360, ErrorMessageResourceType =typeof(Language), ErrorMessageResourceName = nameof(Language.Angle_EM))]
            public double Angle
                {
                // Angle has no setter and changes only on a model load, but UpdateModelItem still
                // writes it back.
                get { return m_angle; }
                }

            /// <summary>
            /// je to odloučení
            /// </summary>
            public bool IsDetailing
                {
                get { return m_isDetailing; }
                // As in the layer row, this bool uses SetMember with an equality condition and no
                // range check.
                set { base.SetMember(ref value, ref m_isDetailing, m_isDetailing == value, null, new Action(SetPropertyCallBack), c_pnIsDetailing); }
                }

            /// <summary>
            /// Material is read-only here. It is loaded from the model and written back unchanged.
            /// </summary>
            public string Material
                {
                get { return m_material; }
                }

            /// <summary>
            /// trn
            /// </summary>
            [Range(0,10, ErrorMessageResourceType = typeof(Language),ErrorMessageResourceName = nameof(Language.Mandrel_EM))]
            public double Mandrel
                {
                get { return m_mandrel; }
                // The indexer does not check Mandrel, so this IsOnInterval test over 1 to 10 with
                // tolerance 1e-6 is the only range guard for it in this class.
                set { base.SetMemberAllways(ref value, ref m_mandrel, m_mandrel != value && XEP_MathUtils.IsOnInterval(value, 1, 10, 1e-6), null, new Action(SetPropertyCallBack), c_pnMandrel); }
                }
        #endregion

            #region public methods
            /// <summary>
            /// updatovani viewmodelu
            /// </summary>
            public override void UpdateViewModelItem()
            {
                // When the row is disconnected, the whole load is skipped, including the validator
                // rebuild, so the fields keep their last values.
                if (Disconect) { return; }
                m_nameID = m_model.Name;
                // The cuts type is shown as a display string, and UpdateModelItem converts it back
                // with String2NumberOfCutsType. The round trip therefore depends on the two
                // conversions matching.
                m_stirrupName = m_model.CutsType.AsDisplayString();
                m_diameter = m_model.StirrupsDiameter;
                m_spacing = m_model.Spacing;
                m_angle = m_model.Angle;

                // This value is captured only on the first load, and later loads keep it. For
                // example, if the first load gives 0.05 and a user later sets 0.08, the rebuilt
                // validator still has 0.05 as its minimum.
                if (m_startBranchDistance == null) { m_startBranchDistance = m_model.BranchDistance; }
                m_branchDistance = m_model.BranchDistance;

                m_isDetailing = m_model.Detailing;
                m_material = m_model.Material;
                m_mandrel = m_model.Mandrel;

                //přenačtení minimumu a naposledy validovane hodnoty 
                m_branchDistanceValidator = m_showValidationErrorRangeRes.Resolve().
                                                                            PrepareValidator(Language.INVALID_PROPERTY_SET, Language.BRANCH_DISTANCE, m_startBranchDistance.Value, m_model.MaxBranchDistanceWidth , m_branchDistanceValidator.Conventor);

                // These notifications are raised after the validator rebuild, so any error
                // re-check they trigger uses the new branch-distance range.
                RaisePropertyChanged(c_pnNameID);
                RaisePropertyChanged(c_pnStirrupName);
                RaisePropertyChanged(c_pnDiameter);
                RaisePropertyChanged(c_pnSpacing);
                RaisePropertyChanged(c_pnAngle);
                RaisePropertyChanged(c_pnBranchDistance);
                RaisePropertyChanged(c_pnIsDetailing);
                RaisePropertyChanged(c_pnMaterial);
                RaisePropertyChanged(c_pnMandrel);
        }
        #endregion

        #region protected methods
            protected override void UpdateModelItem()
            {
                // A disconnected row leaves the model untouched. Otherwise every field, including
                // the read-only name, angle and material, is written back on each edit.
                if (Disconect) { return; }
                m_model.Name = m_nameID;
                m_model.CutsType = m_stirrupName.String2NumberOfCutsType();
                m_model.StirrupsDiameter = m_diameter;
                m_model.Spacing = m_spacing;
                m_model.Angle = m_angle;
                m_model.BranchDistance = m_branchDistance;
                m_model.Detailing = m_isDetailing;
                m_model.Material = m_material;
                m_model.Mandrel = m_mandrel;
            }
        #endregion

            #region private methods
            /// <summary>
            /// This check also stops the data-change callback, not just the write inside
            /// UpdateModelItem. Without it, the callback would still receive the unchanged model.
            /// </summary>
            private void SetPropertyCallBack()
            {
            if (Disconect) { return; }
            UpdateModelItem();
                if(m_dataChangeCallBack != null)
                    {
                    m_dataChangeCallBack(m_model);
                    }
            }
            #endregion

            #region private data
            private string m_nameID;
            private string m_stirrupName;
            private double m_diameter;
            private double m_spacing;
            private double m_angle;
            private double m_branchDistance;
            private bool m_isDetailing;
            private string m_material;
            private double m_mandrel;
            private double? m_startBranchDistance;

            private const string c_pnNameID = "NameID";
            private const string c_pnStirrupName = "StirrupName";
            private const string c_pnDiameter = "Diameter";
            private const string c_pnSpacing = "Spacing";
            private const string c_pnAngle = "Angle";
            private const string c_pnBranchDistance = "BranchDistance";
            private const string c_pnIsDetailing = "IsDetailing";
            private const string c_pnMaterial = "Material";
            private const string c_pnMandrel = "Mandrel";

            /// <summary>
            /// The resolver is kept so that UpdateViewModelItem can obtain a fresh branch-distance
            /// validator on each load.
            /// </summary>
            private readonly XEP_Prism.Interfaces.IXEP_Resolver<IXEP_ShowValidationErrorRange> m_showValidationErrorRangeRes;
            private readonly IXEP_ShowValidationErrorRange m_diameterValidator;
            private readonly IXEP_ShowValidationErrorRange m_spacingValidator;
            /// <summary>
            /// This field is not readonly because UpdateViewModelItem replaces it on every
            /// connected load.
            /// </summary>
            private IXEP_ShowValidationErrorRange m_branchDistanceValidator;
            #endregion
        }
    }
