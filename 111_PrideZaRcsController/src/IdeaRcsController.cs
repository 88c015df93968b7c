/*
 * Exposes reinforced-concrete section checks to callers that describe their model as an OpenModel.
 * Opening a project, from an XML file, an XmlReader or an OpenModel object, first closes any
 * current project. It then creates an empty single-check project and fills it through
 * RcsModelCreator, whose RcsObjectsFactory converts sections, member data and section data. After
 * the project is set up, it creates a CalculationController. Calculation, result, setup and issue
 * queries all require an open project and return false, null or nothing otherwise. CloseProject
 * and Dispose release the controller and then close the project.
 */
using SyneLin.OpenModel;
using SyneLin.OpenModel.Message;
using PrideZa.RcsController.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace PrideZa.RcsController
{
    [Obfuscation(Feature = "renaming")]
    public sealed class IdeaRcsController : IDisposable
    {
        // Project data as open model
        private OpenModel ideaOpenModel;
        // Last error (e.g. for conversion from idea st.model to idea open model)
        private string lastError;
        // Idea RC single check project
        private CI.Concrete.SingleCheckProject.SingleCheckProject project;
        // Calculation controller
        private CalculationController calculationController;

        // IDisposable Members
        private bool disposed = false;

        /// <summary>
        /// A new controller has no project, so every other call does nothing until a project is
        /// opened.
        /// </summary>
        public IdeaRcsController()
		{
            project = null;
            calculationController = null;
        }


        /// <summary>
        /// Returns true if project is open.
        /// </summary>
        public bool IsOpenned
        {
            // Openness depends only on the project field. The controller and model are set and
            // cleared together with it.
            get { return project != null; }
        }

        /// <summary>
        /// Returns the model given to the last open call. It is null after CloseProject and while a
        /// file open is in progress.
        /// </summary>
        public SyneLin.OpenModel.OpenModel IdeaOpenModel
        {
            get { return ideaOpenModel; }
        }


        /// <summary>
        /// Opens project from idea open model xml file. Current open project is closed.
        /// </summary>
        /// <param name="ideaOpenModelProjectPath">Path to idea open model xml file with id set.</param>
        /// <param name="projectName">Project name.</param>
        /// <param name="ideaOpenMessagesPath">Path to xml including conversion messages.</param>
        public bool OpenIdeaProjectFromIdeaOpenModel(string ideaOpenModelProjectPath, string projectName, string ideaOpenMessagesPath)
        {
            // Close current model
            this.ideaOpenModel = null;

            // The handles are declared outside the try so the finally block can close whichever of
            // them was actually opened.
            Stream stream = null;
            XmlReader reader = null;
            Stream streamMsg = null;

            XmlWriter writerMsg = null;

            bool retVal = true;
            try
            {
                OpenMessages messages = null;

                // FileMode.Open throws if the file does not exist. The catch below turns that into
                // a false result and stores the message in lastError.
                stream = new FileStream(ideaOpenModelProjectPath, FileMode.Open);
                // With XmlResolver set to null, the reader does not fetch external resources
                // referenced from the document.
                reader = new XmlTextReader(stream) { XmlResolver = null };
                // The overload taking an OpenModel only returns true, so a false result here can
                // come only from an exception.
                retVal = OpenIdeaProjectFromXMLOpenModel(reader, projectName, out messages);

                // Messages are written only when a path is given. FileMode.Create overwrites an
                // existing file, and Encoding.Unicode writes UTF-16.
                if (!string.IsNullOrEmpty(ideaOpenMessagesPath))
                {
                    streamMsg = new FileStream(ideaOpenMessagesPath, FileMode.Create);
                    XmlSerializer ser = new XmlSerializer(typeof(OpenMessages));
                    writerMsg = new XmlTextWriter(streamMsg, System.Text.Encoding.Unicode);
                    ser.Serialize(writerMsg, messages);
                }
            }
            catch (Exception ex)
            {
                this.lastError = ex.Message;
                retVal = false;
            }
            finally
            {
                // Each writer or reader is closed before the stream under it.
                if (writerMsg != null) writerMsg.Close();
                if (streamMsg != null) streamMsg.Close();
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Create a project from idea open model xml file with already set id.
        /// </summary>
        /// <param name="openModelXML">Reader of idea open model xml with id set.</param>
        /// <param name="projectName">Project name.</param>
        /// <param name="messages">Generated conversion messages.</param>
        /// <returns>True if the project was successfully generated.</returns>
        public bool OpenIdeaProjectFromXMLOpenModel(XmlReader openModelXML, string projectName, out OpenMessages messages)
        {
            // This overload does not catch anything, so deserialization or conversion exceptions
            // reach the caller. The file-based overload catches them.
            XmlSerializer serializer = new XmlSerializer(typeof(OpenModel));
            OpenModel openModel = serializer.Deserialize(openModelXML) as OpenModel;

            return OpenIdeaProjectFromIdeaOpenModel(openModel, projectName, out messages);
        }

        /// <summary>
        /// The steps run in this order: close the old project, keep the model, clear lastError,
        /// create an empty ECEN project and fill it, then build the controller. The controller
        /// comes last because its constructor reads the project's setup and data.
        /// </summary>
        public bool OpenIdeaProjectFromIdeaOpenModel(OpenModel ideaOpenModel, string projectName, out OpenMessages messages)
        {
            // Close current model
            CloseProject();

            this.ideaOpenModel = ideaOpenModel;
            lastError = string.Empty;

            messages = new OpenMessages();

            this.project = CI.Concrete.SingleCheckProject.SingleCheckProject.CreateEmptyProject(CI.CountryCode.ECEN, false);
            // This wrapper around the project is passed to the creator as the structural model it
            // fills.
            var ssf = new CI.Concrete.SingleCheckProject.CssFake(this.project);

            RcsModelCreator creator = new RcsModelCreator(ssf, this.project);

            // Messages is passed by ref, so the creator adds its conversion messages to the
            // instance handed back through the out parameter.
            creator.Create(ideaOpenModel, ref messages);

            if (ssf != null) this.calculationController = new CalculationController(this.project);

            return true;
        }

        /// <summary>
        /// Does nothing when no project is open. The controller is disposed before the project is
        /// closed, and all three fields are then cleared, so IsOpenned becomes false.
        /// </summary>
        public void CloseProject()
        {
            if (this.project != null)
            {
                this.ideaOpenModel = null;

                if (this.calculationController != null)
                    this.calculationController.Dispose();

                this.project.Close();

                this.calculationController = null;
                this.project = null;
            }
        }

        /// <summary>
        /// Has no effect when no project is open. Both casts use as, so a setup of another type
        /// reaches ConvertSetup as null. The reset flag is passed through unchanged.
        /// </summary>
        public void SetConcreteSetup(SyneLin.OpenModel.Concrete.ConcreteSetup setup, bool reset)
        {
            if (!IsOpenned)
                return;

            var currentSetup = this.project.ConcreteSetup as GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2;
            var openSetup = setup as SyneLin.OpenModel.Concrete.ConcreteSetupEc2;

            ConcreteConverter.ConvertSetup(openSetup, currentSetup, reset);
        }

        public bool Calculate(List<int> sections)
        {
            if (!IsOpenned)
                return false;

            // The list has the same meaning as in CalculationController.Calculate: null means all
            // sections.
            return this.calculationController.Calculate(sections);
        }


        /// <param name="sectionId">Id of the section</param>
        /// <returns>SectionConcreteCheckResult</returns>
        public SyneLin.OpenModel.Concrete.CheckResult.SectionConcreteCheckResult GetResultOnSection(int sectionId)
        {
            if (!IsOpenned)
                return null;

            // Finds the section by a linear search on Id and stops at the first match. An unknown
            // id gives null.
            GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection section = null;
            foreach (GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection sec in this.project.Sections)
            {
                if (sec.Id == sectionId)
                {
                    section = sec;
                    break;
                }
            }

            if (section == null)
                return null;

            return ConcreteConverterBack.GetAllSectionResult(this.project, section);
        }


        /// <param name="sectionIds">if null result for all sections are returned</param>
        /// <returns>List of SectionConcreteCheckResult</returns>
        public List<SyneLin.OpenModel.Concrete.CheckResult.SectionConcreteCheckResult> GetResultOnSection(List<int> sectionIds)
        {
            // A null id list selects every section, and ids with no matching section are ignored.
            // Sections whose conversion gives null are skipped, so the list can be shorter than
            // the ids. Null is returned only when no project is open.
            if (!IsOpenned)
                return null;

            List<GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection> sections = new List<GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection>();
            foreach (GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection sec in this.project.Sections)
            {
                if (sectionIds != null)
                {
                    if (sectionIds.Contains(sec.Id))
                        sections.Add(sec);
                }
                else
                {
                    sections.Add(sec);
                }
            }

            List<SyneLin.OpenModel.Concrete.CheckResult.SectionConcreteCheckResult> retVal = new List<SyneLin.OpenModel.Concrete.CheckResult.SectionConcreteCheckResult>();
            foreach (GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection section in sections)
            {
                SyneLin.OpenModel.Concrete.CheckResult.SectionConcreteCheckResult res = ConcreteConverterBack.GetAllSectionResult(this.project, section);
                if (res != null)
                    retVal.Add(res);
            }

            return retVal;
        }

        /// <summary>
        /// Returns false for an empty path, when no project is open, or on any exception. Otherwise
        /// it creates or overwrites the file with the result list as UTF-16 XML, even when the list
        /// is empty.
        /// </summary>
        public bool GetResultOnSectionXML(List<int> sectionIds, string resultFilePath)
        {
            if (string.IsNullOrEmpty(resultFilePath))
                return false;

            List<SyneLin.OpenModel.Concrete.CheckResult.SectionConcreteCheckResult> results = GetResultOnSection(sectionIds);
            if (results == null)
                return false;

            bool retVal = false;
            Stream stream = null;

            XmlWriter writer = null;
            try
            {
                // The serializer is built from the runtime type of the list, so the root element
                // is the list of results.
                XmlSerializer ser = new XmlSerializer(results.GetType());
                stream = new FileStream(resultFilePath, FileMode.Create);
                writer = new XmlTextWriter(stream, System.Text.Encoding.Unicode);
                ser.Serialize(writer, results);
                retVal = true;
            }
            catch
            {
                retVal = false;
            }
            finally
            {
                if (writer != null) writer.Close();
                if (stream != null) stream.Close();
            }

            return retVal;
        }


        /// <summary>
        /// Returns null when no project is open and an empty list when the project has no concrete
        /// setup. Each code is looked up against that setup, and codes that resolve to null are
        /// left out.
        /// </summary>
        public List<SyneLin.OpenModel.Message.NonConformityIssue> GetNonConformityIssues(List<Guid> issues)
        {
            if (!IsOpenned)
                return null;

            List<SyneLin.OpenModel.Message.NonConformityIssue> retVal = new List<SyneLin.OpenModel.Message.NonConformityIssue>();

            GALVENO.Services.Setup.ICalculationSetup setup = this.project.ConcreteSetup;
            if (setup == null)
                return retVal;

            foreach (Guid issueCode in issues)
            {
                NonConformityIssue issue = ConcreteConverterBack.GetNonConformityIssue(issueCode, setup);
                if (issue != null)
                    retVal.Add(issue);
            }

            return retVal;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Internal access to the project. It is null when nothing is open.
        /// </summary>
        internal CI.Concrete.SingleCheckProject.SingleCheckProject Project
        {
            get { return project; }
        }

        /// <summary>
        /// The project is closed only on an explicit Dispose. The flag makes later calls no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    CloseProject();
                }

                this.disposed = true;
            }
        }

    }

    /// <summary>
    /// A structural-model creator that installs RcsObjectsFactory for concrete objects. It keeps
    /// the single-check project so the post-creation step can configure it.
    /// </summary>
    class RcsModelCreator : StructuralModelTools.Creator.StructuralModelCreator
    {
        CI.Concrete.SingleCheckProject.SingleCheckProject rcsProject;
        internal RcsModelCreator(CI.StructModel.IStructuralModel sm, CI.Concrete.SingleCheckProject.SingleCheckProject rcsProject)
            : base(sm)
        {
            this.objectFactory = new RcsObjectsFactory();
            this.rcsProject = rcsProject;
        }


        protected override void PostCheckData(SyneLin.OpenModel.OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
        {
            base.PostCheckData(openModel, refMap, messages);
         }

        /// <summary>
        /// The order matters: the project is initialized first, then the open-model Ec2 setup is
        /// copied onto it without reset, so sections are updated against that setup. Every
        /// single-check section is then updated, and the container storage is committed last to
        /// keep all changes.
        /// </summary>
        protected override void PostCreatingAction(SyneLin.OpenModel.OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap)
        {
            this.rcsProject.Initialize(false, null, false, false);

            var currentSetup = this.rcsProject.ConcreteSetup as GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2;
            var openSetup = openModel.ConcreteSetup as SyneLin.OpenModel.Concrete.ConcreteSetupEc2;
            ConcreteConverter.ConvertSetup(openSetup, currentSetup, false);

            // Initialize concrete configured single check project, update rc sections
            var sectionSelection = new CI.Concrete.SingleCheckProject.SectionSelection(this.rcsProject.ContainerStorage.GetContainer<GALVENO.Services.Concrete.ServicePoint.ISingleCheckSection>().GetElements().Values);
            CI.Concrete.SingleCheckProject.SectionUpdater.UpdateSections(this.rcsProject, sectionSelection, null);
            this.rcsProject.ContainerStorage.Commit();
        }
    }

    /// <summary>
    /// Each override casts both objects and returns true without changes if either cast fails. It
    /// resolves referenced objects with GetSmReferenceObject and copies the remaining values with
    /// ConcreteConverter.
    /// </summary>
    class RcsObjectsFactory : StructuralModelTools.Creator.ObjectsFactory
    {
        protected override bool ConvertConcreteStandardCheckSectionBase(StructuralModelTools.Creator.StructuralModelCreator creator, object openObj, object smObj, SyneLin.OpenModel.OpenModel openModel, Dictionary<SyneLin.OpenModel.OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
        {
            // Techcode values
            SyneLin.OpenModel.Concrete.StandardCheckSection openSect = openObj as SyneLin.OpenModel.Concrete.StandardCheckSection;
            // A null reference in the open section leaves the project section's property
            // unchanged. A resolved object of the wrong type becomes null through the as cast and
            // is assigned as null.
            CI.Concrete.SingleCheckProject.StandardSection smSect = smObj as CI.Concrete.SingleCheckProject.StandardSection;

            if (smSect == null || openSect == null)
                return true;

            if (openSect.CheckMember != null)
            {
                CI.StructModel.Structure.ICheckMember newItem = GetSmReferenceObject(creator, openSect, "CheckMember", openSect.CheckMember, openModel, refMap, messages) as CI.StructModel.Structure.ICheckMember;
                smSect.CheckMember = newItem;
            }

            if (openSect.ReinfSection != null)
            {
                GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection newItem = GetSmReferenceObject(creator, openSect, "ReinfSection", openSect.ReinfSection, openModel, refMap, messages) as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection;
                smSect.ReinfSection = newItem;
            }

            ConcreteConverter.ConvertStandardSectionData(openSect, smSect);

            return true;
        }

        protected override bool ConvertConcreteStagedCheckSectionBase(StructuralModelTools.Creator.StructuralModelCreator creator, object openObj, object smObj, SyneLin.OpenModel.OpenModel openModel, Dictionary<SyneLin.OpenModel.OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
        {
            // Techcode values
            SyneLin.OpenModel.Concrete.StagedCheckSection openSect = openObj as SyneLin.OpenModel.Concrete.StagedCheckSection;
            // This follows the same pattern as the standard section, with staged-section types and
            // ConvertStagedSectionData.
            CI.Concrete.SingleCheckProject.StagedSection smSect = smObj as CI.Concrete.SingleCheckProject.StagedSection;

            if (smSect == null || openSect == null)
                return true;


            if (openSect.CheckMember != null)
            {
                CI.StructModel.Structure.ICheckMember newItem = GetSmReferenceObject(creator, openSect, "CheckMember", openSect.CheckMember, openModel, refMap, messages) as CI.StructModel.Structure.ICheckMember;
                smSect.CheckMember = newItem;
            }

            if (openSect.ReinfSection != null)
            {
                GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection newItem = GetSmReferenceObject(creator, openSect, "ReinfSection", openSect.ReinfSection, openModel, refMap, messages) as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection;
                smSect.ReinfSection = newItem;
            }

            ConcreteConverter.ConvertStagedSectionData(openSect, smSect);

            return true;
        }




        protected override bool ConvertConcreteMemberDataEc2Base(StructuralModelTools.Creator.StructuralModelCreator creator, object openObj, object smObj, SyneLin.OpenModel.OpenModel openModel, Dictionary<SyneLin.OpenModel.OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
        {
            SyneLin.OpenModel.Concrete.ConcreteMemberDataEc2 openMemberData = openObj as SyneLin.OpenModel.Concrete.ConcreteMemberDataEc2;
            // Member data has no references to resolve, so it is converted directly.
            GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2 smMemberData = smObj as GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2;

            if (smMemberData == null || openMemberData == null)
                return true;

            ConcreteConverter.ConvertMemberData(openMemberData, smMemberData);

            return true;
        }

        protected override bool ConvertReinforcedSectionDataEc2Base(StructuralModelTools.Creator.StructuralModelCreator creator, object openObj, object smObj, SyneLin.OpenModel.OpenModel openModel, Dictionary<SyneLin.OpenModel.OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
        {
            SyneLin.OpenModel.Concrete.ReinforcedSectionDataEc2 openSectionData = openObj as SyneLin.OpenModel.Concrete.ReinforcedSectionDataEc2;
            GALVENO.Services.MemberData.Concrete.Ec2.ReinfSectionDataEc2 smSectionData = smObj as GALVENO.Services.MemberData.Concrete.Ec2.ReinfSectionDataEc2;

            if (smSectionData == null || openSectionData == null)
                return true;


            // The stirrup material is resolved only when torsion data and its material are both
            // present. Otherwise ConvertReinforcedSectionData receives null.
            CI.StructModel.Libraries.Material.IMatReinforcement newMat =  null;
            if (openSectionData.TorsionCssData != null && openSectionData.TorsionCssData.StirrupMaterial != null)
                newMat = GetSmReferenceObject(creator, openSectionData, "StirrupMaterial", openSectionData.TorsionCssData.StirrupMaterial, openModel, refMap, messages) as CI.StructModel.Libraries.Material.IMatReinforcement;

            ConcreteConverter.ConvertReinforcedSectionData(openSectionData, smSectionData, newMat);

            return true;
        }
    }
}
