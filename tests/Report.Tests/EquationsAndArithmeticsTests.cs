using System.IO;
using IxveTix;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using Xunit;

namespace Report.Tests
{
    public class EquationsAndArithmeticsTests
    {
        private static DocumentSettings Settings(Code code, UnitSystem unitSystem) =>
            new DocumentSettings(new CalculationInputData(code, unitSystem, Path.GetTempPath(), string.Empty, "equation"));

        [Fact]
        public void The_French_minimum_reinforcement_with_zero_areas_shows_its_check_value()
        {
            var vm = new MinReinfAreaEC_Standard_VM(0, 0, 2, 1, 2.9e6, 500e6, 0.3, 0.45, null, new InternalForcesVM(), null, null);

            var html = new Ec_NF_9_2_1_1_1_Equation(vm, Settings(Code.EC2, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC2)).HtmlString;

            Assert.Contains("K_{app}=", html);
        }

        [Fact]
        public void The_effective_tension_depth_takes_a_third_of_h_minus_x()
        {
            var vm = new CrackWidthResultEc2VM { H = 0.5, D = 0.45, X = 0.15, Hc_eff = 0.35 / 3 };

            var html = new HceffEquation(vm, Settings(Code.EC2, UnitSystem.METRIC), new Variables(UnitSystem.METRIC, Code.EC2)).HtmlString;

            Assert.DoesNotContain("color:", html);
        }
    }
}
