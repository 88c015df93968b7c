/*
 * Checks that unit sets convert SI base values into each system's display units and symbols. It
 * also checks that report variables render their symbol, converted value and unit as LaTeX and as
 * HTML with data attributes. Both use UnitsFactory and Variables for the metric and imperial
 * systems.
 */
using System.IO;
using System.Web.UI;
using IxveTix;
using MelnoVex;
using Xunit;

namespace Report.Tests
{
    public class UnitsAndVariablesTests
    {
        [Fact]
        public void Units_convert_basic_values_into_the_units_of_each_system()
        {
            var metric = UnitsFactory.CreateUnits(UnitSystem.METRIC);
            var imperial = UnitsFactory.CreateUnits(UnitSystem.IMPERIAL);

            // 30e6 Pa is 30 MPa.
            Assert.Equal(30.0, metric.convertOut("STRESS", 30e6), 9);
            Assert.Equal("MPa", metric.Symbol("STRESS"));
            // 6894757.2932 Pa is 1 ksi.
            Assert.Equal(1.0, imperial.convertOut("STRESS", 6894757.2932), 9);
            Assert.Equal("ksi", imperial.Symbol("STRESS"));
            Assert.Equal(0.5, metric.convertIn("LSTRUCT", 0.5), 12);
            // 0.0025 m² is 2500 mm².
            Assert.Equal(2500.0, metric.convertOut("LCROSS2", 0.0025), 9);
            Assert.Equal("mm^{2}", metric.Symbol("LCROSS2"));
            Assert.Equal(1000.0, metric.convertOut("APL", 1e-3), 9);
            // π rad is 180 degrees.
            Assert.Equal(180.0, imperial.convertOut("ANGLED", System.Math.PI), 9);
            // An unknown key is passed through unconverted, with no symbol.
            Assert.Equal(7.0, metric.convertOut("NOSUCHKEY", 7.0));
            Assert.Equal(string.Empty, metric.Symbol("NOSUCHKEY"));
        }

        [Fact]
        public void A_report_variable_is_rendered_in_LaTeX_and_HTML_with_its_unit()
        {
            var variables = new Variables(UnitSystem.METRIC, Code.EC2);
            var fck = variables.Variable(EnumVariable.Fck);

            // The value is given in Pa and shown converted, with 30e6 becoming 30.00 MPa.
            var tex = new DocumentDoubleValue(fck, 30e6);
            Assert.Equal("f_{ck}", tex.TeXAbbrevitation);
            Assert.Equal("MPa", tex.TeXUnitAbbrevitation);
            Assert.Equal(30.0, tex.ConvertedValue, 9);
            Assert.Contains("30.00", tex.Value);
            // Value carries a dt-t marker naming the unit key STRESS.
            Assert.Contains("dt-t:STRESS", tex.Value);
            // The second-order eccentricity is a length, shown in the cross-section unit.
            Assert.Equal("mm", new DocumentDoubleValue(variables.Variable(EnumVariable.E2yz), 0.05).TeXUnitAbbrevitation);

            var writer = new StringWriter();
            using (var html = new HtmlTextWriter(writer))
            {
                new VALTETIAStringNumber(new DocumentDoubleValueHtml(fck, 30e6), EPresentedStrings.TeXAbbreviationEqualsValueAndUnit)
                    .WriteContent(html, HtmlTextWriterTag.Span);
            }

            var text = writer.ToString();
            Assert.Contains("f<sub>ck</sub>", text);
            Assert.Contains("30.00", text);
            Assert.Contains("MPa", text);
            // dt-v holds the raw SI value, not the converted one.
            Assert.Contains("dt-v=\"30000000\"", text);

            var us = new Variables(UnitSystem.IMPERIAL, Code.AASHTO).Variable(EnumVariable.Fck);
            // The same Fck under imperial AASHTO is shown in ksi.
            Assert.Equal("ksi", new DocumentDoubleValue(us, 30e6).TeXUnitAbbrevitation);
        }

        [Fact]
        public void A_constant_on_a_symbol_without_unit_is_written_with_its_digits()
        {
            var constant = new DocumentConstantValue(new DependentValue(new VALTETIAStringDoesNotTranslate("k")), 0.5, 2);

            // 0.5 with 2 digits prints as "0.50", after a line break.
            Assert.EndsWith("\n0.50", constant.Value);
        }
    }
}
