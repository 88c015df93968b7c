/*
 * A SOAP client for three report-server calls, plus the XML data types those calls exchange. Each
 * method passes its arguments, in signature order, to SoapHttpClientProtocol.Invoke. Invoke sends
 * them as a document/literal wrapped request and returns the response parts, where the first entry
 * holds the result array. All types share one XML namespace, so requests and responses bind to the
 * service's schema.
 */
namespace ReportService
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// The SOAP client of the Reporting Services 2005 endpoint (ReportService2005.asmx), with the calls that the report
    /// catalogue uses: list a folder, read a report's parameters and read item properties.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ReportingService2005Soap", Namespace = ReportingService2005.Namespace)]
    [XmlInclude(typeof(ParameterValueOrFieldReference))]
    public class ReportingService2005 : SoapHttpClientProtocol
    {
        /// <summary>
        /// The same value forms the binding namespace, every SOAPAction (this value plus "/" and
        /// the method name), and each XmlType below; changing it breaks all three at once.
        /// </summary>
        public const string Namespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

        /// <summary>
        /// The constructor sets only the endpoint; credentials and timeout stay at the defaults of
        /// SoapHttpClientProtocol until the caller sets them.
        /// </summary>
        public ReportingService2005(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod(Namespace + "/ListChildren", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray("CatalogItems")]
        public CatalogItem[] ListChildren(string Item, bool Recursive)
        {
            // Invoke finds the request layout by this method's name and parameters, so the object
            // array must keep the exact parameter order.
            object[] results = this.Invoke("ListChildren", new object[] { Item, Recursive });
            // The cast assumes the result is a CatalogItem array; if the response carries no
            // CatalogItems element, the entry may be null, so callers should allow for that.
            return (CatalogItem[])results[0];
        }

        [SoapDocumentMethod(Namespace + "/GetReportParameters", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray("Parameters")]
        public ReportParameter[] GetReportParameters(string Report, string HistoryID, bool ForRendering, ParameterValue[] Values, DataSourceCredentials[] Credentials)
        {
            // The five values are serialized in this order under the parameter names of the
            // signature, so renaming a parameter renames its XML element.
            object[] results = this.Invoke("GetReportParameters", new object[] { Report, HistoryID, ForRendering, Values, Credentials });
            return (ReportParameter[])results[0];
        }

        [SoapDocumentMethod(Namespace + "/GetProperties", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray("Values")]
        public Property[] GetProperties(string Item, Property[] Properties)
        {
            // Properties names the items to read, and the answer comes back from the Values
            // element as name/value pairs.
            object[] results = this.Invoke("GetProperties", new object[] { Item, Properties });
            return (Property[])results[0];
        }
    }

    /// <summary>
    /// XmlSerializer maps these members by name, so an item type the service sends that is not
    /// listed here makes deserialization fail.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public enum ItemTypeEnum
    {
        Unknown,
        Folder,
        Report,
        Resource,
        LinkedReport,
        DataSource,
        Model,
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class CatalogItem
    {
        public string ID;
        public string Name;
        public string Path;
        public string VirtualPath;
        public ItemTypeEnum Type;
        public int Size;
        /// <summary>
        /// Each XmlIgnore'd ...Specified flag pairs with the field above it: XmlSerializer writes
        /// that field only when the flag is true, and sets the flag when the element arrives. For
        /// example, a false SizeSpecified means Size's 0 was not sent.
        /// </summary>
        [XmlIgnore] public bool SizeSpecified;
        public string Description;
        public bool Hidden;
        [XmlIgnore] public bool HiddenSpecified;
        /// <summary>
        /// When CreationDateSpecified is false, this field stays at DateTime.MinValue and carries
        /// no date.
        /// </summary>
        public DateTime CreationDate;
        [XmlIgnore] public bool CreationDateSpecified;
        public DateTime ModifiedDate;
        [XmlIgnore] public bool ModifiedDateSpecified;
        public string CreatedBy;
        public string ModifiedBy;
        public string MimeType;
        public DateTime ExecutionDate;
        [XmlIgnore] public bool ExecutionDateSpecified;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class ReportParameter
    {
        public string Name;
        public string Type;
        public bool Nullable;
        public bool AllowBlank;
        public bool MultiValue;
        public bool QueryParameter;
        public string Prompt;
        public bool PromptUser;
        /// <summary>
        /// XmlArrayItem sets the child element names: Dependencies is read as a wrapper whose items
        /// are Dependency elements, and DefaultValues as Value elements.
        /// </summary>
        [XmlArrayItem("Dependency")] public string[] Dependencies;
        [XmlArrayItem("Value")] public string[] DefaultValues;
        public string State;
        public string ErrorMessage;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class Property
    {
        public string Name;
        public string Value;
    }

    /// <summary>
    /// These XmlInclude attributes let XmlSerializer read and write both derived types through
    /// fields typed as this base class, such as ExtensionSettings.ParameterValues, by marking each
    /// item with its concrete type.
    /// </summary>
    [XmlInclude(typeof(ParameterValue))]
    [XmlInclude(typeof(ParameterFieldReference))]
    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class ParameterValueOrFieldReference
    {
        public string ParameterName;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class ParameterValue : ParameterValueOrFieldReference
    {
        /// <summary>
        /// ParameterValue carries this Name alongside the inherited ParameterName, and both are
        /// serialized.
        /// </summary>
        public string Name;
        public string Value;
        public string Label;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class ParameterFieldReference : ParameterValueOrFieldReference
    {
        public string FieldAlias;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class DataSourceCredentials
    {
        public string DataSourceName;
        public string UserName;
        public string Password;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class ExtensionSettings
    {
        public string Extension;
        /// <summary>
        /// Each entry may be a ParameterValue or a ParameterFieldReference, which works because of
        /// the XmlInclude on the base type.
        /// </summary>
        public ParameterValueOrFieldReference[] ParameterValues;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class DataRetrievalPlan
    {
        public string DataSet;
    }

    [Serializable]
    [XmlType(Namespace = ReportingService2005.Namespace)]
    public class ActiveState
    {
        public bool DeliveryExtensionRemoved;
        public bool SharedDataSourceRemoved;
        public bool MissingParameterValue;
        public bool InvalidParameterValue;
        public bool UnknownReportParameter;
    }
}
