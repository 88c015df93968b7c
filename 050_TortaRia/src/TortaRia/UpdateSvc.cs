namespace TortaRia {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateSvcSoap", Namespace="http://tempuri.org/")]
    public class UpdateSvc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback TestUpdateDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateData1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateDataWithSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateDataWithSetup1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInfoDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInfoDataExOperationCompleted;
        
        public event TestUpdateDataCompletedEventHandler TestUpdateDataCompleted;
        
        public event GetUpdateDataCompletedEventHandler GetUpdateDataCompleted;
        
        public event GetUpdateData1CompletedEventHandler GetUpdateData1Completed;
        
        public event GetUpdateDataWithSetupCompletedEventHandler GetUpdateDataWithSetupCompleted;
        
        public event GetUpdateDataWithSetup1CompletedEventHandler GetUpdateDataWithSetup1Completed;
        
        public event GetInfoDataCompletedEventHandler GetInfoDataCompleted;
        
        public event GetInfoDataExCompletedEventHandler GetInfoDataExCompleted;
        
        public UpdateSvc() {
            this.Url = "http://updates.example/Updater/UpdateSvc.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TestUpdateData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateData TestUpdateData(string Product, int Language, string CurrVersion, string CustomerIds) {
            object[] results = this.Invoke("TestUpdateData", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds});
            return ((UpdateData)(results[0]));
        }
        
        public System.IAsyncResult BeginTestUpdateData(string Product, int Language, string CurrVersion, string CustomerIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestUpdateData", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds}, callback, asyncState);
        }
        
        public UpdateData EndTestUpdateData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateData)(results[0]));
        }
        
        public void TestUpdateDataAsync(string Product, int Language, string CurrVersion, string CustomerIds, object userState) {
            if ((this.TestUpdateDataOperationCompleted == null)) {
                this.TestUpdateDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestUpdateDataOperationCompleted);
            }
            this.InvokeAsync("TestUpdateData", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds}, this.TestUpdateDataOperationCompleted, userState);
        }
        
        public void TestUpdateDataAsync(string Product, int Language, string CurrVersion, string CustomerIds) {
            this.TestUpdateDataAsync(Product, Language, CurrVersion, CustomerIds, null);
        }
        
        private void OnTestUpdateDataOperationCompleted(object arg) {
            if ((this.TestUpdateDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestUpdateDataCompleted(this, new TestUpdateDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateData", RequestElementName="GetUpdateData", RequestNamespace="http://tempuri.org/", ResponseElementName="GetUpdateDataResponse", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetUpdateData1")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetUpdateDataResult")]
        public UpdateData GetUpdateData(string Product, int Language, string CurrVersion) {
            object[] results = this.Invoke("GetUpdateData1", new object[] {
                        Product,
                        Language,
                        CurrVersion});
            return ((UpdateData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateData_fully_featured", RequestElementName="GetUpdateData_fully_featured", RequestNamespace="http://tempuri.org/", ResponseElementName="GetUpdateData_fully_featuredResponse", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetUpdateData_fully_featuredResult")]
        public UpdateData GetUpdateData(string Product, int Language, string CurrVersion, string[] CustomerIds) {
            object[] results = this.Invoke("GetUpdateData", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds});
            return ((UpdateData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetUpdateData(string Product, int Language, string CurrVersion, string[] CustomerIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUpdateData", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds}, callback, asyncState);
        }
        
        public UpdateData EndGetUpdateData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateData)(results[0]));
        }
        
        public void GetUpdateDataAsync(string Product, int Language, string CurrVersion, string[] CustomerIds, object userState) {
            if ((this.GetUpdateDataOperationCompleted == null)) {
                this.GetUpdateDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateDataOperationCompleted);
            }
            this.InvokeAsync("GetUpdateData", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds}, this.GetUpdateDataOperationCompleted, userState);
        }
        
        public void GetUpdateDataAsync(string Product, int Language, string CurrVersion, string[] CustomerIds) {
            this.GetUpdateDataAsync(Product, Language, CurrVersion, CustomerIds, null);
        }
        
        private void OnGetUpdateDataOperationCompleted(object arg) {
            if ((this.GetUpdateDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateDataCompleted(this, new GetUpdateDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public System.IAsyncResult BeginGetUpdateData1(string Product, int Language, string CurrVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUpdateData1", new object[] {
                        Product,
                        Language,
                        CurrVersion}, callback, asyncState);
        }
        
        public UpdateData EndGetUpdateData1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateData)(results[0]));
        }
        
        public void GetUpdateData1Async(string Product, int Language, string CurrVersion, object userState) {
            if ((this.GetUpdateData1OperationCompleted == null)) {
                this.GetUpdateData1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateData1OperationCompleted);
            }
            this.InvokeAsync("GetUpdateData1", new object[] {
                        Product,
                        Language,
                        CurrVersion}, this.GetUpdateData1OperationCompleted, userState);
        }
        
        public void GetUpdateData1Async(string Product, int Language, string CurrVersion) {
            this.GetUpdateData1Async(Product, Language, CurrVersion, null);
        }
        
        private void OnGetUpdateData1OperationCompleted(object arg) {
            if ((this.GetUpdateData1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateData1Completed(this, new GetUpdateData1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateDataWithSetup", RequestElementName="GetUpdateDataWithSetup", RequestNamespace="http://tempuri.org/", ResponseElementName="GetUpdateDataWithSetupResponse", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetUpdateDataWithSetup1")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetUpdateDataWithSetupResult")]
        public UpdateDataWithSetup GetUpdateDataWithSetup(string Product, int Language, string CurrVersion) {
            object[] results = this.Invoke("GetUpdateDataWithSetup1", new object[] {
                        Product,
                        Language,
                        CurrVersion});
            return ((UpdateDataWithSetup)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateDataWithSetup_fully_featured", RequestElementName="UpdateDataWithSetup_fully_featured", RequestNamespace="http://tempuri.org/", ResponseElementName="UpdateDataWithSetup_fully_featuredResponse", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateDataWithSetup_fully_featuredResult")]
        public UpdateDataWithSetup GetUpdateDataWithSetup(string Product, int Language, string CurrVersion, string[] CustomerIds) {
            object[] results = this.Invoke("GetUpdateDataWithSetup", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds});
            return ((UpdateDataWithSetup)(results[0]));
        }
        
        public System.IAsyncResult BeginGetUpdateDataWithSetup(string Product, int Language, string CurrVersion, string[] CustomerIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUpdateDataWithSetup", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds}, callback, asyncState);
        }
        
        public UpdateDataWithSetup EndGetUpdateDataWithSetup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateDataWithSetup)(results[0]));
        }
        
        public void GetUpdateDataWithSetupAsync(string Product, int Language, string CurrVersion, string[] CustomerIds, object userState) {
            if ((this.GetUpdateDataWithSetupOperationCompleted == null)) {
                this.GetUpdateDataWithSetupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateDataWithSetupOperationCompleted);
            }
            this.InvokeAsync("GetUpdateDataWithSetup", new object[] {
                        Product,
                        Language,
                        CurrVersion,
                        CustomerIds}, this.GetUpdateDataWithSetupOperationCompleted, userState);
        }
        
        public void GetUpdateDataWithSetupAsync(string Product, int Language, string CurrVersion, string[] CustomerIds) {
            this.GetUpdateDataWithSetupAsync(Product, Language, CurrVersion, CustomerIds, null);
        }
        
        private void OnGetUpdateDataWithSetupOperationCompleted(object arg) {
            if ((this.GetUpdateDataWithSetupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateDataWithSetupCompleted(this, new GetUpdateDataWithSetupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public System.IAsyncResult BeginGetUpdateDataWithSetup1(string Product, int Language, string CurrVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUpdateDataWithSetup1", new object[] {
                        Product,
                        Language,
                        CurrVersion}, callback, asyncState);
        }
        
        public UpdateDataWithSetup EndGetUpdateDataWithSetup1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateDataWithSetup)(results[0]));
        }
        
        public void GetUpdateDataWithSetup1Async(string Product, int Language, string CurrVersion, object userState) {
            if ((this.GetUpdateDataWithSetup1OperationCompleted == null)) {
                this.GetUpdateDataWithSetup1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateDataWithSetup1OperationCompleted);
            }
            this.InvokeAsync("GetUpdateDataWithSetup1", new object[] {
                        Product,
                        Language,
                        CurrVersion}, this.GetUpdateDataWithSetup1OperationCompleted, userState);
        }
        
        public void GetUpdateDataWithSetup1Async(string Product, int Language, string CurrVersion) {
            this.GetUpdateDataWithSetup1Async(Product, Language, CurrVersion, null);
        }
        
        private void OnGetUpdateDataWithSetup1OperationCompleted(object arg) {
            if ((this.GetUpdateDataWithSetup1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateDataWithSetup1Completed(this, new GetUpdateDataWithSetup1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInfoData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InfoData GetInfoData(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId) {
            object[] results = this.Invoke("GetInfoData", new object[] {
                        CustomerIds,
                        Product,
                        CurrVersion,
                        Language,
                        LastMessageId});
            return ((InfoData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInfoData(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInfoData", new object[] {
                        CustomerIds,
                        Product,
                        CurrVersion,
                        Language,
                        LastMessageId}, callback, asyncState);
        }
        
        public InfoData EndGetInfoData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InfoData)(results[0]));
        }
        
        public void GetInfoDataAsync(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId, object userState) {
            if ((this.GetInfoDataOperationCompleted == null)) {
                this.GetInfoDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInfoDataOperationCompleted);
            }
            this.InvokeAsync("GetInfoData", new object[] {
                        CustomerIds,
                        Product,
                        CurrVersion,
                        Language,
                        LastMessageId}, this.GetInfoDataOperationCompleted, userState);
        }
        
        public void GetInfoDataAsync(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId) {
            this.GetInfoDataAsync(CustomerIds, Product, CurrVersion, Language, LastMessageId, null);
        }
        
        private void OnGetInfoDataOperationCompleted(object arg) {
            if ((this.GetInfoDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInfoDataCompleted(this, new GetInfoDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInfoDataEx", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InfoData GetInfoDataEx(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId, string[] CustomerData) {
            object[] results = this.Invoke("GetInfoDataEx", new object[] {
                        CustomerIds,
                        Product,
                        CurrVersion,
                        Language,
                        LastMessageId,
                        CustomerData});
            return ((InfoData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInfoDataEx(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId, string[] CustomerData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInfoDataEx", new object[] {
                        CustomerIds,
                        Product,
                        CurrVersion,
                        Language,
                        LastMessageId,
                        CustomerData}, callback, asyncState);
        }
        
        public InfoData EndGetInfoDataEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InfoData)(results[0]));
        }
        
        public void GetInfoDataExAsync(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId, string[] CustomerData, object userState) {
            if ((this.GetInfoDataExOperationCompleted == null)) {
                this.GetInfoDataExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInfoDataExOperationCompleted);
            }
            this.InvokeAsync("GetInfoDataEx", new object[] {
                        CustomerIds,
                        Product,
                        CurrVersion,
                        Language,
                        LastMessageId,
                        CustomerData}, this.GetInfoDataExOperationCompleted, userState);
        }
        
        public void GetInfoDataExAsync(string[] CustomerIds, string Product, string CurrVersion, int Language, int LastMessageId, string[] CustomerData) {
            this.GetInfoDataExAsync(CustomerIds, Product, CurrVersion, Language, LastMessageId, CustomerData, null);
        }
        
        private void OnGetInfoDataExOperationCompleted(object arg) {
            if ((this.GetInfoDataExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInfoDataExCompleted(this, new GetInfoDataExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class UpdateData {
        
        private UpdateDataItem patchDataField;
        
        private UpdateDataItem versionDataField;
        
        public UpdateDataItem PatchData {
            get {
                return this.patchDataField;
            }
            set {
                this.patchDataField = value;
            }
        }
        
        public UpdateDataItem VersionData {
            get {
                return this.versionDataField;
            }
            set {
                this.versionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class UpdateDataItem {
        
        private bool isUsedField;
        
        private string versionField;
        
        private string setupPathField;
        
        private string infoUrlField;
        
        public bool IsUsed {
            get {
                return this.isUsedField;
            }
            set {
                this.isUsedField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string SetupPath {
            get {
                return this.setupPathField;
            }
            set {
                this.setupPathField = value;
            }
        }
        
        public string InfoUrl {
            get {
                return this.infoUrlField;
            }
            set {
                this.infoUrlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class InfoDataObject {
        
        private string messageHeaderField;
        
        private string messageLinkField;
        
        private string messageTextField;
        
        private int messageIdField;
        
        public string MessageHeader {
            get {
                return this.messageHeaderField;
            }
            set {
                this.messageHeaderField = value;
            }
        }
        
        public string MessageLink {
            get {
                return this.messageLinkField;
            }
            set {
                this.messageLinkField = value;
            }
        }
        
        public string MessageText {
            get {
                return this.messageTextField;
            }
            set {
                this.messageTextField = value;
            }
        }
        
        public int MessageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
            }
        }
    }
}
