/*
 * Holds linear stress results for a cross-section: elastic moduli per id for outlines, tendons and
 * reinforcement, a decisive modulus, three sets of section characteristics and the section itself,
 * tagged with a result type fixed at construction. Stresses at named points are recorded as
 * StressPointResultVM entries with their combination, extreme and input forces. The
 * characteristics properties create an empty CharacteristicsVM on the first read, so reading them
 * never yields null.
 */
using MelnoVex.Document;
using IxveTix;
using System.Collections.Generic;

namespace MelnoVex.Results
{
    /// <summary>
    /// An immutable pair of id and modulus, backed by readonly fields.
    /// </summary>
    public class EModulusItemVM
    {
        private readonly int _id;
        private readonly double _emodulus;

        public EModulusItemVM(int id, double emodulus)
        {
            _id = id;
            _emodulus = emodulus;
        }

        public int Id 
        { 
            get { return _id; }
        }

        public double Emodulus 
        { 
            get { return _emodulus; }
        }
    }

    public class StressPointResultVM
    {
        /// <summary>
        /// Every member except InputInternalForces can still be changed after construction. The
        /// extremeName argument is stored in ExtremName.
        /// </summary>
        public StressPointResultVM(string name, int componentId, Point2D point, double stress, string combiName, string extremeName, InputInternalForcesVM inputInternalForces, bool isMinimum)
        {
            Name = name;
            ComponentId = componentId;
            Point = point;
            Stress = stress;
            CombiName = combiName;
            ExtremName = extremeName;
            InputInternalForces = inputInternalForces;
            IsMinimum = isMinimum;
        }

        public string Name { get; set; }
        public int ComponentId { get; set; }
        public Point2D Point { get; set; }
        public double Stress { get; set; }
        public string CombiName { get; set; }
        public string ExtremName { get; set; }
        public InputInternalForcesVM InputInternalForces { get; private set; }
        public bool IsMinimum { get; set; }
    }

    /// <summary>
    /// Class for results on cross-section stiffness
    /// </summary>
    public class LinearStressCrossSectionResultsVM : ICrossSectionCharacterictics
    {
        /// <summary>
        /// The module lists start empty. ResultTypeId cannot be changed after this constructor.
        /// </summary>
        public LinearStressCrossSectionResultsVM(ELinearStressResultTypeId typeId)
        {
            OutlineModules = new List<EModulusItemVM>();
            TendonModules = new List<EModulusItemVM>();
            ReinforcementModules = new List<EModulusItemVM>();
            CrossSectionChars = null;
            NetChars = null;
            TransformedChars = null;
            CrossSectionVM = null;
            ResultTypeId = typeId;
        }

        public double DecisiveEModulus { get; set; }                        // rozhodujici modul pruznosti
        public List<EModulusItemVM> OutlineModules { get; set; }
        public List<EModulusItemVM> TendonModules { get; set; }
        public List<EModulusItemVM> ReinforcementModules { get; set; }
        private CharacteristicsVM crossSectionChars;
        /// <summary>
        /// Lazy getter: a null backing field, whether it comes from the constructor or from an
        /// explicit null assignment, is replaced by a new empty CharacteristicsVM on the next read.
        /// NetChars and TransformedChars follow the same pattern, so assigning null to any of them
        /// only resets it to empty.
        /// </summary>
        public CharacteristicsVM CrossSectionChars
        {
            get 
            {
                if (crossSectionChars == null)
                {
                    crossSectionChars = new CharacteristicsVM();
                }

                return crossSectionChars; 
            }
            set 
            { 
                crossSectionChars = value; 
            }
        }

        private CharacteristicsVM netChars;
        public CharacteristicsVM NetChars 
        {
            get
            {
                if (netChars == null)
                {
                    netChars = new CharacteristicsVM();
                }

                return netChars;
            }
            set 
            { 
                netChars = value; 
            }
        }

        private CharacteristicsVM transformedChars;
        public CharacteristicsVM TransformedChars
        {
            get
            {
                if (transformedChars == null)
                {
                    transformedChars = new CharacteristicsVM();
                }

                return transformedChars;
            }
            set
            {
                transformedChars = value;
            }
        }
        public ReinforcedCrossSectionVM CrossSectionVM { get; set; }
        public ELinearStressResultTypeId ResultTypeId { get; private set; }
    }
}
