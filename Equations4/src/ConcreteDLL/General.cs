using System;
using ConcreteEngine;
using Equations4.ConcreteDLL.Designer;

namespace Equations4.ConcreteDLL.General
{
    /// <summary>OK, invalid (no such section, forces or step) or no_equilibrium (the section cannot carry the forces).</summary>
    public enum XEP_PODresult_IDLWrapper { OK, invalid, no_equilibrium }

    /// <summary>
    /// A plane of deformation: the strain ε(x, y) = Z + X·x + Y·y over the section, with its result;
    /// zero unless the result is OK.
    /// </summary>
    public class XEP_PODdata_IDLWrapper
    {
        public XEP_PODresult_IDLWrapper Result = XEP_PODresult_IDLWrapper.invalid;
        public double X, Y, Z;

        internal XEP_PODdata_IDLWrapper() { }

        internal XEP_PODdata_IDLWrapper(EngineCode Code, double[] Plane)
        {
            Result = Code == EngineCode.OK ? XEP_PODresult_IDLWrapper.OK : Code == EngineCode.NoEquilibrium ? XEP_PODresult_IDLWrapper.no_equilibrium : XEP_PODresult_IDLWrapper.invalid;
            if (Code == EngineCode.OK) { Z = Plane[0]; X = Plane[1]; Y = Plane[2]; }
        }

        /// <summary>A value by its name: X, Y, Z or Result.</summary>
        public object Get(string Name)
        {
            switch (Name)
            {
                case "X": return X;
                case "Y": return Y;
                case "Z": return Z;
                case "Result": return Result;
            }
            throw new Exception($"A plane of deformation has no value '{Name}' !");
        }
    }

    /// <summary>Planes of deformation: the plane of a section in equilibrium with forces.</summary>
    public class CPOD
    {
        readonly ConcreteDLL Owner;

        internal CPOD(ConcreteDLL Owner) { this.Owner = Owner; }

        /// <summary>The plane of section CsID under the (first) force of set ForcesID.</summary>
        public XEP_PODdata_IDLWrapper EquilibriumPlane(double CsID, double ForcesID)
        {
            var Plane = new double[3];
            var POD = new XEP_PODdata_IDLWrapper(Owner.Engine.EquilibriumPlane(CsID, ForcesID, Plane), Plane);
            Owner.Log("EquilibriumPlane " + CsID + ", " + ForcesID, POD.Result);
            return POD;
        }
    }

    /// <summary>Makes the inputs of the designer's calls.</summary>
    public class CFactory
    {
        public CEP_EveryDesignStepCalculationInfoIn CreateEveryDesignStepCalculationInfoIn(double Step)
        {
            return new CEP_EveryDesignStepCalculationInfoIn { Step = Step };
        }

        public CEP_SortMultiForceIn CreateSortMultiForceIn(double IdLineComb, double IdForces, double IdSortedForces, int Criterion, bool Ascending, int Count)
        {
            return new CEP_SortMultiForceIn
            {
                IdLineComb = IdLineComb, IdForces = IdForces, IdSortedForces = IdSortedForces,
                Criterion = Criterion, Ascending = Ascending, Count = Count
            };
        }

        public CEP_DesignReinf4MultiForceIn CreateDesignReinf4MultiForceIn(double IdLineComb, double IdForces)
        {
            return new CEP_DesignReinf4MultiForceIn { IdLineComb = IdLineComb, IdForces = IdForces };
        }
    }
}
