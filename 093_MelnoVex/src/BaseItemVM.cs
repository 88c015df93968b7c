/*
 * Item view model with an id, name and presentation type fixed at construction, plus a settable
 * material, area and active flag. Subclasses supply the presentation names, and the JsonIgnore
 * attributes keep those computed names out of System.Text.Json output.
 */
using System.Text.Json.Serialization;

namespace MelnoVex
{
public class BaseItemVM : IPropertiesLineVM
{
        public BaseItemVM(int id, VALTETIAString name, PresentationType type)
        {
            Id = id;
            Name = name;
            Material = null;
            Type = type;
            NonActive = false;
        }

        public int Id { get; private set; }

        public virtual VALTETIAString Name { get; private set; }
        public BaseMaterialVm Material { get; set; }
        public double? Area { get; set; }

        private string _materialNameOverride;

        public string MaterialName
        {
            // A name set through the private setter takes priority. Otherwise the material's name
            // value is used, and the result is null when there is no material or it has no name.
            get => _materialNameOverride ?? Material?.Name?.Value; 
            private set => _materialNameOverride = value;
        }


        [JsonIgnore]
        public virtual VALTETIAString PresentationName { get { throw new System.NotImplementedException(); } }

        [JsonIgnore]
        public virtual VALTETIAString PresentationNameWithName { get { throw new System.NotImplementedException(); } }

        public PresentationType Type { get;}

        public bool NonActive { get; set; }
    }
}
