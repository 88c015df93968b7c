/*
 * Builds a 0.3 by 0.5 m rectangle whose concrete diagram has no tensile branch and loads it with a
 * zero force and a pure tension. It then runs the multi-force reinforcement design with symmetric
 * bars and sorted forces. Each design step is read back by its index. The tension step comes first
 * and needs its force over the yield stress, exactly 1e-3 m². The zero-force step comes second and
 * needs no tensile steel.
 */
using System.Collections.Generic;
using System.Linq;
using Equations4;
using Equations4.ConcreteDLL;
using Equations4.ConcreteDLL.Designer;
using Equations4.ConcreteDLL.Designer.Wrappers;
using Equations4.ConcreteDLL.General;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The reinforcement design of Equations4.ConcreteDLL, over the concrete engine stand-in.</summary>
    public class ConcreteDesignTests
    {
        /// <summary>
        /// Pairs consecutive values into structures keyed KeyX and KeyY. For example,
        /// ("X","Y",-0.15,-0.25,0.15,-0.25) gives two points. An odd trailing value is dropped by
        /// the integer division Values.Length / 2.
        /// </summary>
        static List<TStructure> Points(string KeyX, string KeyY, params double[] Values)
        {
            return Enumerable.Range(0, Values.Length / 2).Select(i => new TStructure("") { { KeyX, Values[2 * i] }, { KeyY, Values[2 * i + 1] } }).ToList();
        }

        [Fact]
        public void Design_TensionNeedsItsForceOverTheYieldStress_MostDemandingStepFirst()
        {
            // The yield stress of the steel diagram below. The tension of 1e-3 * Fyd makes the
            // expected area exactly 1e-3 m².
            const double Fyd = 434782617.7095873;
            var Concrete = new ConcreteDLL(false, new TTrace());
            Concrete.Creator.CreateCs4MoreShapes(Concrete.Creator.CreateCreateCs4MoreShapesIn(1,
                Points("X", "Y", -0.15, -0.25, 0.15, -0.25, 0.15, 0.25, -0.15, 0.25),
                Points("sig", "eps", -16666666.67, -0.0035, -16666666.67, -0.00175, 0, 0)));
            // A zero force, then a tension of 1e-3 m² at the yield stress; no concrete carries tension.
            Concrete.SetArrayForcesId(1, new List<LoadForce> { new LoadForce(0, 0, 0, 0, 0, 0), new LoadForce(1e-3 * Fyd, 0, 0, 0, 0, 0) });
            Assert.True(Concrete.Designer.InitialiseDesignAddData4MultiForce(1, 1));
            // The steel diagram is symmetric about zero: linear from 0 to ±Fyd at strain
            // ±Fyd/2e11, a slope of 2e11, then flat out to ±0.045.
            Assert.True(Concrete.Designer.SetDesignMaterialDiagram(1, Points("sig", "eps", -Fyd, -0.045, -Fyd, -Fyd / 2e11, 0, 0, Fyd, Fyd / 2e11, Fyd, 0.045)));
            Assert.True(Concrete.Designer.SetDiameterAndCover(1, 0.02, 0.05));
            var Design = Concrete.Factory.CreateDesignReinf4MultiForceIn(1, 1);
            Design.SymmetricReinf = true;
            // With SortForce set, the steps come out ordered by demand, so step 0 holds the
            // tension although it is the second force given.
            Design.SortForce = true;
            Assert.True(Concrete.Designer.DesignMultiReinforcement(Design));

            var Step0 = Concrete.Designer.EveryDesignStepCalculationInfo(Concrete.Factory.CreateEveryDesignStepCalculationInfoIn(0));
            Assert.Equal(XEP_EveryDesignStepCalculationResult_IDLWrapper.calculation_was_successful, Step0.Result);
            Assert.Equal(XEP_PODresult_IDLWrapper.OK, Step0.Data.PodData.PodData.Result);
            // Checked to 12 decimal places: 1e-3 * Fyd divided by Fyd.
            Assert.Equal(1e-3, Step0.Data.PodData.AreaData.TensileArea, 12);
            var Step1 = Concrete.Designer.EveryDesignStepCalculationInfo(Concrete.Factory.CreateEveryDesignStepCalculationInfoIn(1));
            Assert.Equal(XEP_PODresult_IDLWrapper.OK, Step1.Data.PodData.PodData.Result);
            // The zero force needs no tensile steel and is sorted after the tension.
            Assert.Equal(0, Step1.Data.PodData.AreaData.TensileArea);
        }
    }
}
