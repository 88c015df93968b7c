namespace CyvaLia
{
    using System;

    /// <summary>
    /// An entry of EtabsParser's mixed cache. Entries are found with ArrayList.IndexOf, either by
    /// a plain name (string) or by another entry of the same kind.
    /// </summary>
    abstract class CacheData
    {
        protected CacheData(String _name)
        {
            Name = _name;
        }

        public String Name { get; private set; }

        public override bool Equals(object _obj)
        {
            String name = _obj as String;
            if (name != null)
                return Name == name;
            CacheData other = _obj as CacheData;
            return other != null && other.GetType() == GetType() && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }

    /// <summary>
    /// A name linked to a text, e.g. a member name to its storey name.
    /// </summary>
    class CacheStringData : CacheData
    {
        public CacheStringData(String _name, String _value)
            : base(_name)
        {
            Value = _value;
        }

        public String Value { get; private set; }
    }

    /// <summary>
    /// A name linked to a number, e.g. a storey name to its elevation.
    /// </summary>
    class CacheDoubleData : CacheData
    {
        public CacheDoubleData(String _name, double _value)
            : base(_name)
        {
            Value = _value;
        }

        public double Value { get; private set; }
    }

    /// <summary>
    /// A named point of the file; a plan-only point has Z = 0 and is3DPoint false.
    /// </summary>
    class CachedPointData : CacheData
    {
        public CachedPointData(String _name, double _x, double _y)
            : this(_name, _x, _y, 0)
        {
            is3DPoint = false;
        }

        public CachedPointData(String _name, double _x, double _y, double _z)
            : base(_name)
        {
            X = _x;
            Y = _y;
            Z = _z;
            is3DPoint = true;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public bool is3DPoint { get; private set; }
    }

    /// <summary>
    /// The member created from a file line (or area) on a storey. Another entry of this kind
    /// matches it by line name and storey name, whatever its member name.
    /// </summary>
    class CachedBeamSlabData : CacheData
    {
        public CachedBeamSlabData(String _name, String _lineName, String _assignName)
            : base(_name)
        {
            LineName = _lineName;
            AssignName = _assignName;
        }

        public String LineName { get; private set; }
        public String AssignName { get; private set; }

        public override bool Equals(object _obj)
        {
            CachedBeamSlabData other = _obj as CachedBeamSlabData;
            if (other != null)
                return other.LineName == LineName && other.AssignName == AssignName;
            return base.Equals(_obj);
        }

        public override int GetHashCode()
        {
            return (LineName + "|" + AssignName).GetHashCode();
        }
    }
}
