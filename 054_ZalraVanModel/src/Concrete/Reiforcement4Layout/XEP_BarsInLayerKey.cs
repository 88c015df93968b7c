/*
 * Identifies a bar layer by name and integer ID, with value equality so that it can act as a
 * dictionary or lookup key. A new key has an empty name and ID -1.
 */
using System;
using ZalraVan.Model.Abstract.Reiforcement4Layout;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    class XEP_BarsInLayerKey : IXEP_BarsInLayerKey
    {
        public XEP_BarsInLayerKey()
        {
            Name = string.Empty;
            ID = -1;
        }

        public override string ToString()
        {
            return "Layer: " + Name + "|LayerID: " + ID.ToString();
        }

        public override bool Equals(object obj)
        {
            // Requires an exact runtime type match, so an instance of a derived class is never
            // equal to a plain key, even when Name and ID match.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                XEP_BarsInLayerKey key = (XEP_BarsInLayerKey)obj;
                return (ID == key.ID && Name == key.Name);
            }
        }

        public override int GetHashCode()
        {
            // Keys that are equal have the same Name and ID and so give the same sum. Name must
            // not be null here.
            return Name.GetHashCode() + ID.GetHashCode();
        }

        public string Name { get; set; }
        public Int32 ID { get; set; }
    }
}
