/*
 * Sets up a Prism module that maps interfaces to concrete classes in a Unity container, a
 * generated accessor for localized message strings, and a set of settings classes that read
 * themselves from XML and write themselves back. Each settings reader takes a parent element,
 * finds its own named child, fills properties from that child's attributes with fallback values,
 * and turns any failure into an ArgumentException tagged with the element name. The matching
 * CreateXmlElement builds an element of the same shape, so it can be read back.
 * XEP_AplicationFootPrint holds two injected parts and passes its XML element on to them.
 * XEP_AplicationSetting also copies the national code into static converter fields, so reading it
 * changes state shared beyond the instance.
 */
using System;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Injection;
using XEP_Prism.Implementation;
using MelveLor.Concrete;
using MelveLor.Concrete.Gesture;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.Input.Gesture;
namespace MelveLor.Module {
    /// <summary>
    /// The Prism module attribute names this module "MelveLorModule", which is the name a module
    /// catalog uses to refer to it.
    /// </summary>
    [Module(ModuleName="MelveLorModule")]
    public class MelveLorModule : XEP_Module {
        /// <summary>
        /// The container is handed to the XEP_Module base together with null, and all registrations
        /// below go through that base.
        /// </summary>
        public MelveLorModule(IUnityContainer container) : base(container, null) {
        }
        /// <summary>
        /// Each interface is mapped to its concrete class, so every resolve gives a fresh instance,
        /// except IMelveLor, which is registered as a singleton and shared.
        /// IXEP_SectionCheckTemplate is registered twice with the same mapping, and the later
        /// registration wins.
        /// </summary>
        public override void InitializeOnlyTypes() {
            base.RegisterType<IXEP_SectionCheckTemplate, OBVOLOR_SectionCheckTemplate>(new InjectionMember[0]);
            base.RegisterType<IXEP_OverallTemplate, OBVOLOR_OverallTemplate>(new InjectionMember[0]);
            // IXEP_FootPrintInfo and IXEP_FootPrintSetting are mapped here too, so when
            // IXEP_AplicationFootPrint is resolved, Unity can build XEP_AplicationFootPrint
            // through its two-argument constructor.
            base.RegisterType<IXEP_AplicationFootPrint, XEP_AplicationFootPrint>(new InjectionMember[0]);
            base.RegisterType<IXEP_FootPrintInfo, OBVOLOR_FootPrintInfo>(new InjectionMember[0]);
            base.RegisterType<IXEP_SectionCheckTemplate, OBVOLOR_SectionCheckTemplate>(new InjectionMember[0]);
            base.RegisterType<IXEP_FootPrintSetting, OBVOLOR_FootPrintSetting>(new InjectionMember[0]);
            base.RegisterType<IXEP_AddDataSetting, XEP_AddDataSetting>(new InjectionMember[0]);
            base.RegisterType<IXEP_AplicationSetting, XEP_AplicationSetting>(new InjectionMember[0]);
            base.RegisterType<IXEP_AddDataOutPut, XEP_AddDataOutPut>(new InjectionMember[0]);
            base.RegisterType<IXEP_EmdInputSetting, XEP_EmdInputSetting>(new InjectionMember[0]);
            base.RegisterType<IXEP_TemplatesSetting, XEP_TemplatesSetting>(new InjectionMember[0]);
            base.RegisterType<IXEP_ExportToDocumentSetting, OBVOLOR_ExportToDocumentSetting>(new InjectionMember[0]);
            base.RegisterType<IXEP_CalculateAllGesture, XEP_CalculateAllGesture>(new InjectionMember[0]);
            base.RegisterType<IXEP_GetCheckValueGesture, XEP_GetCheckValueGesture>(new InjectionMember[0]);
            base.RegisterType<IXEP_WaitGesture, XEP_WaitGesture>(new InjectionMember[0]);
            base.RegisterType<IXEP_Gestures, XEP_Gestures>(new InjectionMember[0]);
            base.RegisterType<IXEP_GestureResult, XEP_GestureResult>(new InjectionMember[0]);
            base.RegisterType<IXEP_GestureResults, XEP_GestureResults>(new InjectionMember[0]);
            base.RegisterType<IXEP_UnitTestSetting, XEP_UnitTestSetting>(new InjectionMember[0]);
            base.RegisterType<IXEP_AutoSelectionSettting, OBVOLOR_AutoSelectionSettting>(new InjectionMember[0]);
            base.RegisterType<IXEP_AutoSelectionItem, XEP_AutoSelectionItem>(new InjectionMember[0]);
            base.RegisterSingleton<IMelveLor, MelveLorImpl>(new InjectionMember[0]);
        }
        /// <summary>
        /// Initialize does only the type registrations; this module adds no other startup work.
        /// </summary>
        public override void Initialize() {
            this.InitializeOnlyTypes();
        }
    }
}
namespace MelveLor.ResTrans {
    using System;
    /// <summary>
    /// A generated, strongly typed resource accessor: each string property looks up a key of the
    /// same name in the "MelveLor.ResTrans.Language" resources of this assembly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Language {
        /// <summary>
        /// The manager is created on the first read of ResourceManager and then reused for every
        /// lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// All string properties use this culture for lookups; while it is null,
        /// ResourceManager.GetString uses the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Language() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // For example, the first read of NO_GESTURES creates the manager, and every later
                // property read reuses the same instance.
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelveLor.ResTrans.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Setting Culture affects only later property reads; strings returned earlier keep
            // their language.
            set {
                resourceCulture = value;
            }
        }
        public static string NO_GESTURES {
            get {
                // GetString returns null when the key is found neither for the requested culture
                // nor in the neutral resources.
                return ResourceManager.GetString("NO_GESTURES", resourceCulture);
            }
        }
        public static string VERSION {
            get {
                return ResourceManager.GetString("VERSION", resourceCulture);
            }
        }
        public static string XML_DOES_NOT_CONTAIN_ELEM_FOR_READ {
            get {
                // The readers below use this text as a prefix and append an element name, for
                // example this text followed by "AddDataSetting".
                return ResourceManager.GetString("XML_DOES_NOT_CONTAIN_ELEM_FOR_READ", resourceCulture);
            }
        }
        public static string XML_INPUT_FILE_VERSION_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("XML_INPUT_FILE_VERSION_NOT_SUPPORT", resourceCulture);
            }
        }
        public static string XML_INVALID_ELEM_NAME {
            get {
                return ResourceManager.GetString("XML_INVALID_ELEM_NAME", resourceCulture);
            }
        }
        public static string XML_INVALID_NO_TEMPLATES_NOR_AUTOSELECTION {
            get {
                return ResourceManager.GetString("XML_INVALID_NO_TEMPLATES_NOR_AUTOSELECTION", resourceCulture);
            }
        }
    }
}
namespace MelveLor.Concrete {
    using System;
    using System.Xml.Linq;
    using PrideLor.Exceptions;
    using PrideLor.Extensions;
    using PrideLor.Xml;
    using MelveLor.ResTrans;
    using XEP_SectionCheckInterfaces.Infrastructure;
    using XEP_SectionCheckInterfaces.Input;
    /// <summary>
    /// An output-only record: callers can set both properties, but their getters are private, so
    /// the values leave the object only through CreateXmlElement, and there is no reader.
    /// </summary>
    public class XEP_AddDataOutPut : IXEP_AddDataOutPut, IXEP_XmlElemCreator {
        public const string c_xmlElemName = "AddDataOutPut";
        public const string c_xmlAttIsValid = "IsValid";
        public const string c_xmlAttReinfLayoutSerializationFilePath = "ReinfLayoutSerializationFilePath";
        /// <summary>
        /// If nothing is set, these defaults produce an AddDataOutPut element with IsValid "false"
        /// and an empty ReinfLayoutSerializationFilePath.
        /// </summary>
        public XEP_AddDataOutPut() {
            this.ReinfLayoutSerializationFilePath = string.Empty;
            this.IsValid = false;
        }
        public bool IsValid {
            private get;
            set;
        }
        public string ReinfLayoutSerializationFilePath {
            private get;
            set;
        }
        public XElement CreateXmlElement() {
            // XAttribute turns the bool into the lowercase text "true" or "false".
            XElement elemRes = new XElement(XEP_AddDataOutPut.c_xmlElemName, new XAttribute[] {
                        new XAttribute(XEP_AddDataOutPut.c_xmlAttIsValid, this.IsValid),
                        new XAttribute(XEP_AddDataOutPut.c_xmlAttReinfLayoutSerializationFilePath, this.ReinfLayoutSerializationFilePath)});
            return elemRes;
        }
    }
    /// <summary>
    /// Outside code can change the calculation type and the name after a read, but the opening type
    /// and the file path can only come from XML or the constructor.
    /// </summary>
    public class XEP_AddDataSetting : IXEP_AddDataSetting, IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator {
        public const string c_xmlElemName = "AddDataSetting";
        public const string c_xmlAttAddDataCalculationType = "AddDataCalculationType";
        public const string c_xmlAttReinfLayoutSerializationFilePath = "ReinfLayoutSerializationFilePath";
        public const string c_xmlAttAddDataOpeningType = "AddDataOpeningType";
        public const string c_xmlAttAddDataName = "AddDataName";
        public XEP_AddDataSetting() {
            this.ReinfLayoutSerializationFilePath = string.Empty;
            this.AddDataCalculationType = XEP_eAddDataCalculationType.eNoCalculation;
            this.AddDataOpeningType = XEP_eAddDataOpeningType.eUndefined;
            this.AddDataName = string.Empty;
        }
        public XEP_eAddDataCalculationType AddDataCalculationType {
            get;
            set;
        }
        public string ReinfLayoutSerializationFilePath {
            get;
            private set;
        }
        public XEP_eAddDataOpeningType AddDataOpeningType {
            get;
            private set;
        }
        public string AddDataName {
            get;
            set;
        }
        /// <summary>
        /// The argument is the parent element; only an AddDataSetting child directly beneath it is
        /// looked up.
        /// </summary>
        public void ReadXmlElement(XElement elemXmlInput) {
            XElement elemXmlAddDataSetting = elemXmlInput.Element(XEP_AddDataSetting.c_xmlElemName);
            // The check gets the condition "child missing", and its message is the Language prefix
            // joined to "AddDataSetting".
            XEP_Exceptions.CheckBool<ArgumentException>((Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + XEP_AddDataSetting.c_xmlElemName), (null == elemXmlAddDataSetting));
            try {
                // Each attribute read passes the same fallback the constructor uses, for example
                // string.Empty here and eNoCalculation below.
                this.ReinfLayoutSerializationFilePath = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAddDataSetting, XEP_AddDataSetting.c_xmlAttReinfLayoutSerializationFilePath, string.Empty);
                this.AddDataCalculationType = OBVOLOR_XElementExtensions.AttributeAsEnum(elemXmlAddDataSetting, XEP_AddDataSetting.c_xmlAttAddDataCalculationType, XEP_eAddDataCalculationType.eNoCalculation);
                this.AddDataOpeningType = OBVOLOR_XElementExtensions.AttributeAsEnum(elemXmlAddDataSetting, XEP_AddDataSetting.c_xmlAttAddDataOpeningType, XEP_eAddDataOpeningType.eUndefined);
                this.AddDataName = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAddDataSetting, XEP_AddDataSetting.c_xmlAttAddDataName, string.Empty);
            } catch (Exception ex) {
                // Any exception raised while reading, including one from enum parsing, goes with
                // the element name to CreateXmlError and is thrown again as ArgumentException
                // through XEP_Exceptions.Throw.
                XEP_Exceptions.Throw<ArgumentException>(XEP_ExceptionEntensions.CreateXmlError(ex, XEP_AddDataSetting.c_xmlElemName));
            }
        }
        /// <summary>
        /// All four attributes are written; XAttribute writes the enums as their member names, so
        /// the element has the shape ReadXmlElement expects. The attribute order differs from the
        /// read order, which does not matter because attributes are looked up by name.
        /// </summary>
        public XElement CreateXmlElement() {
            XElement elemRes = new XElement(XEP_AddDataSetting.c_xmlElemName, new XAttribute[] {
                        new XAttribute(XEP_AddDataSetting.c_xmlAttAddDataName, this.AddDataName),
                        new XAttribute(XEP_AddDataSetting.c_xmlAttAddDataCalculationType, this.AddDataCalculationType),
                        new XAttribute(XEP_AddDataSetting.c_xmlAttAddDataOpeningType, this.AddDataOpeningType),
                        new XAttribute(XEP_AddDataSetting.c_xmlAttReinfLayoutSerializationFilePath, this.ReinfLayoutSerializationFilePath)});
            return elemRes;
        }
    }
    /// <summary>
    /// Combines three file and directory attributes of an ApplicationFootPrint element with the
    /// info and setting parts passed to the constructor; reading and writing go through both parts.
    /// </summary>
    public class XEP_AplicationFootPrint : IXEP_AplicationFootPrint, IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator {
        public const string c_xmlElemApplicationFootPrint = "ApplicationFootPrint";
        public const string c_xmlElemFootPrintsDir = "FootPrintsDir";
        public const string c_xmlElemInputFileName = "InputFileName";
        public const string c_baseInputFileName = "SectionCheckInput.xml";
        /// <summary>
        /// The constants named c_xmlElem in this class are used as attribute names, not element
        /// names.
        /// </summary>
        public const string c_xmlElemApplicationFootPrintsFileName = "ApplicationFootPrintsFileName";
        public const string c_baseApplicationFootPrintsFileName = "ApplicationFootPrints.xml";
        /// <summary>
        /// The defaults are "SectionCheckInput.xml" as the input file, "ApplicationFootPrints.xml"
        /// as the footprints file, and an empty directory; XML attributes override them on read.
        /// </summary>
        public XEP_AplicationFootPrint(IXEP_FootPrintInfo info, IXEP_FootPrintSetting setting) {
            this.Info = info;
            this.Settting = setting;
            this.InputFileName = XEP_AplicationFootPrint.c_baseInputFileName;
            this.FootPrintsDirectory = string.Empty;
            this.ApplicationFootPrintsFileName = XEP_AplicationFootPrint.c_baseApplicationFootPrintsFileName;
        }
        public IXEP_FootPrintInfo Info {
            get;
            set;
        }
        public IXEP_FootPrintSetting Settting {
            get;
            set;
        }
        public string FootPrintsDirectory {
            get;
            private set;
        }
        public string InputFileName {
            get;
            private set;
        }
        public string ApplicationFootPrintsFileName {
            get;
            private set;
        }
        public void ReadXmlElement(XElement elemXmlInput) {
            XElement elemXmlAppFootPrint = elemXmlInput.Element(XEP_AplicationFootPrint.c_xmlElemApplicationFootPrint);
            // A missing ApplicationFootPrint element is not an error here, unlike in the other
            // readers. Both parts are set to null, and the three string properties keep their
            // previous values.
            if ((null == elemXmlAppFootPrint)) {
                this.Info = null;
                this.Settting = null;
                return;
            }
            try {
                // A missing attribute falls back to the same constant the constructor uses, for
                // example "SectionCheckInput.xml" for InputFileName.
                this.FootPrintsDirectory = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppFootPrint, XEP_AplicationFootPrint.c_xmlElemFootPrintsDir, string.Empty);
                this.InputFileName = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppFootPrint, XEP_AplicationFootPrint.c_xmlElemInputFileName, XEP_AplicationFootPrint.c_baseInputFileName);
                this.ApplicationFootPrintsFileName = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppFootPrint, XEP_AplicationFootPrint.c_xmlElemApplicationFootPrintsFileName, XEP_AplicationFootPrint.c_baseApplicationFootPrintsFileName);
                // Both parts get the ApplicationFootPrint element, not the outer input, so their
                // own XML must sit inside it.
                this.Info.ReadXmlElement(elemXmlAppFootPrint);
                this.Settting.ReadXmlElement(elemXmlAppFootPrint);
            } catch (Exception ex) {
                // As in the other readers, a failure in the attributes or in either part is thrown
                // again as ArgumentException under the ApplicationFootPrint name.
                XEP_Exceptions.Throw<ArgumentException>(XEP_ExceptionEntensions.CreateXmlError(ex, XEP_AplicationFootPrint.c_xmlElemApplicationFootPrint));
            }
        }
        public XElement CreateXmlElement() {
            XElement elemRes = new XElement(XEP_AplicationFootPrint.c_xmlElemApplicationFootPrint, new XAttribute[] {
                        new XAttribute(XEP_AplicationFootPrint.c_xmlElemInputFileName, this.InputFileName),
                        new XAttribute(XEP_AplicationFootPrint.c_xmlElemApplicationFootPrintsFileName, this.ApplicationFootPrintsFileName),
                        new XAttribute(XEP_AplicationFootPrint.c_xmlElemFootPrintsDir, this.FootPrintsDirectory)});
            // Because of the null checks, an instance whose section was missing on read can still
            // be written, as an element with only its three attributes. Settting is added before
            // Info.
            if ((null != this.Settting)) {
                elemRes.Add(this.Settting.CreateXmlElement());
            }
            if ((null != this.Info)) {
                elemRes.Add(this.Info.CreateXmlElement());
            }
            return elemRes;
        }
    }
    /// <summary>
    /// Process-level settings: language, parent process, directories, run mode, debug and pre-start
    /// flags, and the national code.
    /// </summary>
    public class XEP_AplicationSetting : IXEP_AplicationSetting, IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator {
        public const string c_xmlElemAplicationSetting = "ApplicationSetting";
        public const string c_xmlElemEsaLang = "EsaLang";
        public const string c_xmlElemParentProcessId = "ParentProcessId";
        public const string c_xmlElemUserDir = "UserDir";
        public const string c_xmlElemEsaRootAppDir = "EsaRootAppDir";
        public const string c_xmlElemRunType = "RunType";
        public const string c_xmlElemIsDebugRun = "IsDebugRun";
        public const string c_xmlElemIsApplicationPreStart = "IsApplicationPreStart";
        public const string c_xmlElemNationalCodeId = "NationalCodeId";
        public const string c_baseLang = "ENU";
        /// <summary>
        /// Defaults: language "ENU", a ParentProcessId of -1 so StartedAsChild is false, pre-start
        /// true, and the national code taken from the CodeEcNew constant.
        /// </summary>
        public XEP_AplicationSetting() {
            this.EsaLang = XEP_AplicationSetting.c_baseLang;
            this.ParentProcessId = -1;
            this.UserDirectory = string.Empty;
            this.EsaRootAppDir = string.Empty;
            this.RunType = XEP_eApplicationRunType.eUndefined;
            this.IsDebugRun = false;
            this.IsApplicationPreStart = true;
            this.NationalCodeId = XEP_SectionCheckCommonLibrary.Conventors.NationalCodeConstants.CodeEcNew;
        }
        public bool IsApplicationPreStart {
            get;
            private set;
        }
        public string EsaLang {
            get;
            private set;
        }
        public int ParentProcessId {
            get;
            private set;
        }
        public string UserDirectory {
            get;
            private set;
        }
        public string EsaRootAppDir {
            get;
            private set;
        }
        public XEP_eApplicationRunType RunType {
            get;
            set;
        }
        public bool IsDebugRun {
            get;
            private set;
        }
        /// <summary>
        /// Derived from ParentProcessId and never stored: only a positive id counts. For example,
        /// -1 and 0 give false, and 4711 gives true.
        /// </summary>
        public bool StartedAsChild {
            get {
                return (0 < this.ParentProcessId);
            }
        }
        public Guid NationalCodeId {
            get;
            private set;
        }
        public void ReadXmlElement(XElement elemXmlInput) {
            // RunType is reset before the element check, so if the ApplicationSetting element is
            // missing, RunType is eUndefined while the other properties keep their earlier values.
            this.RunType = XEP_eApplicationRunType.eUndefined;
            XElement elemXmlAppSett = elemXmlInput.Element(XEP_AplicationSetting.c_xmlElemAplicationSetting);
            XEP_Exceptions.CheckNull<ArgumentException>((Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + XEP_AplicationSetting.c_xmlElemAplicationSetting), elemXmlAppSett);
            try {
                this.EsaLang = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemEsaLang, XEP_AplicationSetting.c_baseLang);
                // A missing ParentProcessId gives -1, so StartedAsChild is false.
                this.ParentProcessId = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemParentProcessId, -1);
                this.UserDirectory = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemUserDir, string.Empty);
                this.EsaRootAppDir = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemEsaRootAppDir, string.Empty);
                this.RunType = OBVOLOR_XElementExtensions.AttributeAsEnum(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemRunType, XEP_eApplicationRunType.eUndefined);
                this.IsDebugRun = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemIsDebugRun, false);
                this.IsApplicationPreStart = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemIsApplicationPreStart, false);
                // A missing attribute gives the text of Guid.Empty, which parses back to
                // Guid.Empty. Malformed text makes the Guid constructor throw FormatException,
                // which the catch below handles.
                this.NationalCodeId = new Guid(OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAppSett, XEP_AplicationSetting.c_xmlElemNationalCodeId, Guid.Empty.ToString()));
                // Copies the code into static fields of two converters, so each successful read
                // changes the national code that every user of those converters sees. This runs
                // only if all earlier reads in the block succeeded.
                XEP_SectionCheckCommonLibrary.Conventors.XEP_CombiTypeConventor.NationalCodeId = this.NationalCodeId;
                XEP_SectionCheckCommonLibrary.Conventors.XEP_DesignSituationConverter.NationalCodeId = this.NationalCodeId;
            } catch (Exception ex) {
                XEP_Exceptions.Throw<ArgumentException>(XEP_ExceptionEntensions.CreateXmlError(ex, XEP_AplicationSetting.c_xmlElemAplicationSetting));
            }
        }
        /// <summary>
        /// ParentProcessId and RunType are written through ToString and the bools through
        /// XAttribute's own conversion. StartedAsChild is not written, because reading
        /// ParentProcessId restores it.
        /// </summary>
        public XElement CreateXmlElement() {
            // NationalCodeId is written as Guid text, so a write-then-read round trip keeps the
            // value held by this instance.
            XElement elemRes = new XElement(XEP_AplicationSetting.c_xmlElemAplicationSetting, new XAttribute[] {
                        new XAttribute(XEP_AplicationSetting.c_xmlElemEsaLang, this.EsaLang),
                        new XAttribute(XEP_AplicationSetting.c_xmlElemParentProcessId, this.ParentProcessId.ToString()),
                        new XAttribute(XEP_AplicationSetting.c_xmlElemUserDir, this.UserDirectory),
                        new XAttribute(XEP_AplicationSetting.c_xmlElemEsaRootAppDir, this.EsaRootAppDir),
                        new XAttribute(XEP_AplicationSetting.c_xmlElemIsDebugRun, this.IsDebugRun),
                        new XAttribute(XEP_AplicationSetting.c_xmlElemIsApplicationPreStart, this.IsApplicationPreStart),
                        new XAttribute(XEP_AplicationSetting.c_xmlElemRunType, this.RunType.ToString()),
                        new XAttribute(XEP_AplicationSetting.c_xmlElemNationalCodeId, this.NationalCodeId.ToString())});
            return elemRes;
        }
    }
    /// <summary>
    /// Beam and section identifiers plus two directories. The property and attribute names differ:
    /// BeamPath is stored as "BeamDir" and FormsPath as "FormsDir".
    /// </summary>
    public class XEP_EmdInputSetting : IXEP_EmdInputSetting, IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator {
        public const string c_xmlElemEmdInputSetting = "EmdInputSetting";
        public const string c_xmlElemBeamDir = "BeamDir";
        public const string c_xmlElemSectionID = "SectionID";
        public const string c_xmlElemFormsDir = "FormsDir";
        public const string c_xmlElemBeamID = "BeamID";
        /// <summary>
        /// An id of -1 means none was given; this is also the fallback when an id attribute is
        /// missing on read.
        /// </summary>
        public XEP_EmdInputSetting() {
            this.BeamPath = string.Empty;
            this.FormsPath = string.Empty;
            this.SectionID = -1;
            this.BeamID = -1;
        }
        public string BeamPath {
            get;
            set;
        }
        public string FormsPath {
            get;
            private set;
        }
        public int SectionID {
            get;
            set;
        }
        public int BeamID {
            get;
            private set;
        }
        public void ReadXmlElement(XElement elemXmlInput) {
            XElement elemXmlEmdInput = elemXmlInput.Element(XEP_EmdInputSetting.c_xmlElemEmdInputSetting);
            // A missing EmdInputSetting child fails this check, whose message is the Language
            // prefix joined to "EmdInputSetting".
            XEP_Exceptions.CheckNull<ArgumentException>((Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + XEP_EmdInputSetting.c_xmlElemEmdInputSetting), elemXmlEmdInput);
            try {
                this.BeamPath = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlEmdInput, XEP_EmdInputSetting.c_xmlElemBeamDir, string.Empty);
                this.FormsPath = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlEmdInput, XEP_EmdInputSetting.c_xmlElemFormsDir, string.Empty);
                this.SectionID = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlEmdInput, XEP_EmdInputSetting.c_xmlElemSectionID, -1);
                this.BeamID = OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlEmdInput, XEP_EmdInputSetting.c_xmlElemBeamID, -1);
            } catch (Exception ex) {
                XEP_Exceptions.Throw<ArgumentException>(XEP_ExceptionEntensions.CreateXmlError(ex, XEP_EmdInputSetting.c_xmlElemEmdInputSetting));
            }
        }
        /// <summary>
        /// Ids are written through int.ToString, so the default -1 is written as "-1" and reads
        /// back as -1.
        /// </summary>
        public XElement CreateXmlElement() {
            XElement elemRes = new XElement(XEP_EmdInputSetting.c_xmlElemEmdInputSetting, new XAttribute[] {
                        new XAttribute(XEP_EmdInputSetting.c_xmlElemBeamDir, this.BeamPath),
                        new XAttribute(XEP_EmdInputSetting.c_xmlElemFormsDir, this.FormsPath),
                        new XAttribute(XEP_EmdInputSetting.c_xmlElemSectionID, this.SectionID.ToString()),
                        new XAttribute(XEP_EmdInputSetting.c_xmlElemBeamID, this.BeamID.ToString())});
            return elemRes;
        }
    }
}
namespace MelveLor.Concrete {
    using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
    using XEP_SectionCheckInterfaces.Input;
    /// <summary>
    /// Holds the version tags; s_Versions currently has one entry, equal to c_baseVersion.
    /// </summary>
    public static class XEP_AppVersionNames {
        public const string c_baseVersion = "v0.0.001";
        public static string[] s_Versions = new string[] {
                "v0.0.001"};
    }
    /// <summary>
    /// A single named item with a result text and an SDF check kind. Unlike the settings classes,
    /// it reads the element it is given, not a child of it.
    /// </summary>
    public class XEP_AutoSelectionItem : IXEP_AutoSelectionItem, PrideLor.Xml.IXEP_XmlElemReader, PrideLor.Xml.IXEP_XmlElemCreator {
        public const string c_xmlElemName = "AutoSelectionItem";
        public const string c_xmlAttName = "Name";
        public const string c_xmlAttResult = "Result";
        public const string c_xmlAttSdfCheck = "SdfCheck";
        public XEP_AutoSelectionItem() {
            this.SdfCheck = XEP_eSdfCheck.eNone;
            this.Name = string.Empty;
            this.Result = string.Empty;
        }
        public string Name {
            get;
            private set;
        }
        public string Result {
            get;
            private set;
        }
        public XEP_eSdfCheck SdfCheck {
            get;
            private set;
        }
        public void ReadXmlElement(System.Xml.Linq.XElement elemXmlAct) {
            // The check fails when the element is null or is not named "AutoSelectionItem"; the
            // null test comes first, so the short-circuit || never reads Name on null. The message
            // is just the element name.
            PrideLor.Exceptions.XEP_Exceptions.CheckBool<System.ArgumentException>(XEP_AutoSelectionItem.c_xmlElemName, ((null == elemXmlAct)
                            || (elemXmlAct.Name != XEP_AutoSelectionItem.c_xmlElemName)));
            try {
                this.Name = PrideLor.Xml.OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAct, XEP_AutoSelectionItem.c_xmlAttName, string.Empty);
                this.Result = PrideLor.Xml.OBVOLOR_XElementExtensions.GetAttributeValue(elemXmlAct, XEP_AutoSelectionItem.c_xmlAttResult, string.Empty);
                // A missing or unreadable SdfCheck is meant to fall back to eNone, the constructor
                // default.
                this.SdfCheck = PrideLor.Xml.OBVOLOR_XElementExtensions.AttributeAsEnum(elemXmlAct, XEP_AutoSelectionItem.c_xmlAttSdfCheck, XEP_eSdfCheck.eNone);
            } catch (System.Exception ex) {
                PrideLor.Exceptions.XEP_Exceptions.Throw<System.ArgumentException>(PrideLor.Extensions.XEP_ExceptionEntensions.CreateXmlError(ex, XEP_AutoSelectionItem.c_xmlElemName));
            }
        }
        public System.Xml.Linq.XElement CreateXmlElement() {
            PrideLor.Exceptions.XEP_Exceptions.CheckNull<System.InvalidOperationException>(this.Name, this.Result);
            // SdfCheck is written through ToString as its member name, the form AttributeAsEnum
            // reads back in ReadXmlElement.
            System.Xml.Linq.XElement elemRes = new System.Xml.Linq.XElement(XEP_AutoSelectionItem.c_xmlElemName, new System.Xml.Linq.XAttribute[] {
                        new System.Xml.Linq.XAttribute(XEP_AutoSelectionItem.c_xmlAttName, this.Name),
                        new System.Xml.Linq.XAttribute(XEP_AutoSelectionItem.c_xmlAttResult, this.Result),
                        new System.Xml.Linq.XAttribute(XEP_AutoSelectionItem.c_xmlAttSdfCheck, this.SdfCheck.ToString())});
            return elemRes;
        }
    }
}
