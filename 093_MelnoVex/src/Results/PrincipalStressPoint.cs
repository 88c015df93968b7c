/*
 * Data holders for principal stress output. A point record carries its type, ids, location, normal
 * stress and min and max principal stress. A result container holds a strain plane, a list of such
 * points and concrete tension points, reports to the linear stress chapter and has no output
 * directory.
 */
using IxveTix;
using System;
using System.Collections.Generic;

namespace MelnoVex.Results
{
    /// <summary>
    /// Точка с большим напряжением
    /// </summary>
    public class PrincipalStressPointVM
    {
        /// <summary>
        /// Stores the arguments as given, without checks.
        /// </summary>
        public PrincipalStressPointVM(StressPointType type, int id, int componentId, Point2D point, double normalStress,
             double minPrincipalStress, double maxPrincipalStress)
        {
            Type = type;
            Id = id;
            ComponentId = componentId;
            Point = point;
            NormalStress = normalStress;
            MinPrincipalStress = minPrincipalStress;
            MaxPrincipalStress = maxPrincipalStress;
        }

        public StressPointType Type { get; set; }
        public int Id { get; set; }
        public int ComponentId { get; set; }
        public Point2D Point { get; set; }
        public double NormalStress { get; set; }
        public double MinPrincipalStress { get; set; }
        public double MaxPrincipalStress { get; set; }
    }

    /// <summary>
    /// Результаты главных напряжений
    /// </summary>
    public class PrincipalStressResultsVM : BaseResultVM
    {
        /// <summary>
        /// Starts with a zero strain plane and empty lists, so callers can add to them without null
        /// checks.
        /// </summary>
        public PrincipalStressResultsVM()
        {
            PlaneOfStrain = new PlaneOfStrainVM();
            StressPoints = new List<PrincipalStressPointVM>();
            TensionConcretePoints = new List<ConcreteStrainStressResultsVM>();
        }

        /// <summary>
        /// Empty for any unit system and part id.
        /// </summary>
        public override string GetOutputDirectory(UnitSystem unitSystem, ulong idPart)
        {
            return String.Empty;
        }

        public override Document.OutputType OutputType
        {
            get
            {
                return Document.OutputType.LinearStressChapter;
            }
        }

        public PlaneOfStrainVM PlaneOfStrain { get; set; }

        public List<PrincipalStressPointVM> StressPoints { get; set; }


        public List<ConcreteStrainStressResultsVM> TensionConcretePoints { get; set; }
    }
}
