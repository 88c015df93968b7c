/*
 * Project metadata shown in a PropertyGrid and used to fill placeholders. TProjectProperties
 * groups four sub-objects, Project, Author, Customer and General, and the type converter makes
 * each one an expandable, sorted row whose summary is its ToString. The localized attribute
 * classes look up labels and help text by key in resource tables and fall back to the key itself.
 * GetValue maps placeholder strings such as <PROJECT.NAME> to current field values for text boxes,
 * and SaveToXML and LoadFromXML write each sub-object as a named child element and read it back by
 * that name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Text;
using System.Xml;

namespace User
{
    /// <summary>
    /// Used as the label shown in the PropertyGrid, looked up in the Names resource table under the
    /// current thread culture each time it is read.
    /// </summary>
    public class MyDisplayNameAttribute : DisplayNameAttribute
    {
        string Key;
        public MyDisplayNameAttribute(string _Key)
        {
            Key = _Key;
        }

        public override string DisplayName
        {
            get
            {
                try 
                {
                    return ProjectSettings.ProjectProperties.Names.ResourceManager.GetString(Key, System.Threading.Thread.CurrentThread.CurrentCulture); 
                }
                catch 
                { 
                    // Any failure in the lookup shows the raw key instead of breaking the grid.
                    return Key; 
                }
            }
        }
    }


    /// <summary>
    /// Same pattern as the display name, but reads from the Descriptions resource table, and the
    /// text appears in the grid's help pane.
    /// </summary>
    public class MyDescriptionAttribute : DescriptionAttribute
    {
        string Key;
        public MyDescriptionAttribute(string _Key)
        {
            Key = _Key;
        }

        public override string Description
        {
            get
            {
                try
                {
                    return ProjectSettings.ProjectProperties.Descriptions.ResourceManager.GetString(Key, System.Threading.Thread.CurrentThread.CurrentCulture);
                }
                catch
                {
                    return Key;
                }
            }
        }
    }

    /// <summary>
    /// Attached to the sub-object classes so the PropertyGrid can expand them. The collapsed row
    /// shows the object's ToString, and the child rows are its properties.
    /// </summary>
    public class TMyTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The collapsed row text comes from ToString, so it is CompanyName for a company,
                // Name for a project and an empty string for TGeneral.
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Sort() with no arguments orders the rows by name, and with the designer's
            // PropertySort.NoSort the grid shows this returned order.
            return TypeDescriptor.GetProperties(value.GetType(), attributes).Sort();
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true is what tells the grid that the value has child properties to expand.
            return true;
        }
    }

    public class TProjectProperties
    {
        [MyDisplayName("Project")]
        [MyDescription("Project")]
        public TProject Project { get; set; }

        [MyDisplayName("Author")]
        [MyDescription("Author")]
        public TAuthor Author { get; set; }

        [MyDisplayName("Customer")]
        [MyDescription("Customer")]
        public TCustomer Customer { get; set; }

        [MyDisplayName("General")]
        [MyDescription("General")]
        public TGeneral General { get; set; }

        /// <summary>
        /// Every sub-object is created up front so the grid, GetValue, SaveToXML and Clear never
        /// meet a null group.
        /// </summary>
        public TProjectProperties()
        {
            Project = new TProject();
            Author = new TAuthor();
            Customer = new TCustomer();
            General = new TGeneral();
        }

        /// <summary>
        /// Hidden from the grid. The "-" entries are not placeholders, and ExtendedKeys filters
        /// them out.
        /// </summary>
        [Browsable(false)]
        public static string[] Keys = { "<PROJECT.NAME>", "<PROJECT.NUMBER>", "<PROJECT.DESCRIPTION1>", "<PROJECT.DESCRIPTION2>", "-",
                                        "<AUTHOR.ADDRESS>", "<AUTHOR.APPROVEDBY>", "<AUTHOR.CHECKEDBY>", "<AUTHOR.COMPANYNAME>", "<AUTHOR.ELABORATEDBY>",
                                        "<AUTHOR.EMAIL>", "<AUTHOR.PROJECTMANAGER>", "<AUTHOR.RESPONSIBLE>", "-",
                                        "<CUSTOMER.ADDRESS>", "<CUSTOMER.COMPANYNAME>", "<CUSTOMER.EMAIL>", "<CUSTOMER.PROJECTMANAGER>", "<CUSTOMER.RESPONSIBLE>", "-",
                                        "<GENERAL.PAGE>", "<GENERAL.PAGES>", "<GENERAL.DATE>", "<GENERAL.CURRENTDATE>" };

        static List<string> _ExtendedKeys;
        [Browsable(false)]
        public static List<string> ExtendedKeys
        {
            get
            {
                // Built once on first use: Keys without the "-" entries, followed by the short
                // forms <PAGE>, <PAGES> and <DATE>.
                if (_ExtendedKeys == null)
                {
                    _ExtendedKeys = Keys.Where(K => K != "-").ToList();
                    _ExtendedKeys.Add("<PAGE>");
                    _ExtendedKeys.Add("<PAGES>");
                    _ExtendedKeys.Add("<DATE>");
                }
                return _ExtendedKeys;
            }
        }

        /// <summary>
        /// The key is upper-cased before matching, so "&lt;project.name&gt;" gives Project.Name as
        /// well. An unknown key is returned unchanged, and with SkipActiveFields set the page and
        /// page-count keys are returned unchanged too.
        /// </summary>
        public string GetValue(string Key, bool SkipActiveFields)
        {
            switch (Key.ToUpper())
            {
                case "<PROJECT.DESCRIPTION1>":
                    return Project.Description1;
                case "<PROJECT.DESCRIPTION2>":
                    return Project.Description2;
                case "<PROJECT.NAME>":
                    return Project.Name;
                case "<PROJECT.NUMBER>":
                    return Project.Number;
                case "<AUTHOR.ADDRESS>":
                    return Author.Address;
                case "<AUTHOR.APPROVEDBY>":
                    return Author.ApprovedBy;
                case "<AUTHOR.CHECKEDBY>":
                    return Author.CheckedBy;
                case "<AUTHOR.COMPANYNAME>":
                    return Author.CompanyName;
                case "<AUTHOR.ELABORATEDBY>":
                    return Author.ElaboratedBy;
                case "<AUTHOR.EMAIL>":
                    return Author.Email;
                case "<AUTHOR.PROJECTMANAGER>":
                    return Author.ProjectManager;
                case "<AUTHOR.RESPONSIBLE>":
                    return Author.Responsible;
                case "<CUSTOMER.ADDRESS>":
                    return Customer.Address;
                case "<CUSTOMER.COMPANYNAME>":
                    return Customer.CompanyName;
                case "<CUSTOMER.EMAIL>":
                    return Customer.Email;
                case "<CUSTOMER.PROJECTMANAGER>":
                    return Customer.ProjectManager;
                case "<CUSTOMER.RESPONSIBLE>":
                    return Customer.Responsible;
                case "<DATE>":
                    // The short <DATE> form gives today's date, not the stored General.Date.
                    return General.CurrentDate;
                case "<PAGE>":
                    if (!SkipActiveFields) return General.Page; else return Key;
                case "<PAGES>":
                    if (!SkipActiveFields) return General.Pages; else return Key;
                case "<GENERAL.DATE>":
                    return General.Date;
                case "<GENERAL.CURRENTDATE>":
                    return General.CurrentDate;                
                case "<GENERAL.PAGE>":
                    if (!SkipActiveFields) return General.Page; else return Key;
                case "<GENERAL.PAGES>":
                    if (!SkipActiveFields) return General.Pages; else return Key;
                default:
                    return Key;
            }
        }

        /// <summary>
        /// Appends one child element per group in the order Project, Author, Customer, General,
        /// under the node it is given.
        /// </summary>
        public void SaveToXML(XmlNode PropNode)
        {
            Project.SaveToXML(PropNode);
            Author.SaveToXML(PropNode);
            Customer.SaveToXML(PropNode);
            General.SaveToXML(PropNode);
        }

        /// <summary>
        /// Each group is found by element name, so element order does not matter, but a missing
        /// group gives a null node to that group's loader.
        /// </summary>
        public void LoadFromXML(XmlNode PropNode)
        {
            Project.LoadFromXML(PropNode["Project"]);
            Author.LoadFromXML(PropNode["Author"]);
            Customer.LoadFromXML(PropNode["Customer"]);
            General.LoadFromXML(PropNode["General"]);
        }

        public void Clear()
        {
            Project.Clear();
            Author.Clear();
            Customer.Clear();
            General.Clear();
        }
    }

    [TypeConverter(typeof(TMyTypeConverter))]
    public abstract class TCompany
    {
        /// <summary>
        /// Returned by ToString, so it becomes the collapsed row text for Author and Customer.
        /// </summary>
        [MyDisplayName("Company_CompanyName")]
        [MyDescription("Company_CompanyName")]
        public string CompanyName { get; set; }

        [MyDisplayName("Company_Address")]
        [MyDescription("Company_Address")]
        public string Address { get; set; }

        [MyDisplayName("Company_Email")]
        [MyDescription("Company_Email")]
        public string Email { get; set; }

        public override string ToString()
        {
            return CompanyName;
        }
    }

    [TypeConverter(typeof(TMyTypeConverter))]
    public class TProject
    {
        [MyDisplayName("Project_Name")]
        [MyDescription("Project_Name")]
        public string Name { get; set; }

        [MyDisplayName("Project_Number")]
        [MyDescription("Project_Number")]
        public string Number { get; set; }

        [MyDisplayName("Project_Description1")]
        [MyDescription("Project_Description1")]
        public string Description1 { get; set; }

        [MyDisplayName("Project_Description2")]
        [MyDescription("Project_Description2")]
        public string Description2 { get; set; }

        /// <summary>
        /// All four child elements must be present, because a missing one is null and reading its
        /// InnerText throws.
        /// </summary>
        public void LoadFromXML(XmlNode ProjectNode)
        {
            Name = ProjectNode["Name"].InnerText;
            Number = ProjectNode["Number"].InnerText;
            Description1 = ProjectNode["Description1"].InnerText;
            Description2 = ProjectNode["Description2"].InnerText;
        }

        public void SaveToXML(XmlNode RootNode)
        {
            XmlNode ProjectNode = RootNode.AppendChild(RootNode.OwnerDocument.CreateElement("Project"));
            ProjectNode.AppendChild(RootNode.OwnerDocument.CreateElement("Name")).InnerText = Name;
            ProjectNode.AppendChild(RootNode.OwnerDocument.CreateElement("Number")).InnerText = Number;
            ProjectNode.AppendChild(RootNode.OwnerDocument.CreateElement("Description1")).InnerText = Description1;
            ProjectNode.AppendChild(RootNode.OwnerDocument.CreateElement("Description2")).InnerText = Description2;
        }

        public void Clear()
        {
            // Empty strings, not null, so placeholders for these fields show as "???" in text
            // boxes.
            Name = Number = Description1 = Description2 = "";
        }

        public override string ToString()
        {
            return Name;
        }
    }

    [TypeConverter(typeof(TMyTypeConverter))]
    public class TGeneral
    {
        /// <summary>
        /// Page counters that are internal to the assembly and exposed to the grid only as
        /// read-only strings. They are neither saved nor loaded.
        /// </summary>
        internal int _Page;
        internal int _Pages;

        [MyDisplayName("General_Date")]
        [MyDescription("General_Date")]
        public string Date { get; set; }

        [MyDisplayName("General_Page")]
        [MyDescription("General_Page")]
        public string Page { get { return _Page.ToString(); } }

        [MyDisplayName("General_Pages")]
        [MyDescription("General_Pages")]
        public string Pages { get { return _Pages.ToString(); } }

        /// <summary>
        /// Recomputed on every read in the short date format of the current culture, so it is never
        /// stored.
        /// </summary>
        [MyDisplayName("General_CurrentDate")]
        [MyDescription("General_CurrentDate")]
        public string CurrentDate { get { return DateTime.Now.ToShortDateString(); } }

        public void LoadFromXML(XmlNode ProjectNode)
        {
            // Only Date is persisted, so loading leaves the page counters as they were.
            Date = ProjectNode["Date"].InnerText;
        }

        public void SaveToXML(XmlNode RootNode)
        {
            XmlNode ProjectNode = RootNode.AppendChild(RootNode.OwnerDocument.CreateElement("General"));
            ProjectNode.AppendChild(RootNode.OwnerDocument.CreateElement("Date")).InnerText = Date;
        }

        public void Clear()
        {
            Date = "";
            // Zeroing the counters makes <PAGE> and <PAGES> render as "0" until they are set
            // again.
            _Page = _Pages = 0;
        }

        public override string ToString()
        {
            // An empty string leaves the collapsed General row blank in the grid.
            return "";
        }
    }
}
