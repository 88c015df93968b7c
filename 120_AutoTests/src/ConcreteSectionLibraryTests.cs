/*
 * Checks whether a concrete cross-section's reinforcement object accepts a given list of bars
 * through TryUpdateFromIO. Each test builds a rectangle, circle or T section, sometimes picks a
 * layout with SelectedReinf, lists bars as (X, Y, D) in that order, adds a stirrup set with Ns =
 * 2, and asserts the Boolean result. Rectangle tests 2 to 4 start from one mirrored four-row
 * layout centred on zero and each changes one bar's position or diameter, so together with the
 * first test they mark which inputs are accepted.
 */
using ControlsLibrary;
using Equations4;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Linq;

namespace AutoTests
{
    [TestClass]
    public class ConcreteSectionLibraryTests
    {
        [TestMethod]
        public void CS_Rect_Reinf3_TryUpdateFromIO1()
        {
            // All five rectangle tests use the same 0.5 by 0.3 section with layout index 2; only
            // the bar list changes between them.
            var CS = new TCS_Rectangle(0.5, 0.3) { SelectedReinf = 2 };
            // Four 0.02 bars sit in rows at Y = 0.05 and 0.1 and four 0.018 bars in rows at Y =
            // 0.4 and 0.45, each row at X = ±0.1, with every coordinate measured from zero
            // upwards; this mirrored layout is expected to be accepted.
            TReinfBar[] ReinfBars = new TReinfBar[]
            {
                new TReinfBar(-0.1, 0.05, 0.02), // 1
                new TReinfBar(0.1, 0.05, 0.02), // 2
                new TReinfBar(-0.1, 0.1, 0.02), // 3
                new TReinfBar(0.1, 0.1, 0.02), // 4
                new TReinfBar(-0.1, 0.4, 0.018), // 5
                new TReinfBar(0.1, 0.4, 0.018), // 6
                new TReinfBar(-0.1, 0.45, 0.018), // 7
                new TReinfBar(0.1, 0.45, 0.018), // 8
            };
            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(true, B);
        }

        [TestMethod]
        public void CS_Rect_Reinf3_TryUpdateFromIO2()
        {
            var CS = new TCS_Rectangle(0.5, 0.3) { SelectedReinf = 2 };
            // Same two-diameter, four-row pattern as the first test but centred on zero, with rows
            // at Y = -0.20, -0.15, 0.15 and 0.20; bar 2 is moved to -0.22, so the bottom row is no
            // longer level, and the call must return false.
            TReinfBar[] ReinfBars = new TReinfBar[]
            {
                new TReinfBar(-0.1, -0.20, 0.02), // 1
                new TReinfBar(0.1, -0.22, 0.02), // 2
                new TReinfBar(-0.1, -0.15, 0.02), // 3
                new TReinfBar(0.1, -0.15, 0.02), // 4
                new TReinfBar(-0.1, 0.15, 0.018), // 5
                new TReinfBar(0.1, 0.15, 0.018), // 6
                new TReinfBar(-0.1, 0.20, 0.018), // 7
                new TReinfBar(0.1, 0.20, 0.018), // 8
            };
            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(false, B);
        }

        [TestMethod]
        public void CS_Rect_Reinf3_TryUpdateFromIO3()
        {
            var CS = new TCS_Rectangle(0.5, 0.3) { SelectedReinf = 2 };
            // Every row is level and mirrored here, but bar 8 has diameter 0.024 while its row
            // partner keeps 0.018; false is expected.
            TReinfBar[] ReinfBars = new TReinfBar[]
            {
                new TReinfBar(-0.1, -0.20, 0.02), // 1
                new TReinfBar(0.1, -0.20, 0.02), // 2
                new TReinfBar(-0.1, -0.15, 0.02), // 3
                new TReinfBar(0.1, -0.15, 0.02), // 4
                new TReinfBar(-0.1, 0.15, 0.018), // 5
                new TReinfBar(0.1, 0.15, 0.018), // 6
                new TReinfBar(-0.1, 0.20, 0.018), // 7
                new TReinfBar(0.1, 0.20, 0.024), // 8
            };
            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(false, B);
        }

