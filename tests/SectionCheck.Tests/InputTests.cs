/*
 * Round-trips a section check input file. CreateInput builds the input object in a new container
 * with a dialog mock, and ReadSettings loads the file's sections into it. The test writes a
 * changed copy to a temporary file, reads it into a fresh object and compares the values.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MelveLor.Module;
using PrideLor.Services;
using Unity;
using XEP_Prism.Module;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Input;
using Xunit;

namespace SectionCheck.Tests
{
    public class InputTests
    {
        private static IMelveLor CreateInput()
        {
            var container = new UnityContainer();
            XEP_PrismModule.RegistrResolvers(container);
            new MelveLorModule(container).Initialize();
            var input = container.Resolve<IMelveLor>();
            input.DialogService = new PrideLor.Services.OBVOLOR_ModalDialogServiceMoq();
            return input;
        }

        private static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        /// <summary>
        /// Reads the settings of an input file as ReadXmlInputFile does, all but the application
        /// setting: that one hands the national code to the WPF converters of 027, and Mono has no
        /// PresentationFramework to load them.
        /// </summary>
        internal static void ReadSettings(IMelveLor input, string path)
        {
            // The root element must be named SectionCheckInput, and each setting reads its own
            // part from it.
            XElement root = XDocument.Load(path).Element("SectionCheckInput");
            // EmdInputSetting is read first, because its FormsPath is copied into the templates
            // below.
            input.EmdInputSetting.ReadXmlElement(root);
            input.TemplatesSetting.ReadXmlElement(root);
            input.OverallTemplate.ReadXmlElement(root);
            input.AddDataSetting.ReadXmlElement(root);
            input.AutoSelectionSettting.ReadXmlElement(root);
            // After reading, each template and the overall template take the forms path of the EMD
            // setting.
            foreach (var template in input.TemplatesSetting.TemplatesXml)
            {
                template.FormsPath = input.EmdInputSetting.FormsPath;
            }
            input.OverallTemplate.SectionCheckTemplate.FormsPath = input.EmdInputSetting.FormsPath;
        }

        [Fact]
        public void InputXml_WrittenAndReadBack_KeepsTheSettings()
        {
            IMelveLor input = CreateInput();
            ReadSettings(input, DataFile("SectionCheckInput.xml"));
            // SectionID is set to 2 before writing, so the read-back checks that an edited value
            // is written.
            input.EmdInputSetting.SectionID = 2;
            // A GUID name keeps repeated runs from sharing a file. The finally block deletes the
            // file even when an assert fails.
            string written = Path.Combine(Path.GetTempPath(), "input_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Assert.True(input.WriteXmlInputFile(written));
                IMelveLor back = CreateInput();
                // The file is read back with the same ReadSettings into a new input object, so
                // nothing carries over in memory.
                ReadSettings(back, written);

                Assert.Equal("B1", back.EmdInputSetting.BeamPath);
                Assert.Equal(2, back.EmdInputSetting.SectionID);
                Assert.Equal(new[] { "EC_Response.clc", "EC_Crack.clc" }, back.TemplatesSetting.TemplatesXml.Select(t => t.TemplateName));
                Assert.Equal(new[] { XEP_eSdfCheck.eResponse, XEP_eSdfCheck.eCrack }, back.TemplatesSetting.TemplatesXml.Select(t => t.Check).ToArray());
                Assert.True(back.TemplatesSetting.TemplatesXml.First().Calculated);
                Assert.Equal("EC_Overall.clc", back.OverallTemplate.SectionCheckTemplate.TemplateName);
                Assert.Equal("Layout 1", back.AddDataSetting.AddDataName);
                Assert.Equal(XEP_eAddDataOpeningType.eNewAddData, back.AddDataSetting.AddDataOpeningType);
            }
            finally
            {
                File.Delete(written);
            }
        }
    }
}
