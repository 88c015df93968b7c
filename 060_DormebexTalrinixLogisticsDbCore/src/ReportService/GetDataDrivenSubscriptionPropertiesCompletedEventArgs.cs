namespace ReportService
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode ("System.Web.Services", "2.0.50727.3053")]
    [DesignerCategory ("code")]
    public class GetDataDrivenSubscriptionPropertiesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object [] results;

        internal GetDataDrivenSubscriptionPropertiesCompletedEventArgs (object [] results, Exception exception, bool cancelled, object userState)
            :
            base (exception, cancelled, userState)
        {
                      this.results = results;
        }

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((string) (this.results [0]));
            }
        }

        public ExtensionSettings ExtensionSettings
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((ExtensionSettings) (this.results [1]));
            }
        }

        public DataRetrievalPlan DataRetrievalPlan
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((DataRetrievalPlan) (this.results [2]));
            }
        }

        public string Description
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((string) (this.results [3]));
            }
        }

        public ActiveState Active
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((ActiveState) (this.results [4]));
            }
        }

        public string Status
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((string) (this.results [5]));
            }
        }

        public string EventType
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((string) (this.results [6]));
            }
        }

        public string MatchData
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((string) (this.results [7]));
            }
        }

        public ParameterValueOrFieldReference [] Parameters
        {
            get
            {
                base.RaiseExceptionIfNecessary ();
                return ((ParameterValueOrFieldReference []) (this.results [8]));
            }
        }
    } // class GetDataDrivenSubscriptionPropertiesCompletedEventArgs
} // ReportService
