using System;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;

namespace ReportService
{
  /// <summary>
  /// Enumeration of the supported extension Types.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
  public enum CredentialRetrievalEnum
  {

    /// <remarks/>
    Prompt,

    /// <remarks/>
    Store,

    /// <remarks/>
    Integrated,

    /// <remarks/>
    None,
  }
}
