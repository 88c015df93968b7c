/*
 * Abstract base for point actions. It supplies the load case reference, the action load type and a
 * coordinate system that starts as Local. The node and beam point forces and the node point moment
 * derive from it and add their own value, direction and geometric reference.
 */
using System;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    public abstract class NordevanStructuralPointActionBase : NordevanBaseElement, Interfaces.INordevanStructuralLoadElement
    {
        #region Properties
        [NordevanReference]
        public NordevanStructuralLoadCase LoadCase { get; set; }

        [NordevanProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
        public ActionLoadType Type { get; set; }

        [NordevanProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
        public CoordinateSystem CoordinateSystem { get; set; } = CoordinateSystem.Local;
        #endregion
    }
}
