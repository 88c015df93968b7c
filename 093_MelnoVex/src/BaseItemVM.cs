using System.Text.Json.Serialization;

namespace MelnoVex
{
public class BaseItemVM : IPropertiesLineVM
{
        public BaseItemVM(int id, DCEString name, PresentationType type)
        {
            Id = id;
            Name = name;
            Material = null;
            Type = type;
            NonActive = false;
        }

        public int Id { get; private set; }

        public virtual DCEString Name { get; private set; }
        public BaseMaterialVm Material { get; set; }
        public double? Area { get; set; }

        private string _materialNameOverride;

        public string MaterialName
        {
            // An override set through the private setter takes precedence; otherwise the name
            // follows the assigned Material, and is null when no material is set.
            get => _materialNameOverride ?? Material?.Name?.Value; 
            private set => _materialNameOverride = value;
        }


        [JsonIgnore]
        public virtual DCEString PresentationName { get { throw new System.NotImplementedException(); } }

        [JsonIgnore]
        public virtual DCEString PresentationNameWithName { get { throw new System.NotImplementedException(); } }

        public PresentationType Type { get;}

        public bool NonActive { get; set; }
    }
}
