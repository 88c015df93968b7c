/*
 * Holds a project's author and customer parties as string properties on top of the shared company
 * fields, and moves them to and from XML. Each class writes its values as child elements of one
 * element that it appends under the node it is given. It reads them back by element name from the
 * node it is handed. SaveToXML takes the parent and creates the Author or Customer element itself,
 * but LoadFromXML expects that element, so a caller reading back must first step down into it.
 */
namespace User
{
    using System.Xml;
    
    public class TAuthor: TCompany
    {
        [MyDisplayName("Author_ElaboratedBy")]
        [MyDescription("Author_ElaboratedBy")]
        public string ElaboratedBy {get; set;}
        [MyDisplayName("Author_CheckedBy")]
        [MyDescription("Author_CheckedBy")]
        public string CheckedBy { get; set;}
        [MyDisplayName("Author_ApprovedBy")]
        [MyDescription("Author_ApprovedBy")]
        public string ApprovedBy { get; set;}
        [MyDisplayName("Author_Responsible")]
        [MyDescription("Author_Responsible")]
        public string Responsible {get; set;}
        [MyDisplayName("Author_ProjectManager")]
        [MyDescription("Author_ProjectManager")]
        public string ProjectManager {get; set;}

        public TAuthor() : base()
        {
        }
        
        /// <summary>
        /// Reads each child element by name, so their order in the file does not matter, but all
        /// eight must exist. A missing element makes the indexer return null and the InnerText read
        /// throws NullReferenceException, after the fields before it have already changed.
        /// </summary>
        public void LoadFromXML(XmlNode AuthorNode)
        {
            CompanyName = AuthorNode["CompanyName"].InnerText;
            Address = AuthorNode["Address"].InnerText;
            Email = AuthorNode["Email"].InnerText;
            ElaboratedBy = AuthorNode["ElaboratedBy"].InnerText;
            CheckedBy = AuthorNode["CheckedBy"].InnerText;
            ApprovedBy = AuthorNode["ApprovedBy"].InnerText;
            Responsible = AuthorNode["Responsible"].InnerText;
            ProjectManager = AuthorNode["ProjectManager"].InnerText;
        }

        public virtual void SaveToXML(XmlNode RootNode)
        {
            // Each call appends a fresh Author element, so saving twice under the same root leaves
            // two of them.
            XmlNode AuthorNode = RootNode.AppendChild(RootNode.OwnerDocument.CreateElement("Author"));

            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("CompanyName")).InnerText = CompanyName;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("Address")).InnerText = Address;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("Email")).InnerText = Email;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("ElaboratedBy")).InnerText = ElaboratedBy;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("CheckedBy")).InnerText = CheckedBy;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("ApprovedBy")).InnerText = ApprovedBy;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("Responsible")).InnerText = Responsible;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("ProjectManager")).InnerText = ProjectManager;
        }

        public void Clear()
        {
            // The chained assignment gives all eight properties, including the three inherited
            // from TCompany, the same empty string rather than null.
            CompanyName
            = Address
            = Email
            = ElaboratedBy
            = CheckedBy
            = ApprovedBy
            = Responsible
            = ProjectManager
            = "";
        }
    }

    public class TCustomer: TCompany
    {
        [MyDisplayName("Customer_Responsible")]
        [MyDescription("Customer_Responsible")]
        public string Responsible {get; set;}
        [MyDisplayName("Customer_ProjectManager")]
        [MyDescription("Customer_ProjectManager")]
        public string ProjectManager {get; set;}

        public TCustomer(): base()
        {
        }

        /// <summary>
        /// Works like the author reader over the five customer fields: the node passed in must be
        /// the Customer element itself, and all five children are required.
        /// </summary>
        public void LoadFromXML(XmlNode ProjectNode)
        {
            CompanyName = ProjectNode["CompanyName"].InnerText;
            Address = ProjectNode["Address"].InnerText;
            Email = ProjectNode["Email"].InnerText;
            Responsible = ProjectNode["Responsible"].InnerText;
            ProjectManager = ProjectNode["ProjectManager"].InnerText;
        }

        public virtual void SaveToXML(XmlNode RootNode)
        {
            // Appends a Customer element under RootNode, and its children use the same names that
            // LoadFromXML looks up.
            XmlNode AuthorNode = RootNode.AppendChild(RootNode.OwnerDocument.CreateElement("Customer"));

            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("CompanyName")).InnerText = CompanyName;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("Address")).InnerText = Address;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("Email")).InnerText = Email;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("Responsible")).InnerText = Responsible;
            AuthorNode.AppendChild(RootNode.OwnerDocument.CreateElement("ProjectManager")).InnerText = ProjectManager;
        }

        public void Clear()
        {
            CompanyName
            = Address
            = Email
            = Responsible
            = ProjectManager
            = "";
        }
    }
}
