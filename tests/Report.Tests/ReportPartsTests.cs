using System.IO;
using System.Linq;
using IxveTix;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using QuantumConcepts.Formats.StereoLithography;
using Xunit;

namespace Report.Tests
{
    public class ReportPartsTests
    {
        [Fact]
        public void Force_rows_label_Vy_with_its_own_symbol_and_drop_repeats_of_other_combinations()
        {
            var variables = new Variables(UnitSystem.METRIC, Code.EC2);
            var row = new InternalForcesVM(0, 5e3, 0, 0, 0, 0, new VALTETIAStringDoesNotTranslate("Max"), "ULS1") { Settings = InternalForcesSettings.eVy };
            Assert.Equal("V<sub>t,y</sub>", ActionInternalForces.GetDocumentValues(row, variables).Single().TeXAbbrevitation);

            // The same forces from another combination are one row of the acting forces table.
            var repeat = new InternalForcesVM(0, 5e3, 0, 0, 0, 0, new VALTETIAStringDoesNotTranslate("Max"), "ULS2") { Settings = InternalForcesSettings.eVy };
            Assert.Single(new[] { row, repeat }.Distinct(new ComparerAll()));
        }
    }
}
