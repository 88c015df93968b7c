/*
 * Backs one table row for a longitudinal reinforcement layer and keeps a local copy of an
 * IXEP_LayerData model. UpdateViewModelItem copies every model value into the fields and raises
 * change notifications. The three editable numeric setters check a new value against a range
 * validator. SetPropertyCallBack then pushes all fields back to the model and passes the model to
 * the data-change callback, which the layers table view model supplies as DataChangeCallBack
 * through PrepareData. The IDataErrorInfo indexer runs the same validators again, so bound cells
 * can show the validator's message.
 */
using System;
using System.ComponentModel;
using PrideLor.Exceptions;
using PrideLor.Services;
using PrideLor.Validation;
using ZalraVan.UI.ResTrans;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.BarsInLayers
{
    /// <summary>
    /// viewModel polorky, která je zobrazena jako řádek v tabulce
    /// </summary>
    public class OBVOLOR_LongitudinalReinfLayerViewModel : XEP_Prism.ViewModelHelp.XEP_CollectionItemViewModel<IXEP_LayerData>, IDataErrorInfo
        {
        #region constructors

        /// <summary>
        /// Konstruktor viewmodelu polozky vrstvy podelne vyztuze.
        /// </summary>
        /// <param name="numberOfBarsValidator">validator pro počet prutu.</param>
        /// <param name="barDiameterValidator">validator pro průměr prutu.</param>
        /// <param name="layerDistanceValidator">validator pro distanci.</param>
        /// <param name="conventors">jednotky.</param>
        /// <param name="diaSer">Service pro podporu dialogu.</param>
        /// <param name="model">model pro konstruktor</param>
        public OBVOLOR_LongitudinalReinfLayerViewModel(IXEP_ShowValidationErrorRange numberOfBarsValidator, 
                                                    IXEP_ShowValidationErrorRange barDiameterValidator, 
                                                    IXEP_ShowValidationErrorRange layerDistanceValidator,
                                                    BeldaNia.Entity4Draw.Abstract.General.IXEP_DrawConventors conventors,
                                                    IXEP_DialogService diaSer, IXEP_LayerData model):base("AplicationStartException", model, diaSer)
            {
              
            // The fields get defaults before any model data is read, and UpdateViewModelItem later
            // overwrites them from the model.
            try
                {
                    //private promene
                    m_nameID = string.Empty;
                    m_position = XEP_eLayerPosition.eNone;
                    m_numberOfBars = 0;
                    m_layerDistance = 0;
                    // The default diameter 4e-3 equals the lower bound passed to the diameter
                    // validator below.
                    m_barDiameter = 4e-3;
                    m_isDetailing = false;
                    m_isFirstLayer = true;
                    m_material = string.Empty;

                //jen pouzivana validace
                m_numberOfBarsValidator = numberOfBarsValidator.PrepareValidator(Language.INVALID_PROPERTY_SET, Language.BARS, 0, 50);
                // Each validator gets a message, a label and its range: bar count 0 to 50,
                // diameter 4e-3 to 50e-3 and layer distance 0 to 5. The last two also take a
                // conventor from the injected conventors.
                m_barDiameterValidator = barDiameterValidator.PrepareValidator(Language.INVALID_PROPERTY_SET, Language.DIAMETER, 4e-3, 50e-3, conventors.BarDiamConventor);
                m_layerDistanceValidator = layerDistanceValidator.PrepareValidator(Language.INVALID_PROPERTY_SET, Language.OFFSET, 0, 5, conventors.CssLenghtConventor);
                }
            catch (Exception ex)
                {
                // The indexer replaces an earlier entry, for example when several rows fail.
                System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
                // The exception is reported and not rethrown, so the row is still created with
                // whatever fields and validators were set before the failure.
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                }
            }
        #endregion

            #region public properties
            /// <summary>
            /// chybné upozornění
            /// </summary>
            public string Error
            {
                // An empty string means no object-level error, so validation happens per column
                // through the indexer only.
                get { return string.Empty; }
            }

            /// <summary>
            /// chyby
            /// </summary>
            /// <param name="columnName">sloupek</param>
            public string this[string columnName]
            {
                get
                {
                    //co se bude validovat - chyby
                    string result = string.Empty;
                    // WPF's IDataErrorInfo support passes the bound property name here. Only the
                    // three editable numeric properties are checked, and any other name returns an
                    // empty string, which means valid.
                    switch (columnName)
                    {
                        case c_pnNumberOfBars:
                            // This checks the stored field, so an out-of-range value that
                            // UpdateViewModelItem loaded from the model is still flagged, even
                            // though that load bypasses the setters.
                            if (!m_numberOfBarsValidator.Validate(m_numberOfBars))
                            {
                                // Show returns the message the validator was prepared with, and
                                // that message becomes the cell's error text.
                                result = m_numberOfBarsValidator.Show();
                            }
                            break;
                        case c_pnBarDiameter:
                            if (!m_barDiameterValidator.Validate(m_barDiameter))
                            {
                                result = m_barDiameterValidator.Show();
                            }
                            break;
                        case c_pnLayerDistance:
                            if (!m_layerDistanceValidator.Validate(m_layerDistance))
                            {
                                result = m_layerDistanceValidator.Show();
                            }
                            break;
                        default:
                            break;
                    }
                    return result;
                }
            }

            /// <summary>
            /// jmeno
            /// </summary>
            public string NameID
            {
                get { return m_nameID; }
            }

            /// <summary>
            /// pozice radku
            /// </summary>
            public XEP_eLayerPosition Position
            {
                get { return m_position; }
            }

            /// <summary>
            /// počet prutu
            /// </summary>
            public int NumberOfBars
                {
                get { return m_numberOfBars; }
                // The condition passed to SetMemberAllways is true only when the value differs
                // from the field and the bar-count validator accepts it. For example, 60 bars
                // fails the 0 to 50 range.
                set { base.SetMemberAllways(ref value, ref m_numberOfBars,m_numberOfBars != value && m_numberOfBarsValidator.Validate(value), null, new Action(SetPropertyCallBack), c_pnNumberOfBars); }
                }

            /// <summary>
            /// průměr prutu
            /// </summary>
            public double BarDiameter
                {
                get { return m_barDiameter; }
                // This follows the NumberOfBars pattern with the diameter validator. The change
                // test is an exact double inequality, so even a tiny difference counts as a
                // change.
                set { base.SetMemberAllways(ref value, ref m_barDiameter,m_barDiameter != value && m_barDiameterValidator.Validate(value), null, new Action(SetPropertyCallBack), c_pnBarDiameter); }
                }

            /// <summary>
            /// rozteč
            /// </summary>
            public double LayerDistance
                {
                get { return m_layerDistance; }
                // This follows the same pattern with the layer-distance range of 0 to 5.
                set { base.SetMemberAllways(ref value, ref m_layerDistance,m_layerDistance != value && m_layerDistanceValidator.Validate(value), null, new Action(SetPropertyCallBack), c_pnLayerDistance); }
                }

            /// <summary>
            /// zda je to odlišné
            /// </summary>
            public bool IsDetailing
                {
                get { return m_isDetailing; }
                // This uses SetMember with the equality m_isDetailing == value instead of the
                // inequality-plus-validator condition of the numeric setters, since a bool has no
                // range.
                set { base.SetMember(ref value, ref m_isDetailing, m_isDetailing == value, null, new Action(SetPropertyCallBack), c_pnIsDetailing); }
                }

            /// <summary>
            /// material
            /// </summary>
            public string Material
                {
                get { return m_material; }
                }

            /// <summary>
            /// ano li je to vrchni rada 
            /// </summary>
            public bool IsFirstLayer
                {
                // This field is only refreshed from the model and UpdateModelItem never writes it
                // back, so the row cannot change the first-layer flag.
                get { return m_isFirstLayer; }
                }
        #endregion

            #region public methods
            /// <summary>
            /// updatuje viewmodel
            /// </summary>
            public override void UpdateViewModelItem()
            {
                // The fields are assigned directly, not through the setters. Loading therefore
                // runs no validation, fires no SetPropertyCallBack and does not echo the data back
                // to the model.
                m_position = m_model.Position;
                m_numberOfBars = m_model.NumberOfBars;
                m_barDiameter = m_model.BarDiameter;
                m_layerDistance = m_model.LayerDistance;
                m_isDetailing = m_model.Detailing;
                m_material = m_model.Material;
                m_nameID = m_model.NameID;
                m_isFirstLayer = m_model.FirstLayer;

                // Notifications are raised only after all fields are assigned, so a listener
                // reacting to one property already sees the other new values.
                RaisePropertyChanged(c_pnPosition);
                RaisePropertyChanged(c_pnNumberOfBars);
                RaisePropertyChanged(c_pnBarDiameter);
                RaisePropertyChanged(c_pnLayerDistance);
                RaisePropertyChanged(c_pnIsDetailing);
                RaisePropertyChanged(c_pnMaterial);
                RaisePropertyChanged(c_pnNameID);
                RaisePropertyChanged(c_pnIsFirstLayer);
                }
        #endregion

            #region private method
            /// <summary>
            /// This runs after an edit. It first copies all fields into the model and then passes
            /// the model to m_dataChangeCallBack. If no callback was supplied, only the model write
            /// happens.
            /// </summary>
            private void SetPropertyCallBack()
            {
            UpdateModelItem();
                if(m_dataChangeCallBack != null)
                    {
                    m_dataChangeCallBack(m_model);
                    }
            }
            #endregion

            #region protected methods
            /// <summary>
            /// Every field is written back, not just the edited one. FirstLayer is left untouched.
            /// </summary>
            protected override void UpdateModelItem()
            {
            m_model.Position = m_position;
            m_model.NumberOfBars = m_numberOfBars;
            m_model.BarDiameter = m_barDiameter;
            m_model.LayerDistance = m_layerDistance;
            m_model.Detailing = m_isDetailing;
            m_model.Material = m_material;
            m_model.NameID = m_nameID;
            }
            #endregion

            #region private data
            private XEP_eLayerPosition m_position;
            private int m_numberOfBars;
            private double m_barDiameter;
            private double m_layerDistance;
            private bool m_isDetailing;
            private string m_material;
            private string m_nameID;
            private bool m_isFirstLayer;

            /// <summary>
            /// These names are used both for change notifications and as the column names matched
            /// in the indexer, so each must equal its public property name.
            /// </summary>
            private const string c_pnPosition = "Position";
            private const string c_pnNumberOfBars = "NumberOfBars";
            private const string c_pnBarDiameter = "BarDiameter";
            private const string c_pnLayerDistance = "LayerDistance";
            private const string c_pnIsDetailing = "IsDetailing";
            private const string c_pnMaterial = "Material";
            private const string c_pnNameID = "NameID";
            private const string c_pnIsFirstLayer = "IsFirstLayer";

            /// <summary>
            /// These validators are prepared once in the constructor and never replaced, so each
            /// row's ranges stay fixed.
            /// </summary>
            private readonly IXEP_ShowValidationErrorRange m_numberOfBarsValidator;
            private readonly IXEP_ShowValidationErrorRange m_barDiameterValidator;
            private readonly IXEP_ShowValidationErrorRange m_layerDistanceValidator;
        #endregion

        }
    }
