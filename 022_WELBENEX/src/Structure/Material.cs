/*
 * Holds a named material with a coarse kind and a set of mechanical and thermal values, extending
 * MaterialMapImpl. The constructor checks the name and the kind. setMaterialTyprString turns a
 * kind text into the enum and also stores the text in the inherited materialType member, so both
 * are set together when the kind comes from text. The numeric properties are plain storage with no
 * checks.
 */
#region Using Directives
using System;
using WELBENEX.Mapping;
using WELBENEX.Tools.DBC;
#endregion
namespace WELBENEX.Structure
{
    [Serializable]
    public class Material : MaterialMapImpl
    {
        public enum MaterialType
        {
            Steel,
            Concrete,
            Timber,
            Aluminium,
            Other
        }
        private string m_name;
        /// <summary>
        /// Other is only a field default; the constructor overwrites it.
        /// </summary>
        private MaterialType m_type = MaterialType.Other;
        private double m_thermalExpansion;
        private double m_unitMass;
        private double m_eModulus;
        private double m_poissonCoeff;
        /// <summary>
        /// A flag paired with gModulus; nothing here ties them together or derives one from the
        /// other.
        /// </summary>
        private bool m_isIndependetGModulus;
        private double m_gModulus;
        private double m_logDecrement;
        private double m_thermalExpansionFR;
        private double m_specificHeat;
        private double m_thermalConductivity;
        private double m_ultimateStrength;
        private double m_yieldStrength;
        public Material(string _name, MaterialType _type)
        {
            
            // Only null is rejected here; an empty name passes.
            DBCCond.Require(!Object.ReferenceEquals(_name, null), "Ivalid material name");
            // Enum.IsDefined rejects values cast from integers outside the declared members, for
            // example (MaterialType)7, since only 0 to 4 exist.
            DBCCond.Require(Enum.IsDefined(typeof(MaterialType), _type), "Invalid material type");
            m_name = _name;
            m_type = _type;

        }
        /// <summary>
        /// Matching is exact and case-sensitive. "Steel" and "Reinforcement steel" give Steel, but
        /// "steel" falls through to Other, as do null and any unknown text. The kind is set through
        /// the type property first, and then the raw text is kept unchanged in materialType. So
        /// "Reinforcement steel" stays stored as text even though the enum only says Steel.
        /// </summary>
        public void setMaterialTyprString(string _mtrlType)
        {
            if(_mtrlType == "Steel" || 
                    _mtrlType == "Reinforcement steel")
            {
                type = MaterialType.Steel;
            }
            else if (_mtrlType == "Concrete")
            {
                type = MaterialType.Concrete;
            }
            else if (_mtrlType == "Timber")
            {
                type = MaterialType.Timber ;
            }
            else if (_mtrlType == "Aluminium")
            {
                type = MaterialType.Aluminium;
            }
            else
            {
                type = MaterialType.Other;
            }
            materialType = _mtrlType;
        }
        #region Properties
        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        public MaterialType type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        public double thermaExpansion
        {
            get
            {
                return m_thermalExpansion;
            }
            set
            {
                m_thermalExpansion = value;
            }
        }
        public double unitMass
        {
            get
            {
                return m_unitMass;
            }
            set
            {
                m_unitMass = value;
            }
        }
        public double eModulus
        {
            get
            {
                return m_eModulus;
            }
            set
            {
                m_eModulus = value;
            }
        }
        public double poissonCoeff
        {
            get
            {
                return m_poissonCoeff;
            }
            set
            {
                m_poissonCoeff = value;
            }
        }
        public bool independetGModulus
        {
            get
            {
                return m_isIndependetGModulus;
            }
            set
            {
                m_isIndependetGModulus = value;
            }
        }
        public double gModulus
        {
            get
            {
                return m_gModulus;
            }
            set
            {
                m_gModulus = value;
            }
        }
        public double logDecrement
        {
            get
            {
                return m_logDecrement;
            }
            set
            {
                m_logDecrement = value;
            }
        }
        public double thermalExpansionFR
        {
            get
            {
                return m_thermalExpansionFR;
            }
            set
            {
                m_thermalExpansionFR = value;
            }
        }
        public double specificHeat
        {
            get
            {
                return m_specificHeat;
            }
            set
            {
                m_specificHeat = value;
            }
        }
        public double thermalConductivity
        {
            get
            {
                return m_thermalConductivity;
            }
            set
            {
                m_thermalConductivity = value;
            }
        }
        public double ultimateStrength
        {
            get
            {
                return m_ultimateStrength;
            }
            set
            {
                m_ultimateStrength = value;
            }
        }
        public double yieldStrength
        {
            get
            {
                return m_yieldStrength;
            }
            set
            {
                m_yieldStrength = value;
            }
        }
        #endregion

    }
}