        [TestMethod]
        public void CS_Rect_Reinf3_TryUpdateFromIO4()
        {
            var CS = new TCS_Rectangle(0.5, 0.3) { SelectedReinf = 2 };
            // Bar 2 is moved to X = 0.15 while its row partner stays at -0.1, so that row is no
            // longer mirrored about X = 0; false is expected.
            TReinfBar[] ReinfBars = new TReinfBar[]
            {
                new TReinfBar(-0.1, -0.20, 0.02), // 1
                new TReinfBar(0.15, -0.20, 0.02), // 2
                new TReinfBar(-0.1, -0.15, 0.02), // 3
                new TReinfBar(0.1, -0.15, 0.02), // 4
                new TReinfBar(-0.1, 0.15, 0.018), // 5
                new TReinfBar(0.1, 0.15, 0.018), // 6
                new TReinfBar(-0.1, 0.20, 0.018), // 7
                new TReinfBar(0.1, 0.20, 0.018), // 8
            };
            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(false, B);
        }

        [TestMethod]
        public void CS_Rect_Reinf3_TryUpdateFromIO5()
        {
            var CS = new TCS_Rectangle(0.5, 0.3) { SelectedReinf = 2 };
            // Thirteen 0.02 bars around a perimeter centred on zero: five in the row Y = -0.197,
            // four in the row Y = 0.197 and two on each side at X = ±0.097.
            TReinfBar[] ReinfBars = new TReinfBar[]
            {
                new TReinfBar(-0.09100, -0.197000, 0.02),
                new TReinfBar(0.00000, -0.197000, 0.02),
                new TReinfBar(0.09100, -0.197000, 0.02),
                new TReinfBar(0.09100, 0.197000, 0.02),
                new TReinfBar(-0.09100, 0.197000, 0.02),
                new TReinfBar(-0.04225, -0.197000, 0.02),
                new TReinfBar(0.04225, -0.197000, 0.02),
                new TReinfBar(0.03033333333333333, 0.197000, 0.02),
                new TReinfBar(-0.03033333333333333, 0.197000, 0.02),
                new TReinfBar(-0.09700, 0.06366666666666671, 0.02),
                new TReinfBar(-0.09700, -0.06366666666666663, 0.02),
                new TReinfBar(0.09700, -0.06366666666666663, 0.02),
                new TReinfBar(0.09700, 0.06366666666666671, 0.02),
            };

            // Shifts every bar up by 0.25 into the coordinate range of the first test, keeping X
            // and D: the bottom row moves from -0.197 to 0.053, the top row to 0.447 and the side
            // bars from ±0.0637 to about 0.186 and 0.314. Even after the shift the layout is
            // expected to be rejected.
            ReinfBars = ReinfBars.Select(B => new TReinfBar(B.X, B.Y + 0.25, B.D)).ToArray();

            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(false, B);
        }

        [TestMethod]
        public void CS_Circle_Reinf1_TryUpdateFromIO1()
        {
            int N = 6; // реечек
            double R = 0.2;
            double C = 0.05; // смещение оси реечки от поверхности бетона

            // The circle is given 2 * R = 0.4, and no layout index is set.
            var CS = new TCS_Circle(2 * R);
            TReinfBar[] ReinfBars = new TReinfBar[N];
            for (int I = 0; I < N; I++)
            {
                // Places N bars evenly on a circle of radius R - C = 0.15 about the origin, one
                // every 360 / N = 60 degrees; I = 0 gives (0.15, 0) and I = 1 gives about (0.075,
                // 0.130).
                ReinfBars[I] = new TReinfBar(Math.Cos(I * 2 * Math.PI / N) * (R - C), Math.Sin(I * 2 * Math.PI / N) * (R - C), 0.02);
            }
            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(true, B);
        }

        [TestMethod]
        public void CS_T_Reinf1_TryUpdateFromIO1()
        {
            // The T section uses its parameterless constructor with layout index 1; two bars on
            // the axis X = 0 at Y = 0.05 and 0.45 are expected to be accepted.
            var CS = new TCS_T() { SelectedReinf = 1 };
            TReinfBar[] ReinfBars = new TReinfBar[]
            {
                // 1
                new TReinfBar(0.0, 0.05, 0.02),
                // 2
                new TReinfBar(0.0, 0.45, 0.02),
            };
            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(true, B);
        }

        [TestMethod]
        public void CS_T_Reinf1_TryUpdateFromIO2()
        {
            // A single bar at (0, 0.1) is also expected to be accepted for layout index 1.
            var CS = new TCS_T() { SelectedReinf = 1 };
            TReinfBar[] ReinfBars = new TReinfBar[]
            {
                // 1
                new TReinfBar(0.0, 0.1, 0.02),
            };
            TCrossSectionStirrupSet Stirrups = new TCrossSectionStirrupSet() { Ns = 2 };

            bool B = CS.Reinf.TryUpdateFromIO(ReinfBars, Stirrups);

            Assert.AreEqual(true, B);
        }
    }
}
