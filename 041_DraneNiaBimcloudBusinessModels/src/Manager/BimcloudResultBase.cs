namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Base Bimcloud result.</summary>
    public class BimcloudResultBase
    {
        /// <summary>Message from the server or in case of error.</summary>
        public string Message { get; set; } = string.Empty;

        /// <summary>Initializes a new class instance.</summary>
        protected BimcloudResultBase() { }
    }
}
