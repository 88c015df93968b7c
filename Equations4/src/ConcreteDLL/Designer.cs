using System.Collections.Generic;
using ConcreteEngine;
using Equations4.ConcreteDLL.Designer.Wrappers;
using Equations4.ConcreteDLL.General;

namespace Equations4.ConcreteDLL.Designer
{
    /// <summary>
    /// Sorts force set IdForces of design IdLineComb into set IdSortedForces: by the reinforcement
    /// each force needs alone (Criterion 0), keeping the first Count forces (all for 0).
    /// </summary>
    public class CEP_SortMultiForceIn
    {
        public double IdLineComb, IdForces, IdSortedForces;
        public int Criterion, Count;
        public bool Ascending;
    }

    /// <summary>
    /// Designs the reinforcement of design IdLineComb for each force of set IdForces: two equal
    /// layers where SymmetricReinf is set, else one; SortForce takes the most demanding force first.
    /// </summary>
    public class CEP_DesignReinf4MultiForceIn
    {
        /// <summary>td_RequiredWithChangeFN: the required area, the neutral axis free to move with it.</summary>
        public enum eTypeDesign { td_RequiredWithChangeFN }

        public double IdLineComb, IdForces;
        public eTypeDesign TypeDesign;
        public bool SymmetricReinf, SortForce;
    }

    /// <summary>Step Step (0, 1, ...) of the last design, one step a force.</summary>
    public class CEP_EveryDesignStepCalculationInfoIn
    {
        public double Step;
    }

    /// <summary>
    /// The reinforcement design: a design (a "line combination") on a section, with the diagram,
    /// diameter and cover of the bars it designs, the sorting of its forces, the design, and each
    /// of its steps. The calls answer whether the engine took them.
    /// </summary>
    public class CDesigner
    {
        readonly ConcreteDLL Owner;

        internal CDesigner(ConcreteDLL Owner) { this.Owner = Owner; }

        public bool InitialiseDesignAddData4MultiForce(double IdLineComb, double CsID)
        {
            return Done("InitialiseDesignAddData4MultiForce " + IdLineComb, Owner.Engine.InitDesign(IdLineComb, CsID));
        }

        public bool SetDesignMaterialDiagram(double IdLineComb, List<TStructure> Diagram)
        {
            return Done("SetDesignMaterialDiagram " + IdLineComb,
                        Owner.Engine.SetDesignDiagram(IdLineComb, ConcreteDLL.Values(Diagram, "eps"), ConcreteDLL.Values(Diagram, "sig")));
        }

        public bool SetDiameterAndCover(double IdLineComb, double Diameter, double Cover)
        {
            return Done("SetDiameterAndCover " + IdLineComb, Owner.Engine.SetDiameterAndCover(IdLineComb, Diameter, Cover));
        }

        public bool SortMultiForce(CEP_SortMultiForceIn In)
        {
            return Done("SortMultiForce " + In.IdLineComb,
                        Owner.Engine.SortForces(In.IdLineComb, In.IdForces, In.IdSortedForces, In.Criterion, In.Ascending, In.Count));
        }

        public bool DesignMultiReinforcement(CEP_DesignReinf4MultiForceIn In)
        {
            return Done("DesignMultiReinforcement " + In.IdLineComb,
                        Owner.Engine.Design(In.IdLineComb, In.IdForces, (int)In.TypeDesign, In.SymmetricReinf, In.SortForce));
        }

        /// <summary>
        /// A step of the last design: invalid before any design, identification_data_not_valid for
        /// no such step, both with zero data; else its tensile area and plane.
        /// </summary>
        public XEP_EveryDesignStepCalculationInfo_IDLWrapper EveryDesignStepCalculationInfo(CEP_EveryDesignStepCalculationInfoIn In)
        {
            EngineCode Code = Owner.Engine.GetDesignStep(In.Step, out DesignStep Step);
            var Info = new XEP_EveryDesignStepCalculationInfo_IDLWrapper();
            Info.Result = Code == EngineCode.OK ? XEP_EveryDesignStepCalculationResult_IDLWrapper.calculation_was_successful :
                          Code == EngineCode.InvalidData ? XEP_EveryDesignStepCalculationResult_IDLWrapper.identification_data_not_valid :
                          XEP_EveryDesignStepCalculationResult_IDLWrapper.invalid;
            if (Step != null)
            {
                Info.Data.PodData.AreaData.TensileArea = Step.TensileArea;
                Info.Data.PodData.PodData = new XEP_PODdata_IDLWrapper(Step.Code, Step.Plane);
            }
            Owner.Log("EveryDesignStepCalculationInfo " + In.Step, Info.Result);
            return Info;
        }

        bool Done(string Call, EngineCode Code) { return Owner.Log(Call, Code) == EngineCode.OK; }
    }
}

namespace Equations4.ConcreteDLL.Designer.Wrappers
{
    public enum XEP_EveryDesignStepCalculationResult_IDLWrapper { calculation_was_successful, identification_data_not_valid, invalid }

    public class XEP_EveryDesignStepCalculationInfo_IDLWrapper
    {
        public XEP_EveryDesignStepCalculationResult_IDLWrapper Result;
        public XEP_EveryDesignStepData_IDLWrapper Data = new XEP_EveryDesignStepData_IDLWrapper();
    }

    public class XEP_EveryDesignStepData_IDLWrapper
    {
        public XEP_DesignPodData_IDLWrapper PodData = new XEP_DesignPodData_IDLWrapper();
    }

    /// <summary>The area and the plane of deformation of a design step.</summary>
    public class XEP_DesignPodData_IDLWrapper
    {
        public XEP_AreaData_IDLWrapper AreaData = new XEP_AreaData_IDLWrapper();
        public XEP_PODdata_IDLWrapper PodData = new XEP_PODdata_IDLWrapper();
    }

    public class XEP_AreaData_IDLWrapper
    {
        public double TensileArea;
    }
}
