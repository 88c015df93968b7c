/*
 * Tests the shared helpers: the typed exception guards, the XML list reader and writer,
 * string-to-double parsing and the deep copy. Bar is a minimal item that reads and writes one
 * attribute, so a list can make a round trip through XML. Layer holds a list, so a later change to
 * the source can show whether the copy shares it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.ParseHelp;
using PrideLor.Utility;
using PrideLor.Xml;
using Xunit;

namespace SectionCheck.Tests
{
    public class PrideLorTests
    {
        /// <summary>
        /// The diameter is written with the invariant culture, so GetDouble can read it back
        /// exactly.
        /// </summary>
        private class Bar : IXEP_XmlElemReader, IXEP_XmlElemCreator
        {
            public double Diameter { get; set; }

            public void ReadXmlElement(XElement elementXml)
            {
                Diameter = elementXml.Attribute("d").Value.GetDouble();
            }

            public XElement CreateXmlElement()
            {
                return new XElement("bar", new XAttribute("d", Diameter.ToString(CultureInfo.InvariantCulture)));
            }
        }

        [Serializable]
        private class Layer
        {
            public string Name;
            public List<double> Positions = new List<double>();
        }

        [Fact]
        public void Guards_ThrowTheRequestedException()
        {
            // With no null among the arguments, CheckNull returns without throwing.
            XEP_Exceptions.CheckNull<ArgumentException>("a", 1);
            // A true condition throws the requested exception type, with the given text as its
            // message.
            var ex = Assert.Throws<InvalidOperationException>(() => XEP_Exceptions.CheckBool<InvalidOperationException>("busy", true));
            Assert.Equal("busy", ex.Message);
            // A null argument raises the requested type, and its message contains the
            // ONE_PARAM_IS_NULL text.
            var nullEx = Assert.Throws<ArgumentNullException>(() => XEP_Exceptions.CheckNull<ArgumentNullException>(new object(), (object)null));
            Assert.Contains(PrideLor.ResTrans.Language.ONE_PARAM_IS_NULL, nullEx.Message);
        }

        [Fact]
        public void XmlItems_WrittenListReadsBackAndMissingElementIsReported()
        {
            // Reader and writer take the same container and item names, so the reader finds the
            // "bars" element that the writer creates.
            var writer = new OBVOLOR_XmlItemsReaderWriter<Bar>(() => new Bar(), "bars", "bar", "missing ");
            writer.Items.Add(new Bar { Diameter = 0.012 });
            writer.Items.Add(new Bar { Diameter = 0.02 });
            // The list element is put under a parent because the reader is handed the parent and
            // looks for "bars" inside it.
            var root = new XElement("root", writer.CreateXmlElement());

            var reader = new OBVOLOR_XmlItemsReader<Bar>(() => new Bar(), "bars", "bar", "missing ");
            reader.ReadXmlElement(root);

            Assert.Equal(new[] { 0.012, 0.02 }, reader.Items.Select(b => b.Diameter));
            // A parent with no "bars" element is reported as an ArgumentException.
            Assert.Throws<ArgumentException>(() => reader.ReadXmlElement(new XElement("root")));
        }

        [Fact]
        public void Parser_ReadsInvariantDoublesAndFlagsFailure()
        {
            // Comma and point are both read as the decimal separator. Text that cannot be parsed
            // gives double.MaxValue and no exception.
            Assert.Equal(1.5, "1,5".GetDouble());
            Assert.Equal(1.5, "1.5".GetDouble());
            Assert.Equal(double.MaxValue, "x".GetDouble());
        }

        [Fact]
        public void DeepCopy_CopiesTheWholeGraph()
        {
            var layer = new Layer { Name = "top" };
            layer.Positions.Add(0.05);
            var copy = OBVOLOR_DeepCopy.Make(layer);
            // Added after copying, so the copy still holding only 0.05 shows that the list is not
            // shared.
            layer.Positions.Add(0.1);

            Assert.NotSame(layer, copy);
            Assert.Equal("top", copy.Name);
            Assert.Equal(new[] { 0.05 }, copy.Positions);
        }
    }
}
