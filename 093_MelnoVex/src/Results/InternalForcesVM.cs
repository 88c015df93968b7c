/*
 * Models the six internal force components N, Vy, Vz, Mx, My and Mz together with labels, a
 * visibility setting and optional component ids, and provides helpers to compare them, combine
 * them and derive resultants. The Extensions methods leave their operands alone and return
 * results, while Plus and Minus change the instance in place. The constructors differ in what they
 * set: the copy constructor copies every member, but only the parameterless one sets Settings to
 * eAll and the others leave it at the enum default. AddComponentIdsToAddString folds ComponentIds
 * into the extra-force label once the ids are known.
 */
using IxveTix;
using System;
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public static class Extensions
    {
        /// <summary>
        /// Compares only N, My and Mz, each against a strict less-than tolerance, so differences in
        /// shear and torsion are ignored. With the default 0.001, N values 0 and 0.0005 match, but
        /// 0 and 0.002 do not.
        /// </summary>
        public static bool IsEqualNMM(this InternalForcesVM thisForces, InternalForcesVM forces, double tolerance = 0.001)
        {
            return Math.Abs(thisForces.N - forces.N) < tolerance &&
                   Math.Abs(thisForces.My - forces.My) < tolerance &&
                   Math.Abs(thisForces.Mz - forces.Mz) < tolerance;
        }

        public static InternalForcesVM Add(this InternalForcesVM thisForces, InternalForcesVM forces)
        {
            // Builds a new object holding the sum of all six components; neither operand is
            // changed. The object initializer runs the parameterless constructor first, so the
            // result has Settings eAll, an empty CombiName and no labels or ComponentIds from
            // either input.
            return new InternalForcesVM
            {
                N = thisForces.N + forces.N,
                Vy = thisForces.Vy + forces.Vy,
                Vz = thisForces.Vz + forces.Vz,
                Mx = thisForces.Mx + forces.Mx,
                My = thisForces.My + forces.My,
                Mz = thisForces.Mz + forces.Mz,
            };
        }

    }

    /// <summary>
    /// Internal forces in N, V, T, M extreme point on crosssection
    /// </summary>
    public class InternalForcesVM
    {
        public InternalForcesVM()
        {
            N = 0;
            Vy = 0;
            Vz = 0;
            Mx = 0;
            My = 0;
            Mz = 0;
            ExtremeName = null;
            CombiName = string.Empty;
            Settings = InternalForcesSettings.eAll;
            AddForceString = null;
            ComponentIds = null;
        }

        public InternalForcesVM(InternalForcesVM internalForcesVM)
        {
            // Copies every member. ComponentIds gets its own new list, so later edits to the
            // source list do not reach this one.
            N = internalForcesVM.N;
            Vy = internalForcesVM.Vy;
            Vz = internalForcesVM.Vz;
            Mx = internalForcesVM.Mx;
            My = internalForcesVM.My;
            Mz = internalForcesVM.Mz;
            ExtremeName = internalForcesVM.ExtremeName;
            Settings = internalForcesVM.Settings;
            CombiName = internalForcesVM.CombiName;
            AddForceString = internalForcesVM.AddForceString;
            ComponentIds = internalForcesVM.ComponentIds != null ? new List<int>(internalForcesVM.ComponentIds): null;
        }

        /// <summary>
        /// Shear and torsion are zeroed here. Settings is not assigned, so it keeps the enum
        /// default rather than the eAll used by the parameterless constructor.
        /// </summary>
        public InternalForcesVM(double n, double my, double mz, VALTETIAString extremeName)
        {
            N = n;
            My = my;
            Mz = mz;
            Vy = 0;
            Vz = 0;
            Mx = 0;
            ExtremeName = extremeName;
            CombiName = string.Empty;
            AddForceString = null;
            ComponentIds = null;
        }

        public InternalForcesVM(double n, double vy, double vz, double mx, double my, double mz, VALTETIAString extremeName)
        {
            N = n;
            Vy = vy;
            Vz = vz;
            Mx = mx;
            My = my;
            Mz = mz;
            ExtremeName = extremeName;
            CombiName = string.Empty;
            AddForceString = null;
            ComponentIds = null;
        }

        public InternalForcesVM(double n, double vy, double vz, double mx, double my, double mz, VALTETIAString extremeName, string combinationName)
        {
            N = n;
            Vy = vy;
            Vz = vz;
            Mx = mx;
            My = my;
            Mz = mz;
            ExtremeName = extremeName;
            CombiName = combinationName;
            AddForceString = null;
            ComponentIds = null;
        }

        public InternalForcesVM(Point3D point)
        {
            // Reads a 3D point as an N-My-Mz triple: Z becomes N, X becomes My and Y becomes Mz.
            // For example, (2, 3, 5) gives N 5, My 2 and Mz 3. CombiName is left null and Settings
            // keeps the enum default.
            N = point.GetZ();
            My = point.GetX();
            Mz = point.GetY();
            Vy = 0;
            Vz = 0;
            Mx = 0;
            ExtremeName = null;
            AddForceString = null;
            ComponentIds = null;
        }

        public InternalForcesSettings Settings { get; set; }  // nastaveni viditelsti internalni sily

        public double N { get; set; }
        public double Vy { get; set; }
        public double Vz { get; set; }
        public double Mx { get; set; }   // [Nm]
        public double My { get; set; }   // [Nm]
        public double Mz { get; set; }   // [Nm]
        public double ResM(bool isRestraintSetting)   // [Nm]
        {
            // When isRestraintSetting is true, only Mz is returned. Otherwise the result is the
            // vector length of My and Mz; for example My 3 and Mz 4 give 5. Mx is never included.
            if (isRestraintSetting) 
                return Mz;
            else
                return Math.Pow(My * My + Mz * Mz, 0.5);
        }

        public double ResF(bool isRestraintSetting)
        {
            // Uses the same switch: true drops My and gives sqrt(N² + Mz²), false gives sqrt(N² +
            // My² + Mz²). For example, N 2, My 3 and Mz 6 give 7 in the false case. Shear and Mx
            // never enter.
            if (isRestraintSetting)
                return Math.Sqrt(N * N + Mz * Mz);
            else
                return Math.Sqrt(N * N + My * My + Mz * Mz);
        }

        public VALTETIAString ExtremeName { get; set; }

        //Description of extreme
        public string CombiName { get; set; }

        //Additionally force  (N ; Vy ; Vz ; Mx ; My ; Mz)
        public VALTETIAString AddForceString { get; set; }

        public List<int> ComponentIds { get; set; }

        public void AddComponentIdsToAddString()
        {
            // Joins the ids with " + ", so [3, 7, 9] becomes "3 + 7 + 9", and then replaces
            // AddForceString with a composite of the old value, ": " and that text. A null or
            // empty ComponentIds leaves AddForceString unchanged. Each further call adds another
            // suffix, so the method should run once, after the ids are final.
            if (ComponentIds != null)
            {
                var allIdsinOne = string.Empty;
                foreach (var id in ComponentIds)
                {
                    if (allIdsinOne == string.Empty)
                    {
                        allIdsinOne = $"{id}";
                    }
                    else
                    {
                        allIdsinOne = $"{allIdsinOne} + {id}";
                    }
                }

                if (allIdsinOne != string.Empty)
                {
                    AddForceString = new VALTETIAStringItConsistsOf(new List<VALTETIAString>() { AddForceString, new VALTETIAStringDoesNotTranslate(": "), new VALTETIAStringDoesNotTranslate(allIdsinOne) });
                }
            }
        }

        public void Minus(InternalForcesVM forceMinus)
        {
            // Subtracts all six components from this instance in place; the argument is not
            // changed.
            N -= forceMinus.N;
            Vy -= forceMinus.Vy;
            Vz -= forceMinus.Vz;
            Mx -= forceMinus.Mx;
            My -= forceMinus.My;
            Mz -= forceMinus.Mz;
        }

        public void Plus(InternalForcesVM forceMinus)
        {
            // Adds all six components in place. This differs from the Add extension, which returns
            // a new object.
            N += forceMinus.N;
            Vy += forceMinus.Vy;
            Vz += forceMinus.Vz;
            Mx += forceMinus.Mx;
            My += forceMinus.My;
            Mz += forceMinus.Mz;
        }
    }
}
