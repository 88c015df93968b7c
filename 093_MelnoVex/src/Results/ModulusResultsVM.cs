/*
 * Stores the concrete moduli of one component, Ecm and an effective value, together with its
 * component type and id. A table groups such entries and tags them with a concrete model type.
 */
using IxveTix;
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class ModulusResultsVM
    {
        public ModulusResultsVM(double ecm, double eceff, ModulusResultsComponentType componentType, int id)
        {
            Ecm = ecm;
            Eeff = eceff;
            Id = id;
            ComponentType = componentType;
        }

        #region Properties
        public double Ecm { get; private set; }
        public double Eeff { get; private set; }
        public ModulusResultsComponentType ComponentType { get; private set; }
        public int Id { get; private set; }
        #endregion
    }

    public class ModulusResultsTableVM
    {
        public ModulusResultsTableVM(List<ModulusResultsVM> materialsTable, EConcreteModelType concreteModelType)
        {
            MaterialsTable = materialsTable;
            ConcreteModelType = concreteModelType;
        }
        /// <summary>
        /// MemberwiseClone copies only references, so the copy shares the same MaterialsTable list.
        /// Adding to either list shows in both, while assigning a new list or model type to one
        /// leaves the other unchanged. The result is typed object and needs a cast.
        /// </summary>
        public object ShallowCopy()
        {
            return this.MemberwiseClone();
        }

        #region Properties
        public List<ModulusResultsVM> MaterialsTable { get; set; }
        public EConcreteModelType ConcreteModelType { get; set; }
        #endregion
    }
}
