/*
 * Customer block of the project properties: the shared company fields plus the customer's
 * responsible person and project manager.
 */
namespace User
{
    public class TCustomer:TCompany
    {
        [MyDisplayName("Customer_Responsible")]
        [MyDescription("Customer_Responsible")]
        public string Responsible { get; set; }    

        [MyDisplayName("Customer_ProjectManager")]
        [MyDescription("Customer_ProjectManager")]
        public string ProjectManager { get; set; }
    }
}
