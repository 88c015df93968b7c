using System;
using XEP_CheckManager.Infrastructure;
using XEP_CheckManager.Model.Interfaces;
using JalteRex.Infrastructure;

namespace XEP_CheckManager.ViewModels
{
    /// <summary>
    /// View model for data of one combination - item in summary table.
    /// </summary>
    public class XEP_CombinationViewModel : XEP_Prism.Infrastructure.XEP_ObservableObject, PrideLor.SharedInterface.IXEP_RaiseAll
    {
        /// <summary>
        /// Invalid owner clc ID.
        /// </summary>
        public const int c_invalidOwnerClcID = -1;

        /// <summary>
        /// Service for dialogs.
        /// </summary>
        private readonly PrideLor.Services.IXEP_DialogService m_dialogService;

        /// <summary>
        /// Service to get info about checked cross-section.
        /// </summary>
        private readonly JalteRex.EmdDirectory.Interface.IXEP_EmdDirectory m_emdDir;

        /// <summary>
        /// Model for one combination.
        /// </summary>
        private XEP_CheckManager.Model.Interfaces.IXEP_OneCombiResult m_model;

        /// <summary>
        /// Check value.
        /// </summary>
        private double m_checkValue;

        /// <summary>
        /// Combination name.
        /// </summary>
        private string m_combiName;

        /// <summary>
        /// Flag if is calculated.
        /// </summary>
        private bool m_isCalculated;

        /// <summary>
        /// Clc ID.
        /// </summary>
        private readonly int m_clcID;

        /// <summary>
        /// This is ClcID except for Sitautions. For situations it is RealClcID of situation which has the extreme value of check value.
        /// </summary>
        private readonly int m_clcID4Owner;

        /// <summary>
        /// Extreme value of check in whole check check results.
        /// </summary>
        private readonly double m_extremeCheckValue;

        /// <summary>
        /// Convertor for combinations' type.
        /// </summary>
        private readonly XEP_SectionCheckCommonLibrary.Conventors.XEP_CombiTypeConventor m_conventor;

        /// <summary>
        /// Invalid check for table.
        /// </summary>
        private readonly double m_invalidCheck;

        /// <summary>
        /// Settings of SDF calculation checks.
        /// </summary>
        private readonly XEP_SectionCheckInterfaces.Sdf.IXEP_SDFCalcCheckSettings m_setting;

        /// <summary>
        /// Cross-section shape
        /// </summary>
        private XEP_SectionCheckInterfaces.Infrastructure.XEP_eCrossSectionType m_cssShape;

        #region Property consts

        private const string c_pnCombiName = "CombiName";

        private const string c_pnCheckValue = "CheckValue";

        private const string c_pnIsCalculated = "IsCalculated";

        private const string c_pnExtremeCheckValue = "ExtremeCheckValue";

        private const string c_pnCssShape = "CssShape";

