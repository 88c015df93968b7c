namespace User.SDF_InfoService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:DefaultNamespace", ConfigurationName="SDF_InfoService.SoftwareInformation")]
    public interface SoftwareInformation {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded, SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PATCHDETAILRECORD))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DOWNLOADDETAILRECORD))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GETPATCHINFORMATIONReturn")]
        PATCHINFORMATIONRECORD GETPATCHINFORMATION(string LICENSENUMBER, string PRODUCTGROUP, string PATCHNUMBER);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded, SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PATCHDETAILRECORD))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DOWNLOADDETAILRECORD))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GETSDFDOWNLOADINFORMATIONReturn")]
        DOWNLOADINFORMATIONRECORD GETSDFDOWNLOADINFORMATION(string LICENSENUMBER, string VERSIONNUMBER);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded, SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PATCHDETAILRECORD))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DOWNLOADDETAILRECORD))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="GETRELEASEINFORMATIONReturn")]
        string GETRELEASEINFORMATION(string LICENSENUMBER, string PRODUCTGROUP);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded, SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PATCHDETAILRECORD))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DOWNLOADDETAILRECORD))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SETUPDATEINFORMATIONReturn")]
        bool SETUPDATEINFORMATION(string LICENSENUMBER, string PRODUCTGROUP, string PATCHNUMBER);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface SoftwareInformationChannel : SoftwareInformation, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SoftwareInformationClient : System.ServiceModel.ClientBase<SoftwareInformation>, SoftwareInformation {
        
        public SoftwareInformationClient() {
        }
        
        public SoftwareInformationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

		public SoftwareInformationClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
        
        public SoftwareInformationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SoftwareInformationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public PATCHINFORMATIONRECORD GETPATCHINFORMATION(string LICENSENUMBER, string PRODUCTGROUP, string PATCHNUMBER) {
            return base.Channel.GETPATCHINFORMATION(LICENSENUMBER, PRODUCTGROUP, PATCHNUMBER);
        }
        
        public DOWNLOADINFORMATIONRECORD GETSDFDOWNLOADINFORMATION(string LICENSENUMBER, string VERSIONNUMBER) {
            return base.Channel.GETSDFDOWNLOADINFORMATION(LICENSENUMBER, VERSIONNUMBER);
        }
        
        public string GETRELEASEINFORMATION(string LICENSENUMBER, string PRODUCTGROUP) {
            return base.Channel.GETRELEASEINFORMATION(LICENSENUMBER, PRODUCTGROUP);
        }
        
        public bool SETUPDATEINFORMATION(string LICENSENUMBER, string PRODUCTGROUP, string PATCHNUMBER) {
            return base.Channel.SETUPDATEINFORMATION(LICENSENUMBER, PRODUCTGROUP, PATCHNUMBER);
        }
    }
}
