/*
 * Feeds unit strings to UnitParser.Parse and compares each result with an expected TUnit. Each
 * TUnit is built from SI exponents, a factor to base SI units and a normalized text in which *
 * becomes ∙ and parentheses are dropped.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Equations4;
using Equations4.UnitParser;

namespace AutoTests
{
    [TestClass]
    public class UnitsTests
    {
        [TestMethod]
        public void UnitTests()
        {
            TUnit U1;
            UnitParser.Parse("mm", out U1);
            // As mm, kg and s show, the first three SIUnit arguments are the exponents of length,
            // mass and time.
            Assert.AreEqual(U1, new TUnit(new SIUnit(1, 0, 0, 0, 0, 0, 0), .001, "mm"));

            UnitParser.Parse("mm↑2←", out U1);
            Assert.AreEqual(U1, new TUnit(new SIUnit(2, 0, 0, 0, 0, 0, 0), .000001, "mm↑2←"));

            UnitParser.Parse("kg*km", out U1);
            Assert.AreEqual(U1, new TUnit(new SIUnit(1, 1, 0, 0, 0, 0, 0), 1000, "kg∙km"));

            UnitParser.Parse("0.001*m↑2←/m", out U1);
            Assert.AreEqual(U1, new TUnit(new SIUnit(1, 0, 0, 0, 0, 0, 0), .001, "0.001∙m↑2←/m"));

            UnitParser.Parse("N/mm↑2←", out U1);
            Assert.AreEqual(U1, new TUnit(new SIUnit(-1, 1, -2, 0, 0, 0, 0), Math.Pow(10, 6), "N/mm↑2←"));
            //kg⋅m⋅s^−2

            UnitParser.Parse("kg*m*s↑-2←", out U1);
            Assert.AreEqual(U1, new TUnit(new SIUnit(1, 1, -2, 0, 0, 0, 0), 1, "kg∙m∙s↑-2←"));

            UnitParser.Parse("(t/m↑2←)/m", out U1);
            Assert.AreEqual(U1, new TUnit(new SIUnit(-3, 1, 0, 0, 0, 0, 0), Math.Pow(10, 3), "t/m↑2←/m"));

            UnitParser.Parse("(kPa/m↑2←)/(m*mm)", out U1);
            // kPa brings factor 1000 and length exponent -1. Dividing by m↑2← makes the length
            // exponent -3, and dividing by m∙mm makes it -5 and divides the factor by 0.001,
            // giving 10^6.
            Assert.AreEqual(U1, new TUnit(new SIUnit(-5, 1, -2, 0, 0, 0, 0), Math.Pow(10, 6), "kPa/m↑2←/m∙mm"));

            UnitParser.Parse("kPa/m↑2←/mm", out U1);
            Assert.AreEqual(U1, new TUnit(new SIUnit(-4, 1, -2, 0, 0, 0, 0), Math.Pow(10, 6), "kPa/m↑2←/mm"));
        }
    }
}
