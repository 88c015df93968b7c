/*
 * Saves a reinforcement layout to an XML file and loads it back. Save writes one root element with
 * the version and the free-layout flag as attributes, plus one child element from each of the five
 * layout parts. Load resolves fresh instances of those parts, checks the root and the version, and
 * lets each part read its own child by name. The Version property is state shared between the two:
 * Load overwrites it with the value read from the file, and the next Save writes whatever it then
 * holds.
 */
namespace ZalraVanProperties.Model.Concrete.Serialization
{
    #region using

    using ZalraVanProperties.Model.Abstract.FreeBars;
    using ZalraVanProperties.Model.Abstract.FreeStirrups;
    using ZalraVanProperties.Model.Abstract.Layouts;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;
    using ZalraVanProperties.Model.Abstract.Serialization;
    using PrideLor.Exceptions;
    using PrideLor.Extensions;
    using PrideLor.ResTrans;
    using PrideLor.Services;
    using PrideLor.Xml;
    using XEP_Prism.Interfaces;
    using System;
    using System.Xml.Linq;

    #endregion using

    public class XEP_ReinfLayoutSerializer : IXEP_ReinfLayoutSerializer
    {
        public const string c_xmlElemName = "ReinfLayoutSerialization";
        public const string c_xmlAttIsFreeLayoutActive = "IsFreeLayoutActive";
        public const string c_xmlAttVersion = "Version";
        /// <summary>
        /// A new instance writes this version, and Load compares the file's version against it.
        /// </summary>
        public const string c_baseVersion = "v0.0.001";

        private readonly IXEP_DialogService m_dialogService;
        private readonly IXEP_Resolver<IXEP_LongitudinalLayoutData> m_longRes;
        private readonly IXEP_Resolver<IXEP_ShearReinforcementLayoutData> m_shearRes;

        private readonly IXEP_Resolver<IXEP_FreeBarsPropertiesManager> m_freeBarsPropertiesManagerRes;
        private readonly IXEP_Resolver<IXEP_FreeStirrupsPropertiesManager> m_freeStirrupsPropertiesManagerRes;
        private readonly IXEP_Resolver<IXEP_LayoutKey> m_layoutKeyRes;

        public XEP_ReinfLayoutSerializer(
            IXEP_DialogService dialogService,
            IXEP_Resolver<IXEP_LongitudinalLayoutData> longRes,
            IXEP_Resolver<IXEP_ShearReinforcementLayoutData> shearRes,
            IXEP_Resolver<IXEP_FreeBarsPropertiesManager> freeBarsPropertiesManagerRes,
            IXEP_Resolver<IXEP_FreeStirrupsPropertiesManager> freeStirrupsPropertiesManagerRes,
            IXEP_Resolver<IXEP_LayoutKey> layoutKeyRes)
        {
            m_layoutKeyRes = layoutKeyRes;
            m_freeStirrupsPropertiesManagerRes = freeStirrupsPropertiesManagerRes;
            m_freeBarsPropertiesManagerRes = freeBarsPropertiesManagerRes;
            m_shearRes = shearRes;
            m_longRes = longRes;
            m_dialogService = dialogService;
            Version = c_baseVersion;
        }

        public string Version { get; private set; }

        public void Save(
            IXEP_ReinforcementLayout layout,
            string fileName)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(layout, fileName);
            // A missing part is filled with an empty one, so the writes below never meet a null
            // part; a part that is set is kept.
            if (layout.LongData4Layout == null ||
                layout.ShearData4Layout == null)
            {
                layout.LongData4Layout = layout.LongData4Layout ?? m_longRes.Resolve();
                layout.ShearData4Layout = layout.ShearData4Layout ?? m_shearRes.Resolve();
            }
            // The file is declared as UTF-8 and standalone. Save overwrites any existing file at
            // the path and, unlike Load, lets I/O errors propagate.
            XDocument document = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));
            XElement root = new XElement(c_xmlElemName);
            root.Add(new XAttribute(c_xmlAttVersion, Version));
            root.Add(new XAttribute(c_xmlAttIsFreeLayoutActive, layout.IsFreeLayoutActive));
            // Each part names its own child element, and those names must match the ones Load asks
            // for, such as "Layout" and "LayoutKey".
            root.Add(layout.Key.CreateXmlElement());
            root.Add(layout.LongData4Layout.CreateXmlElement());
            root.Add(layout.ShearData4Layout.CreateXmlElement());
            root.Add(layout.FreeBarsManager.CreateXmlElement());
            root.Add(layout.FreeStirrupsManager.CreateXmlElement());

            document.Add(root);
            document.Save(fileName);
        }

        public bool Load(
            IXEP_ReinforcementLayout layout,
            string fileName)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(layout, fileName);
            // The parts are replaced before the file is opened, so even a failed load leaves the
            // layout holding these fresh instances instead of its previous parts.
            layout.LongData4Layout = m_longRes.Resolve();
            layout.ShearData4Layout = m_shearRes.Resolve();
            layout.FreeBarsManager = m_freeBarsPropertiesManagerRes.Resolve();
            layout.FreeStirrupsManager = m_freeStirrupsPropertiesManagerRes.Resolve();
            layout.Key = m_layoutKeyRes.Resolve();
            try
            {
                XDocument document = XDocument.Load(fileName);
                // Element looks only at the document's root, so the file's root element must be
                // named exactly ReinfLayoutSerialization.
                var root = document.Element(c_xmlElemName);

                XEP_Exceptions.CheckNull<ArgumentException>(Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemName, root);

                #region Read Version

                // Version is assigned before the check, so a file with another version still
                // leaves that value in Version, and a later Save writes it.
                Version = root.GetAttributeValue(c_xmlAttVersion, string.Empty);
                XEP_Exceptions.CheckBool<NotSupportedException>(Version, Version != c_baseVersion);

                #endregion Read Version

                #region Read Real Data

                try
                {
                    layout.IsFreeLayoutActive = root.GetAttributeValue(c_xmlAttIsFreeLayoutActive, false);
                    // Children are read by name, so their order in the file does not matter; a
                    // missing child reaches ReadXmlElement as null.
                    layout.LongData4Layout.ReadXmlElement(root.Element("Layout"));
                    layout.ShearData4Layout.ReadXmlElement(root.Element("ShearReinforcementLayout"));
                    layout.FreeBarsManager.ReadXmlElement(root.Element("FreeBarManager"));
                    layout.FreeStirrupsManager.ReadXmlElement(root.Element("FreeStirrupsManager"));
                    layout.Key.ReadXmlElement(root.Element("LayoutKey"));
                }
                catch (Exception exAllRead)
                {
                    // Any failure inside a part's reader is wrapped with the root element name and
                    // thrown again, so it reaches the outer handler below.
                    XEP_Exceptions.Throw<ArgumentException>(exAllRead.CreateXmlError(c_xmlElemName));
                }

                #endregion Read Real Data
                return true;
            }
            catch (Exception ex)
            {
                // Every failure from opening the file onward, including the root and version
                // checks, ends here: it is shown to the user and reported as false instead of
                // being thrown.
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                return false;
            }
        }
    }
}
