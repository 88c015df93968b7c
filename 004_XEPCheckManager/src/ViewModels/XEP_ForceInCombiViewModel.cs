using XEP_Prism.Infrastructure;
using System;
using System.Windows;

namespace XEP_CheckManager.ViewModels
{
    /// <summary>
    /// View model for force in combination - to show this force in tab headre in input forces table.
    /// </summary>
    public class XEP_ForceInCombiViewModel : XEP_ObservableObject
    {
        /// <summary>
        /// Dialog service.
        /// </summary>
        private readonly PrideLor.Services.IXEP_DialogService m_dialogService;

        /// <summary>
        /// Cobination model.
        /// </summary>
        private XEP_CheckManager.Model.Interfaces.IXEP_OneCombiResult m_model;

        /// <summary>
        /// N value.
        /// </summary>
        private double m_Ndb;

        /// <summary>
        /// MyDB value.
        /// </summary>
        private double m_Mydb;

        /// <summary>
        /// MzDB value.
        /// </summary>
        private double m_Mzdb;

        /// <summary>
        /// MxDB value.
        /// </summary>
        private double m_Mxdb;

        /// <summary>
        /// VyDB value.
        /// </summary>
        private double m_Vydb;

        /// <summary>
        /// VzDB value.
        /// </summary>
        private double m_Vzdb;

        /// <summary>
        /// Type of combination.
        /// </summary>
        private int m_combiType;

        /// <summary>
        /// Combination key.
        /// </summary>
        private string m_combiKey;

        /// <summary>
        /// Minimum width of text boxes.
        /// </summary>
        private double m_textWidth;

        /// <summary>
        /// Limite state value.
        /// </summary>
        private int m_limitState;

        /// <summary>
        /// Load type from load case.
        /// </summary>
        private int m_loadType;

        #region Property consts

        private const string c_pnNdb = "NDB";

        private const string c_pnMydb = "MyDB";

        private const string c_pnMzdb = "MzDB";

        private const string c_pnMxdb = "MxDB";

        private const string c_pnVydb = "VyDB";

        private const string c_pnVzdb = "VzDB";

        private const string c_pnCombiType = "CombiType";

        private const string c_pnCombiKey = "CombiKey";

        private const string c_pnTextWidth = "TextWidth";

        private const string c_pnLimitState = "LimitState";

        private const string c_pnLoadType = "LoadType";

        #endregion Property consts

        /// <summary>
        /// Constructor.
        /// </summary>
        public XEP_ForceInCombiViewModel(PrideLor.Services.IXEP_DialogService diaSer)
        {
            try
            {
                m_dialogService = diaSer;

                // A default model from the factory lets Reload run right away, so a new instance
                // never has a null model.
                m_model = XEP_CheckManager.Model.Infrastructure.XEP_CheckManagerFactory.CreateOneCombiResult();

                m_Ndb = 0.0;
                m_Mydb = 0.0;
                m_Mzdb = 0.0;
                m_Mxdb = 0.0;
                m_Vydb = 0.0;
                m_Vzdb = 0.0;
                m_combiType = 0;
                m_combiKey = string.Empty;
                // 200 is the starting minimum width of the text boxes; TextWidth can change it and
                // raises its own notification.
                m_textWidth = 200.0;
                // -1 stands for limit state and load type not read yet; Reload overwrites both
                // from the model.
                m_limitState = -1;
                m_loadType = -1;

                Reload();
            }
            catch (Exception e)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;

                // ShowException gets the exception after it is stored.
                m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull); 
            }
        }

        #region Properties

        /// <summary>
        /// Cobination model.
        /// </summary>
        public XEP_CheckManager.Model.Interfaces.IXEP_OneCombiResult Model
        {
            get { return m_model; }
            // Any new model, even the same one, reloads all values. A null model throws in
            // UpdateViewModel, after m_model has already been replaced.
            set
            {
                m_model = value;
                Reload();
            }
        }

        /// <summary>
        /// Minimum width of text boxes.
        /// </summary>
        public double TextWidth
        {
            get
            {
                return m_textWidth;
            }
            set
            {
                m_textWidth = value;

                this.RaisePropertyChanged(c_pnTextWidth);
            }
        }

        /// <summary>
        /// Limite state value.
        /// </summary>
        public int LimitState
        {
            get { return m_limitState; }
        }

        /// <summary>
        /// Combination key.
        /// </summary>
        public string CombiKey
        {
            get { return m_combiKey; }
        }

        /// <summary>
        /// Load type from load case
        /// </summary>
        public int LoadType
        {
            get { return m_loadType; }
        }

        /// <summary>
        /// Type of combination.
        /// </summary>
        public int CombiType
        {
            get { return m_combiType; }
        }

        /// <summary>
        /// N value.
        /// </summary>
        public double NDB
        {
            get { return m_Ndb; }
        }

        /// <summary>
        /// MyDB value.
        /// </summary>
        public double MyDB
        {
            get { return m_Mydb; }
        }

        /// <summary>
        /// MzDB value.
        /// </summary>
        public double MzDB
        {
            get { return m_Mzdb; }
        }

        /// <summary>
        /// MxDB value.
        /// </summary>
        public double MxDB
        {
            get { return m_Mxdb; }
        }

        /// <summary>
        /// VyDB value.
        /// </summary>
        public double VyDB
        {
            get { return m_Vydb; }
        }

        /// <summary>
        /// VzDB value.
        /// </summary>
        public double VzDB
        {
            get { return m_Vzdb; }
        }

        #endregion Properties

        #region Private methods

        /// <summary>
        /// Update view model properties.
        /// </summary>
        private void UpdateViewModel()
        {
            // Kontrola vstupu
            PrideLor.Exceptions.XEP_Exceptions.CheckNull<InvalidOperationException>(ResTrans.Language.FORCE_IN_COMBI_VIEW_MODEL_MODEL_NULL, this.Model);

            // Zavolání aktualizace
            m_Ndb = this.Model.Force.N;
            // The display fields copy the values of Force, so later changes to the model appear
            // only after Model is set again.
            m_Mydb = this.Model.Force.My;
            m_Mzdb = this.Model.Force.Mz;
            m_Mxdb = this.Model.Force.Mx;
            m_Vydb = this.Model.Force.Vy;
            m_Vzdb = this.Model.Force.Vz;

            m_loadType = this.Model.Load.Type;
            m_combiType = this.Model.Load.CombiType;
            m_combiKey = this.Model.Load.CombiKey;

            m_limitState = this.Model.Load.LimitState;

            this.RaisePropertyChanged(c_pnNdb);
            this.RaisePropertyChanged(c_pnMydb);
            this.RaisePropertyChanged(c_pnMzdb);
            this.RaisePropertyChanged(c_pnMxdb);
            this.RaisePropertyChanged(c_pnVydb);
            this.RaisePropertyChanged(c_pnVzdb);

            this.RaisePropertyChanged(c_pnLoadType);

            this.RaisePropertyChanged(c_pnCombiType);
            this.RaisePropertyChanged(c_pnCombiKey);

            this.RaisePropertyChanged(c_pnLimitState);
            // TextWidth is raised as well, so the text-box width is applied again along with the
            // new values.
            this.RaisePropertyChanged(c_pnTextWidth);
        }

        /// <summary>
        /// Reload current model.
        /// </summary>
        private void Reload()
        {
            UpdateViewModel();
        }

        #endregion Private methods
    }
}
