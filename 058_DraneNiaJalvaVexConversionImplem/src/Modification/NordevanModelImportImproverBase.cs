/*
 * Holds helpers shared by the import improvers: a zero test on three vector components within a
 * tolerance, and the search for a name not yet in a given set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.Geometry;

namespace DraneNia.JalvaVex.Conversion.Implementation.Modification {
    internal class NordevanModelImportImproverBase {
        /// <summary>
        /// This is the absolute tolerance passed to GeometryUtils.IsZero for each component.
        /// </summary>
        public double Precision { get; set; } = 0.000001;

        protected NordevanModelImportImproverBase() { }

        /// <summary>
        /// Returns one flag per component plus how many of them are zero (0 to 3); 3 means a null
        /// vector.
        /// </summary>
        public (bool isX, bool isY, bool isZ, long count) ZeroCount(double dX, double dY, double dZ) {
            long count = 0;
            var isX = GeometryUtils.IsZero(dX, Precision);
            if (isX) count++;
            var isY = GeometryUtils.IsZero(dY, Precision);
            if (isY) count++;
            var isZ = GeometryUtils.IsZero(dZ, Precision);
            if (isZ) count++;

            return (isX, isY, isZ, count);
        }

        public string FindFreeName(ISet<string> allNames, string source) {
            var proposedName = source;
            if (string.IsNullOrWhiteSpace(proposedName)) {
                proposedName = "1";
            }


            // With no known names, the proposed name is already free.
            if (allNames == null || !allNames.Any()) return proposedName;
            var proposedName2 = proposedName;
            long proposedCount = 0;
            // The counter grows until a free suffix is found: with "F" and "F_1" taken, source "F"
            // yields "F_2".
            while (allNames.Contains(proposedName2)) {
                proposedCount++;
                proposedName2 = $"{proposedName}_{proposedCount}";
            }

            return proposedName2;
        }
    }
}
