/*
 * Checks the enum mapper's conversions in both directions, using translations from
 * ShapeTranslations, and checks how FlexibleEnum handles text that names no member.
 */
using System;
using System.Collections.Generic;
using GarveNor;
using GarveNor.Exceptions;
using GarveNor.Mappers;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public class ShapeTranslations : IEnumMapperTranslationLocator
    {
        /// <summary>
        /// Only the key Shape_PolyLine is translated.
        /// </summary>
        public string GetString(string key) => key == "Shape_PolyLine" ? "Polygonal line" : null;

        public IReadOnlyList<string> GetTranslations(string key) =>
            key == "Shape_PolyLine" ? new[] { "Polygonal line", "Polylinie" } : Array.Empty<string>();
    }

    public class TranslatedEnumMapper : AbstractEnumMapper
    {
        public TranslatedEnumMapper() : base(new ShapeTranslations())
        {
        }
    }

    public class EnumMapperTests
    {
        [Fact]
        public void EnumsTurnIntoTextAndBackWithTranslationsAndUnknownText()
        {
            IEnumMapper mapper = new TranslatedEnumMapper();

            Assert.Equal("Polygonal line", mapper.EnumToString(Shape.PolyLine));
            Assert.Equal("Arc", mapper.EnumToString(Shape.Arc));
            Assert.Equal(Shape.PolyLine, mapper.StringToEnum<Shape>("polylinie"));
            // Matching ignores case and spaces: "polylinie" matches a translation, and "Poly Line"
            // matches the member name.
            Assert.Equal(Shape.PolyLine, mapper.StringToEnum<Shape>("Poly Line"));
            // The text "1" is read as the value 1, which is Arc; unknown text returns the given
            // default.
            Assert.Equal(Shape.Arc, mapper.GetEnum4String("1", Shape.Line));
            Assert.Equal(Shape.Line, mapper.GetEnum4String("Spline", Shape.Line));
            Assert.Null(mapper.StringToEnum<Shape?>("Spline"));
            // Unknown text gives null for a nullable target but throws for a plain enum.
            Assert.Throws<ModelExchangerException>(() => mapper.StringToEnum<Shape>("Spline"));

            FlexibleEnum<Shape> unknown = "Spline";
            FlexibleEnum<Shape> known = "Arc";
            // Text that names no member sets Value to Other and keeps the text for ToString.
            Assert.Equal(Shape.Other, unknown.Value);
            Assert.Equal("Spline", unknown.ToString());
            Assert.Equal(Shape.Arc, known.Value);
        }
    }
}
