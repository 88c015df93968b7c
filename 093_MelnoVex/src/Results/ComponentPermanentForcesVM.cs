/*
 * Pairs a component id with its internal forces. Unlike most result types here, both properties
 * keep public setters after construction.
 */
namespace MelnoVex.Results
{
    public class ComponentPermanentForcesVM
    {
        #region Constructor
        public ComponentPermanentForcesVM(int componentId, InternalForcesVM internalForces)
        {
            ComponentId = componentId;
            InternalForces = internalForces;
        }
        #endregion

        #region properties
        public int ComponentId { get; set; }
        public InternalForcesVM InternalForces { get; set; }
        #endregion
    }
}
