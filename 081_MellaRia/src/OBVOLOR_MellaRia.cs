/*
 * Runs the concrete checks of one member folder and saves their results as XML. Run opens the
 * folder through XEP_EmdDir, which then holds the member's data as shared state. For each section
 * it accepts, each load combination is filled into fresh current data by the mappings in a fixed
 * order and then checked by Calculate. Every requested check adds one row per section and
 * combination. A failure in mapping or checking turns that combination's rows into error results
 * instead of ending the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using JalteRex.EmdData.Interface;
using MellaRia.CheckResults;
using MellaRia.Infrastructure;
using MellaRia.Mapping;
using PrideZa.RcsController;
using SyneLin.OpenModel.Concrete.CheckResult;
using SyneLin.OpenModel.Message;

namespace MellaRia
{
    /// <summary>
    /// Runs the RCS concrete checks of a member: the EMD member folder is read, each section and load combination is
    /// mapped into an open model, checked through the RCS controller, and the check results are turned into the
    /// result rows of the checks the member's check settings ask for. The rows are written to Results.xml in the
    /// folder.
    /// </summary>
    public class OBVOLOR_MellaRia
    {
        /// <summary>
        /// Run writes this file into the member folder; File.Create replaces a file already there.
        /// </summary>
        public const string ResultsFileName = "Results.xml";

        /// <summary>
        /// The folder is read at the start of Run, and the results file is written into it at the
        /// end.
        /// </summary>
        private readonly string m_folder;
        /// <summary>
        /// Written to the root of the results XML; Run uses it for nothing else.
        /// </summary>
        private readonly Guid m_applicationId;
        private readonly bool m_useInternalProcess;

        public OBVOLOR_MellaRia(string pi_TemporaryOutputFolderPath, Guid pi_ApplicationId, bool pi_UseInternalProcess)
        {
            m_folder = pi_TemporaryOutputFolderPath;
            m_applicationId = pi_ApplicationId;
            // The RCS controller runs in this process; there is no other RCS host to run it in.
            m_useInternalProcess = pi_UseInternalProcess;
        }

        /// <summary>
        /// If Create returns null, the run ends before anything is written. Rows come in section
        /// order, then combination order, then the order of RequestedChecks.
        /// </summary>
        public void Run()
        {
            if (XEP_EmdDir.Instance.Create(m_folder) == null)
                throw new DirectoryNotFoundException(m_folder);

            XEP_EWNProvider.Instance.InitEWNData();
            var provider = new XEP_CheckResultsProvider();
            // Checks the provider gives no result object for are dropped and get no rows.
            var checks = RequestedChecks().Select(id => provider.GetCheckResult(id)).Where(c => c != null).ToList();
            var rows = new XEP_MemberCheckResults { ApplicationId = m_applicationId, InternalProcess = m_useInternalProcess };

            foreach (IXEP_EmdSectionData section in XEP_EmdDir.GetPlaceFile().GetSectionsData().ToList())
            {
                // A negative id skips the section, so it gets no rows. Otherwise the mappings
                // receive the returned id as m_sectionID, while the rows keep section.ID, which is
                // cast to int only for these calls.
                int sectionId = XEP_EmdDir.SetCurrentSectionAndGetRealForBeam((int)section.ID);
                if (sectionId < 0)
                    continue;

                XEP_EmdDir.PrepareDataForSection((int)section.ID);
                foreach (IXEP_EmdLoadCombiData combi in XEP_EmdDir.GetData().LoadFile.GetLoad())
                {
                    var mapCrtData = new XEP_MappingCurrentData
                    {
                        m_sectionID = sectionId,
                        m_origSectionID = section.ID,
                        m_loadCombiData = combi,
                    };
                    // Each combination starts from data reset here. The mappings then fill it in,
                    // each one reading what the earlier ones wrote.
                    mapCrtData.ResetData();

                    List<ConcreteCheckResults> ideaResults = null;
                    var ewns = new List<Guid>();
                    // Any exception from a mapping or from Calculate is caught here. Like a null
                    // from Calculate, it makes every check write its error result for this section
                    // and combination.
                    try
                    {
                        foreach (XEP_BaseIomMapping mapping in Mappings())
                            mapping.Run(mapCrtData);
                        ideaResults = Calculate(mapCrtData);
                    }
                    catch (Exception)
                    {
                        ideaResults = null;
                    }

                    foreach (XEP_BaseCheckResult check in checks)
                    {
                        // Every requested check therefore has a row for every accepted section and
                        // combination, whether it holds the check's values or its error result.
                        SectionResult result = ideaResults == null
                            ? check.ErrorResultForSectionCombi(ewns)
                            : check.CalculateResultForSectionCombi(section, combi, ideaResults);
                        rows.Rows.Add(new XEP_SectionCheckResultRow
                        {
                            CheckId = check.CheckID,
                            SectionId = section.ID,
                            CombiId = combi.ID,
                            Values = result.doubleValues,
                            Texts = result.stringValues,
                        });
                    }
                }
            }

            // The file is written only after all sections are done, so an exception outside the
            // per-combination try leaves no results file.
            using (var stream = File.Create(Path.Combine(m_folder, ResultsFileName)))
            {
                new XmlSerializer(typeof(XEP_MemberCheckResults)).Serialize(stream, rows);
            }
        }

        /// <summary>The mappings in the order their data depends on each other.</summary>
        private static IEnumerable<XEP_BaseIomMapping> Mappings()
        {
            // Mappings is called once per combination, so no mapping instance is reused from one
            // combination to the next.
            yield return new XEP_ConcreteMaterialMapping();
            yield return new XEP_ReinforcementMaterialMapping();
            yield return new XEP_PrestressMaterialMapping();
            yield return new XEP_CheckMember1DMapping();
            yield return new XEP_StagedCheckSectionMapping();
            yield return new XEP_CrossSectionMapping();
            yield return new XEP_ReinforcementMapping();
            yield return new XEP_TendonMapping();
            yield return new XEP_ConcreteMemberDataFromSetupMapping();
            yield return new XEP_SetupMapping();
            yield return new XEP_StagesLoadingMapping();
            yield return new XEP_TendonStressMapping();
            yield return new XEP_ExtremeInputLoad();
        }

        /// <summary>The checks whose setting is on, and the overall check.</summary>
        private static IEnumerable<Guid> RequestedChecks()
        {
            // Each setting is an int code, and a check is asked for when its code is not the
            // enum's single off value 0.
            IXEP_EmdCheckSettingsData settings = XEP_EmdDir.GetData().CheckSettingsFile.GetCheckSettingsData();
            if (settings.CapacityNM != (int)XEP_ECheckSettingCapacityNM.CapacityNMNOTHING)
                yield return XEP_CheckResultsId.CapacityCheck_NM_ULS;
            if (settings.ShearAndTorsionVT != (int)XEP_ECheckSettingShearTorsionVT.ShearTorsionNONE)
                yield return XEP_CheckResultsId.ShearAndTorsion_VT_ULS;
            if (settings.InteractionNMVT != (int)XEP_ECheckSettingInteractionNMVT.InteractionNMVTNOTHING)
                yield return XEP_CheckResultsId.Interaction_NMVT_ULS;
            if (settings.CrackWidth != (int)XEP_ECheckSettingCrackWidth.CrackWidthNOTHING)
                yield return XEP_CheckResultsId.CrackWidth_SLS;
            if (settings.StressLimitationConReinf != (int)XEP_ECheckSettingStressLimitationConReinf.StressLimitationConReinfNOTHING)
                yield return XEP_CheckResultsId.StressLimitation_SLS;
            if (settings.StressLimitationPrestress != (int)XEP_ECheckSettingStressLimitationPrestress.StressLimitationPrestressNOTHING)
                yield return XEP_CheckResultsId.StressLimitation_Tendons;
            if (settings.DetailingProvision != (int)XEP_ECheckSettingDetailingProvision.DetailingProvisionNOTHING)
                yield return XEP_CheckResultsId.DetailingProvisions;
            // Always yielded last, so its row follows the rows of the other checks for the same
            // section and combination.
            yield return XEP_CheckResultsId.OveralCheck;
        }

        /// <summary>
        /// Checks the mapped open model and returns the results of the extreme of the current combination, or null
        /// when the model could not be opened.
        /// </summary>
        private static List<ConcreteCheckResults> Calculate(XEP_MappingCurrentData mapCrtData)
        {
            // A new controller is made for each combination and disposed of as soon as its results
            // are taken.
            using (var controller = new IdeaRcsController())
            {
                OpenMessages messages;
                if (!controller.OpenIdeaProjectFromIdeaOpenModel(mapCrtData.m_iom, XEP_EmdDir.GetData().MemberInfoFile.GetMemberName(), out messages))
                    return null;

                controller.Calculate(null);
                // Each checked section gives its extreme at m_extremeInx. Sections with fewer
                // extremes get null from ElementAtOrDefault and are left out, so the list can be
                // shorter than the number of sections, or empty.
                return controller.GetResultOnSection((List<int>)null)
                    .Select(section => section.ExtremeResults.ElementAtOrDefault(mapCrtData.m_extremeInx))
                    .Where(extreme => extreme != null)
                    .ToList();
            }
        }
    }

    /// <summary>The result rows of a run.</summary>
    public class XEP_MemberCheckResults
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Rows starts as an empty list so Run
        /// can add to it straight away.
        /// </summary>
        public XEP_MemberCheckResults()
        {
            Rows = new List<XEP_SectionCheckResultRow>();
        }

        /// <summary>
        /// ApplicationId and InternalProcess are written as attributes of the root element, and
        /// Rows as its child elements.
        /// </summary>
        [XmlAttribute]
        public Guid ApplicationId { get; set; }

        [XmlAttribute]
        public bool InternalProcess { get; set; }

        public List<XEP_SectionCheckResultRow> Rows { get; set; }
    }

    /// <summary>The values and texts of one check for one section and combination.</summary>
    public class XEP_SectionCheckResultRow
    {
        /// <summary>
        /// The check, section and combination ids are attributes of each row. Values and Texts are
        /// child lists taken directly from the SectionResult of the check.
        /// </summary>
        [XmlAttribute]
        public Guid CheckId { get; set; }

        [XmlAttribute]
        public long SectionId { get; set; }

        [XmlAttribute]
        public long CombiId { get; set; }

        public List<double> Values { get; set; }

        public List<string> Texts { get; set; }
    }
}
