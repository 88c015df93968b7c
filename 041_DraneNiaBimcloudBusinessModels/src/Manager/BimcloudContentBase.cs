namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Base Bimcloud content class.</summary>
    public class BimcloudContentBase
    {
        /// <summary>Identification on the server.</summary>
        public string Id { get; set; } = "";

        /// <summary>Name.</summary>
        public string Name { get; set; } = "";

        /// <summary>Identification of the model server where the content belongs.</summary>
        public string ModelServerId { get; set; } = "";

        /// <summary>Initializes a new class instance.</summary>
        protected BimcloudContentBase() { }
    }
}
