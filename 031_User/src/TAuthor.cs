/*
 * Author block of the project properties: the fields a company shares, plus the people who are
 * responsible for the project, manage it, elaborate it, check it and approve it. The MyDisplayName
 * and MyDescription keys give each field its localized label and help text in the property grid.
 */
namespace User
{
    public class TAuthor:TCompany
    {
        [MyDisplayName("Author_Responsible")]
        [MyDescription("Author_Responsible")]
        public string Responsible { get; set; }

        [MyDisplayName("Author_ProjectManager")]
        [MyDescription("Author_ProjectManager")]
        public string ProjectManager { get; set; }

        [MyDisplayName("Author_ApprovedBy")]
        [MyDescription("Author_ApprovedBy")]
        public string ApprovedBy { get; set; }

        [MyDisplayName("Author_CheckedBy")]
        [MyDescription("Author_CheckedBy")]
        public string CheckedBy { get; set; }

        [MyDisplayName("Author_ElaboratedBy")]
        [MyDescription("Author_ElaboratedBy")]
        public string ElaboratedBy { get; set; }
    }
}
