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
    }
}
