/*
 * Builds the XML text sent to the calculation service for one ResultKey: an XEPDOCURL root holding
 * one Request, which holds one ResultTable Task. The task names the palette item's data source,
 * selects all entities, and lists request properties built from the key. It ends with the result
 * GUID, the presenter GUID and the calculation type. The output is indented with attributes on
 * separate lines, and the encoding attribute is stripped from the XML declaration before the
 * string is returned.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

using TORTETRA.OpenAPI.Results;
using TORTETRA.OpenAPI.ResultsCalculation.Property;

using Results64Enums;

namespace TORTETRA.OpenAPI.ResultsCalculation
{
    /// <summary>
    /// Class for creating an XML request for calculation.
    /// </summary>
    internal class XmlRequest
    {
        #region Private fields

        private ResultKey ResKey;
        private Structure Model;
        private ResultPaletteItem ResultItem;

        #endregion

        #region Constructors

        public XmlRequest(ResultPaletteItem result, ResultKey key, Structure model)
        {
            // All three arguments are required; any null throws ArgumentException.
            if (result == null || key == null || model == null)
            {
                throw new ArgumentException("Parameter cannot be null!");
            }

            ResultItem = result;
            ResKey = key;
            Model = model;
        }

        #endregion

        #region Methods       

        /// <summary>
        /// Create XML request and return the string containing it.
        /// </summary>
        public string CreateXmlRequest()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // ASCII is reported so the declaration carries a known encoding text, which the
            // Replace near the end then strips.
            var extendedStringWriter = new ExtentedStringWriter(stringBuilder, System.Text.Encoding.ASCII);
            var xmlWriterSettings = new XmlWriterSettings()
            {
                NewLineOnAttributes = true,
                Indent = true
            };
            XmlWriter xml_writer = XmlWriter.Create(extendedStringWriter, xmlWriterSettings);

            // The three elements opened here (XEPDOCURL, Request, Task) are closed by the three
            // WriteEndElement calls at the end.
            xml_writer.WriteStartElement("XEPDOCURL");
            xml_writer.WriteStartElement("Request");
            xml_writer.WriteAttributeString("OutputFormat", "DocumentItem");

            xml_writer.WriteStartElement("Task");
            xml_writer.WriteAttributeString("Type", "ResultTable");

            xml_writer.WriteElementString("DataSource", XmlHelper.ToXMLFormat(ResultItem.DataSource));
            xml_writer.WriteElementString("DataSourceNameExtension", "ResultMain");
            xml_writer.WriteStartElement("Selection");
            xml_writer.WriteAttributeString("Value", "All");
            xml_writer.WriteEndElement();

            WriteXmlProperties(xml_writer);

            // ResultGUID repeats the DataSource Guid and does not carry a separate value.
            xml_writer.WriteElementString("ResultGUID", XmlHelper.ToXMLFormat(ResultItem.DataSource));
            xml_writer.WriteElementString("ResultPresentCreator", XmlHelper.ToXMLFormat(ResultItem.ResultPresentCreator));
            xml_writer.WriteElementString("CalculationType", ResultItem.CalculationType.ToString());

            xml_writer.WriteEndElement();
            xml_writer.WriteEndElement();
            xml_writer.WriteEndElement();
            // Flush moves the buffered output into stringBuilder before it is read.
            xml_writer.Flush();

            string xml_request = stringBuilder.ToString();
            // Removes only the exact text encoding="us-ascii". For example, <?xml version="1.0"
            // encoding="us-ascii"?> becomes <?xml version="1.0" ?>.
            xml_request = xml_request.Replace("encoding=\"us-ascii\"", "");
            return xml_request;
        }

        /// <summary>
        /// Set all XML Request Properties with right values and write them into XML file.
        /// </summary>
        private void WriteXmlProperties(XmlWriter xml_writer)
        {
            // The order of this list is the order in the output, and both loops below walk it.
            var xmlProperties = new System.Collections.Generic.List<XmlRequestProperty>();
            xmlProperties.Add(new TypeOfLoad(ResKey));
            xmlProperties.Add(new SelectedCaseCombiClass(ResKey, Model));
            xmlProperties.Add(new TypeOfValuesForDeformation1D(ResKey.ResultType));
            xmlProperties.Add(new CoordinateSystem1D(ResKey.CoordSystem));
            xmlProperties.Add(new CoordinateSystem(ResKey.CoordSystem, ResKey.EntityType));
            xmlProperties.Add(new Location(ResKey.EntityType, ResKey.Location));
            xmlProperties.Add(new TypeOfValuesForSlabStressStrain(ResKey.ResultType));

            xml_writer.WriteStartElement("PropertyDescriptorClassName");
            xml_writer.WriteStartElement("PropertyDescriptor");

            // Every property's descriptor goes inside PropertyDescriptor first. The second loop
            // then writes each property's data after that element, inside
            // PropertyDescriptorClassName.
            foreach (var property in xmlProperties)
            {
                property.PropertyDescriptor(xml_writer);
            }

            xml_writer.WriteEndElement(); //PropertyDescriptor

            foreach (var property in xmlProperties)
            {
                property.WriteData(xml_writer);
            }

            xml_writer.WriteEndElement(); //PropertyDescriptorClassName
        }

        #endregion
    }
}