        #endregion Property consts

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="diaSer"></param>
        /// <param name="emdDir"></param>
        /// <param name="model"></param>
        /// <param name="clcID"></param>
        /// <param name="extremeCheckValue"></param>
        /// <exception cref="ArgumentException">Model is null - call empty constructor or add non-null model.</exception>
        public XEP_CombinationViewModel(PrideLor.Services.IXEP_DialogService diaSer,
                                        JalteRex.EmdDirectory.Interface.IXEP_EmdDirectory emdDir,
                                        XEP_SectionCheckInterfaces.Sdf.IXEP_SDFCalcCheckSettings setting,
                                        IXEP_OneCombiResult model,
                                        int clcID,
                                        int clcID4Owner,
                                        double extremeCheckValue)
        {
            // A null model is reported through the dialog inside the catch below, not thrown to
            // the caller. With a null model the row is left with default values.
            m_dialogService = diaSer;
            try
            {
                // Check null input
                PrideLor.Exceptions.XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.COMBINATION_VIEW_MODEL_MODEL_NULL, model);

                m_emdDir = emdDir;
                m_setting = setting;

                m_isCalculated = false;
                m_combiName = string.Empty;
                m_checkValue = 0.0;

                m_model = model;
                m_clcID = clcID;
                m_clcID4Owner = clcID4Owner;
                m_extremeCheckValue = extremeCheckValue;

                m_conventor = new XEP_SectionCheckCommonLibrary.Conventors.XEP_CombiTypeConventor();
                // -1 marks a check value whose template is not calculated; real check values are
                // expected to be greater than this.
                m_invalidCheck = -1.0;

                // Rectangular is only the starting value; Reload replaces it with the shape that
                // m_emdDir recognizes.
                m_cssShape = XEP_SectionCheckInterfaces.Infrastructure.XEP_eCrossSectionType.eRectangle;

                // Reload needs every field above to be set first, because it reads the model, the
                // settings, the ID fields and m_emdDir.
                Reload();
            }
            catch (Exception e)
            {
                // The indexer replaces any earlier entry, so a second failing row stores its own
                // exception under the same key.
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;

                m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #region Properties

        /// <summary>
        /// Clc ID.
        /// </summary>
        public int ClcID
        {
            get { return m_clcID; }
        }

        /// <summary>
        /// Model for one combination.
        /// </summary>
        public IXEP_OneCombiResult Model
        {
            get { return m_model; }
            // A private setter means only this class can swap the model; doing so recomputes the
            // values and raises all of them.
            private set
            {
                m_model = value;
                UpdateViewModel();
            }
        }

        public void RaiseAll()
        {
            this.RaisePropertyChanged(c_pnCombiName);
            this.RaisePropertyChanged(c_pnCheckValue);
            this.RaisePropertyChanged(c_pnIsCalculated);
            this.RaisePropertyChanged(c_pnExtremeCheckValue);
            this.RaisePropertyChanged(c_pnCssShape);
        }

        /// <summary>
        /// C&amp;C check - readonly value.
        /// </summary>
        public double ExtremeCheckValue
        {
            get { return m_extremeCheckValue; }
        }

        /// <summary>
        /// Combination name.
        /// </summary>
        public string CombiName
        {
            get { return m_combiName; }
        }

        /// <summary>
        /// Check value.
        /// </summary>
        public double CheckValue
        {
            get { return m_checkValue; }
        }

        public bool IsCalculated
        {
            get { return m_isCalculated; }
        }

        /// <summary>
        /// Cross-section shape
        /// </summary>
        public XEP_SectionCheckInterfaces.Infrastructure.XEP_eCrossSectionType CssShape
        {
            get { return m_cssShape; }
        }

        #endregion Properties

        #region Methods

        #region Update/reload

        /// <summary>
        /// Update view model.
        /// </summary>
        private void UpdateViewModel()
        {
            // Get name of lc/lcc
            m_combiName = m_model.GetCombiName(m_conventor);

            // Get results
            IXEP_OneCheckResult checkResult = null;
            // -1 means the row reads the result for its own check; any other value reads the
            // result of the owner check.
            if (m_clcID4Owner == c_invalidOwnerClcID)
            {
                checkResult = m_model.Items.Find(item => item.ClcID == ClcID);
            }
            else
            {
                checkResult = m_model.Items.Find(item => item.ClcID == m_clcID4Owner);
            }
            // A model with no result for the chosen check throws InvalidOperationException, which
            // the constructor then turns into a fatal dialog.
            PrideLor.Exceptions.XEP_Exceptions.CheckNull<InvalidOperationException>(ResTrans.Language.COMBINATION_VIEW_MODEL_CHECK_NULL, checkResult);

            // IsCalculated comes from the model, while the check value depends on the template; a
            // row can therefore be calculated and still show -1.
            m_isCalculated = m_model.IsCalculated;

            // Check value is valid only for calculated template
            XEP_SectionCheckInterfaces.Sdf.Input.IXEP_SdfTemplateSetting template = m_setting.GetTemplate(checkResult.ClcID);
            // The template is looked up by the ClcID of the result that was found, which is the
            // owner's ID when an owner is set.
            if (template.Calculated)
                m_checkValue = checkResult.CheckValue;
            else
                m_checkValue = m_invalidCheck;

            // Cross-section type.
            m_cssShape = m_emdDir.RecognizeCssType();

            // All five properties are raised, even ones that did not change, because views watch
            // each of them by name.
            RaiseAll();
        }

        /// <summary>
        /// Reload collection.
        /// </summary>
        private void Reload()
        {
            UpdateViewModel();
        }

        #endregion Update/reload

        #endregion Methods
    }
}
