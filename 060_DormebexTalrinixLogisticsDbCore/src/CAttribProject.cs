/*
 * Maps one row of the tabAttribProject table onto typed C# properties, building on the
 * named-attribute storage of CDbTable. Init registers each column with its name, SQL type and key
 * flag. Each property then reads or writes that column through GetAttrib, using the same string
 * name and the Guid, String or Int view that matches the registered type. The constructors decide
 * how a record starts: empty, wrapped around an existing DataRow, keyed by a known
 * AttribProjectID, or filled from a full argument list with a newly generated AttribProjectID.
 * Four text properties route their writes through SetStringAttib, which stores null instead of an
 * empty string.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// The class declares no fields of its own, and every property is a thin accessor over a
    /// CDbAttrib looked up by name. Reading a property right after setting it therefore returns
    /// whatever the attribute object now holds, with no cached copy in between.
    /// </summary>
    public class CAttribProject : CDbTable
    {

        /// <summary>
        /// The full constructor fills this identifier with Guid.NewGuid, and the ID constructor
        /// takes it from the caller. Init registers it as a UniqueIdentifier column with the FKEY
        /// flag.
        /// </summary>
        public Guid AttribProjectID
        {
            get { return GetAttrib("AttribProjectID").Guid; }
            set { GetAttrib("AttribProjectID").Guid = value; }
        }

        /// <summary>
        /// Init registers this column with the PKEY flag. The full constructor takes it as its
        /// first value argument, right after the database.
        /// </summary>
        public Guid ObjectID
        { 
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; } 
        }

        /// <summary>
        /// The year is kept as free text in an NVarChar column. Nothing here checks that it is
        /// numeric, so any text, including an empty string, is stored exactly as given.
        /// </summary>
        public string YearOfCompletion
        {
            get { return GetAttrib("YearOfCompletion").String; }
            set { GetAttrib("YearOfCompletion").String = value;}
        }

        /// <summary>
        /// The volume, like the area and count fields below, is text rather than a number. Callers
        /// that compute with it must parse it themselves and decide what to do with values that do
        /// not parse.
        /// </summary>
        public string ConstructionVolume
        {
            get { return GetAttrib("ConstructionVolume").String; }
            set { GetAttrib("ConstructionVolume").String = value; }
        }

        /// <summary>
        /// Client is registered as a UniqueIdentifier and exposed through the Guid view of the
        /// attribute, so it carries an identifier rather than readable text.
        /// </summary>
        public Guid Client
        {
            get { return GetAttrib("Client").Guid; }
            set { GetAttrib("Client").Guid = value; }
        }

        /// <summary>
        /// This property follows the same Guid pattern as Client. The full constructor fills it
        /// from the occupants argument, immediately after client.
        /// </summary>
        public Guid Occupants
        {
            get { return GetAttrib("Occupants").Guid; }
            set { GetAttrib("Occupants").Guid = value; }
        }

        /// <summary>
        /// This setter writes through the String view directly. Unlike the properties that use
        /// SetStringAttib, an empty string assigned here is stored as an empty string and is not
        /// turned into null.
        /// </summary>
        public string BuildingType
        {
            get { return GetAttrib("BuildingType").String; }
            set { GetAttrib("BuildingType").String = value; }
        }

        /// <summary>
        /// DesignType is a plain NVarChar attribute with no normalization, so whitespace and letter
        /// case are stored exactly as supplied.
        /// </summary>
        public string DesignType
        {
            get { return GetAttrib("DesignType").String; }
            set { GetAttrib("DesignType").String = value; }
        }

        /// <summary>
        /// The name RoofStyleSlop must be spelled identically in this getter and setter, in the
        /// full constructor and in Init. GetAttrib finds the column by this exact string, so
        /// renaming it in only one place breaks the lookup.
        /// </summary>
        public string RoofStyleSlop
        {
            get { return GetAttrib("RoofStyleSlop").String; }
            set { GetAttrib("RoofStyleSlop").String = value; }
        }

        /// <summary>
        /// The area is stored as NVarChar text. Decimal separators, units and rounding are left
        /// entirely to whoever writes the value.
        /// </summary>
        public string GrossFloorArea
        {
            get { return GetAttrib("GrossFloorArea").String; }
            set { GetAttrib("GrossFloorArea").String = value; }
        }

        /// <summary>
        /// Like the other numeric-sounding fields, this index has no numeric type here. A
        /// comparison such as greater-than must be done on parsed values, because comparing the
        /// strings orders "10" before "9".
        /// </summary>
        public string FloorSpaceIndex
        {
            get { return GetAttrib("FloorSpaceIndex").String; }
            set { GetAttrib("FloorSpaceIndex").String = value; }
        }

        /// <summary>
        /// MainFloorArea shares the text storage of GrossFloorArea. The class does not check
        /// whether one area is larger than the other.
        /// </summary>
        public string MainFloorArea
        {
            get { return GetAttrib("MainFloorArea").String; }
            set { GetAttrib("MainFloorArea").String = value; }
        }

        /// <summary>
        /// This count is kept as text. To use it as a number, a caller must parse it:
        /// int.Parse("4") gives 4, while int.Parse("") throws a FormatException.
        /// </summary>
        public string NoofFloorLevels
        {
            get { return GetAttrib("NoofFloorLevels").String; }
            set { GetAttrib("NoofFloorLevels").String = value; }
        }

        public string NoofResidentialUnits
        {
            get { return GetAttrib("NoofResidentialUnits").String; }
            set { GetAttrib("NoofResidentialUnits").String = value; }
        }

        public string ResidentialBuildingDevelopment
        {
            get { return GetAttrib("ResidentialBuildingDevelopment").String; }
            set { GetAttrib("ResidentialBuildingDevelopment").String = value; }
        }

        public string OfficeSpace
        {
            get { return GetAttrib("OfficeSpace").String; }
            set { GetAttrib("OfficeSpace").String = value; }
        }

        public string OfficeDevelopment
        {
            get { return GetAttrib("OfficeDevelopment").String; }
            set { GetAttrib("OfficeDevelopment").String = value; }
        }

        public string LocationPlot
        {
            get { return GetAttrib("LocationPlot").String; }
            set { GetAttrib("LocationPlot").String = value; }
        }

        public string CityStreet
        {
            get { return GetAttrib("CityStreet").String; }
            set { GetAttrib("CityStreet").String = value; }
        }

        public string AuthorizingAgency
        {
            get { return GetAttrib("AuthorizingAgency").String; }
            set { GetAttrib("AuthorizingAgency").String = value; }
        }

        /// <summary>
        /// The approval date is held as text rather than as a date type, so no date parsing or
        /// culture conversion happens on get or set.
        /// </summary>
        public string DateApproved
        {
            get { return GetAttrib("DateApproved").String; }
            set { GetAttrib("DateApproved").String = value; }
        }

        public string PerformancePlanningStage
        {
            get { return GetAttrib("PerformancePlanningStage").String; }
            set { GetAttrib("PerformancePlanningStage").String = value; }
        }

        /// <summary>
        /// Lot is plain text and may be empty. Only the four SetStringAttib-backed properties turn
        /// empty text into null.
        /// </summary>
        public string Lot
        {
            get { return GetAttrib("Lot").String; }
            set { GetAttrib("Lot").String = value; }
        }

        public string ConstructionStage
        {
            get { return GetAttrib("ConstructionStage").String; }
            set { GetAttrib("ConstructionStage").String = value; }
        }

        /// <summary>
        /// ProjectManager is Guid-typed, like Architect and CheckingEngineer below. Its getter
        /// returns the value of the attribute's Guid view.
        /// </summary>
        public Guid ProjectManager
        {
            get { return GetAttrib("ProjectManager").Guid; }
            set { GetAttrib("ProjectManager").Guid = value; }
        }

        public Guid Architect
        {
            get { return GetAttrib("Architect").Guid; }
            set { GetAttrib("Architect").Guid = value; }
        }

        public string StructuralAnalysis
        {
            get { return GetAttrib("StructuralAnalysis").String; }
            set { GetAttrib("StructuralAnalysis").String = value; }
        }

        public Guid CheckingEngineer
        {
            get { return GetAttrib("CheckingEngineer").Guid; }
            set { GetAttrib("CheckingEngineer").Guid = value; }
        }

        /// <summary>
        /// Electrical, Heating, AirConditioning and Sanitary are independent NVarChar columns. No
        /// code in this class links them or requires any of them to be set.
        /// </summary>
        public string Electrical
        {
            get { return GetAttrib("Electrical").String; }
            set { GetAttrib("Electrical").String = value; }
        }

        public string Heating
        {
            get { return GetAttrib("Heating").String; }
            set { GetAttrib("Heating").String = value; }
        }

        public string AirConditioning
        {
            get { return GetAttrib("AirConditioning").String; }
            set { GetAttrib("AirConditioning").String = value; }
        }

        public string Sanitary
        {
            get { return GetAttrib("Sanitary").String; }
            set { GetAttrib("Sanitary").String = value; }
        }

        public string PhysicsRelatingToConstruction
        {
            get { return GetAttrib("PhysicsRelatingToConstruction").String; }
            set { GetAttrib("PhysicsRelatingToConstruction").String = value; }
        }

        public string ArchitecturalAcoustics
        {
            get { return GetAttrib("ArchitecturalAcoustics").String; }
            set { GetAttrib("ArchitecturalAcoustics").String = value; }
        }

        public string OpenAreaPlanning
        {
            get { return GetAttrib("OpenAreaPlanning").String; }
            set { GetAttrib("OpenAreaPlanning").String = value; }
        }

        public string TrafficPlanning
        {
            get { return GetAttrib("TrafficPlanning").String; }
            set { GetAttrib("TrafficPlanning").String = value; }
        }

        public string InteriorDesign
        {
            get { return GetAttrib("InteriorDesign").String; }
            set { GetAttrib("InteriorDesign").String = value; }
        }

        public string ConstructionSupervision
        {
            get { return GetAttrib("ConstructionSupervision").String; }
            set { GetAttrib("ConstructionSupervision").String = value; }
        }

        public string ProjectManagement
        {
            get { return GetAttrib("ProjectManagement").String; }
            set { GetAttrib("ProjectManagement").String = value; }
        }

        public string CostControl
        {
            get { return GetAttrib("CostControl").String; }
            set { GetAttrib("CostControl").String = value; }
        }

        public string PrecastFactory
        {
            get { return GetAttrib("PrecastFactory").String; }
            set { GetAttrib("PrecastFactory").String = value; }
        }

        /// <summary>
        /// The order number is text, not an integer, so leading zeros and letters survive exactly
        /// as written.
        /// </summary>
        public string OrderNumber
        {
            get { return GetAttrib("OrderNumber").String; }
            set { GetAttrib("OrderNumber").String = value; }
        }

        /// <summary>
        /// Customer and the Guid properties that follow hold identifiers. The class does not look
        /// up or check what they point to.
        /// </summary>
        public Guid Customer
        {
            get { return GetAttrib("Customer").Guid; }
            set { GetAttrib("Customer").Guid = value; }
        }

        public Guid ConstructionProject
        {
            get { return GetAttrib("ConstructionProject").Guid; }
            set { GetAttrib("ConstructionProject").Guid = value; }
        }

        public string ConstructionSite
        {
            get { return GetAttrib("ConstructionSite").String; }
            set { GetAttrib("ConstructionSite").String = value; }
        }

        /// <summary>
        /// EditedBy is free text set by callers. Nothing in this class updates it when another
        /// property changes.
        /// </summary>
        public string EditedBy
        {
            get { return GetAttrib("EditedBy").String; }
            set { GetAttrib("EditedBy").String = value; }
        }

        public string SlabOver
        {
            get { return GetAttrib("SlabOver").String; }
            set { GetAttrib("SlabOver").String = value; }
        }

        public string LayoutNumber
        {
            get { return GetAttrib("LayoutNumber").String; }
            set { GetAttrib("LayoutNumber").String = value; }
        }

        /// <summary>
        /// Delivery and Invoice below are Guid columns, even though the names read like documents.
        /// The class stores only the identifier values.
        /// </summary>
        public Guid Delivery
        {
            get { return GetAttrib("Delivery").Guid; }
            set { GetAttrib("Delivery").Guid = value; }
        }

        public Guid Invoice
        {
            get { return GetAttrib("Invoice").Guid; }
            set { GetAttrib("Invoice").Guid = value; }
        }

        public Guid ConstructionFirm
        {
            get { return GetAttrib("ConstructionFirm").Guid; }
            set { GetAttrib("ConstructionFirm").Guid = value; }
        }

        public string Component
        {
            get { return GetAttrib("Component").String; }
            set { GetAttrib("Component").String = value; }
        }

        public Guid Orderer
        {
            get { return GetAttrib("Orderer").Guid; }
            set { GetAttrib("Orderer").Guid = value; }
        }

        public Guid CheckingStructuralEngineer
        {
            get { return GetAttrib("CheckingStructuralEngineer").Guid; }
            set { GetAttrib("CheckingStructuralEngineer").Guid = value; }
        }

        public string Layouts
        {
            get { return GetAttrib("Layouts").String; }
            set { GetAttrib("Layouts").String = value; }
        }

        public string DesignStandard
        {
            get { return GetAttrib("DesignStandard").String; }
            set { GetAttrib("DesignStandard").String = value; }
        }

        public string ServiceCenter
        {
            get { return GetAttrib("ServiceCenter").String; }
            set { GetAttrib("ServiceCenter").String = value; }
        }

        public string MountingHooks
        {
            get { return GetAttrib("MountingHooks").String; }
            set { GetAttrib("MountingHooks").String = value; }
        }

        public string StoragePosition
        {
            get { return GetAttrib("StoragePosition").String; }
            set { GetAttrib("StoragePosition").String = value; }
        }

        public string ProductionPlant
        {
            get { return GetAttrib("ProductionPlant").String; }
            set { GetAttrib("ProductionPlant").String = value; }
        }

        /// <summary>
        /// The delivery year and DeliveryWeek are separate text columns. This class neither
        /// combines nor range-checks them, so a week value of "99" is stored without complaint.
        /// </summary>
        public string DeliveryYear
        {
            get { return GetAttrib("DeliveryYear").String; }
            set { GetAttrib("DeliveryYear").String = value; }
        }

        public string DeliveryWeek
        {
            get { return GetAttrib("DeliveryWeek").String; }
            set { GetAttrib("DeliveryWeek").String = value; }
        }

        public string ProjectNumber
        {
            get { return GetAttrib("ProjectNumber").String; }
            set { GetAttrib("ProjectNumber").String = value; }
        }

        /// <summary>
        /// SalesOrganization is a Guid column, while SalesChannel and DeliveryConditions next to it
        /// are text. Callers must use the matching type for each one.
        /// </summary>
        public Guid SalesOrganization
        {
            get { return GetAttrib("SalesOrganization").Guid; }
            set { GetAttrib("SalesOrganization").Guid = value; }
        }

        public string SalesChannel
        {
            get { return GetAttrib("SalesChannel").String; }
            set { GetAttrib("SalesChannel").String = value; }
        }

        public string DeliveryConditions
        {
            get { return GetAttrib("DeliveryConditions").String; }
            set { GetAttrib("DeliveryConditions").String = value; }
        }

        public string ClerkTelephoneNumber
        {
            get { return GetAttrib("ClerkTelephoneNumber").String; }
            set { GetAttrib("ClerkTelephoneNumber").String = value; }
        }

        public Guid StructuralEngineer
        {
            get { return GetAttrib("StructuralEngineer").Guid; }
            set { GetAttrib("StructuralEngineer").Guid = value; }
        }

        public Guid BuildingSite
        {
            get { return GetAttrib("BuildingSite").Guid; }
            set { GetAttrib("BuildingSite").Guid = value; }
        }

        /// <summary>
        /// PhaseNumber, Description and Factory below use the direct String setter, so empty
        /// strings are kept as empty strings.
        /// </summary>
        public string PhaseNumber
        {
            get { return GetAttrib("PhaseNumber").String; }
            set { GetAttrib("PhaseNumber").String = value;}
        }

        public string Description
        {
            get { return GetAttrib("Description").String; }
            set { GetAttrib("Description").String = value;}
        }

        public string Factory
        {
            get { return GetAttrib("Factory").String; }
            set { GetAttrib("Factory").String = value;}
        }

        public string PartOfFactory
        {
            get { return GetAttrib("PartOfFactory").String; }
            set { GetAttrib("PartOfFactory").String = value; }
        }

        public string GeneralConstructionProject
        {
            get { return GetAttrib("GeneralConstructionProject").String; }
            set { GetAttrib("GeneralConstructionProject").String = value; }
        }

        public string Story
        {
            get { return GetAttrib("Story").String; }
            set { GetAttrib("Story").String = value; }
        }

        /// <summary>
        /// The height is stored as text. The attribute name is used as the column key exactly as
        /// spelled.
        /// </summary>
        public string HeightOverNormalNull
        {
            get { return GetAttrib("HeightOverNormalNull").String; }
            set { GetAttrib("HeightOverNormalNull").String = value; }
        }

        public string ProjectStatus
        {
            get { return GetAttrib("ProjectStatus").String; }
            set { GetAttrib("ProjectStatus").String = value; }
        }

        /// <summary>
        /// This attribute holds a count by its name but is registered as NVarChar, so it is read
        /// and written through the String view, never as an int.
        /// </summary>
        public string NumberOfPreDefAttributes
        {
            get { return GetAttrib("NumberOfPreDefAttributes").String; }
            set { GetAttrib("NumberOfPreDefAttributes").String = value; }
        }

        /// <summary>
        /// This is the first of the four properties whose setter goes through SetStringAttib, so
        /// assigning null or "" leaves the column null. The getter still reads through the String
        /// view, and what that view returns for a null value is decided by CDbAttrib.
        /// </summary>
        public string ConstructionProjectAddress
        {
            get { return GetAttrib("ConstructionProjectAddress").String; }
            set { SetStringAttib("ConstructionProjectAddress", value); }
        }

        /// <summary>
        /// This property has the same null-for-empty setter as ConstructionProjectAddress.
        /// Assigning "" and then reading the property gives whatever the String view yields for a
        /// null value, not necessarily "".
        /// </summary>
        public string ConstructionProjectName
        {
            get { return GetAttrib("ConstructionProjectName").String; }
            set { SetStringAttib("ConstructionProjectName", value); }
        }

        /// <summary>
        /// InvoiceAddress is text and shares the SetStringAttib rule. It is a different attribute
        /// from the Guid-typed Invoice property.
        /// </summary>
        public string InvoiceAddress
        {
            get { return GetAttrib("InvoiceAddress").String; }
            set { SetStringAttib("InvoiceAddress", value); }
        }

        /// <summary>
        /// The setter turns empty text into null. The full constructor, however, writes
        /// projectAction straight to the String view, so an empty argument passed there is stored
        /// without that conversion.
        /// </summary>
        public string ProjectAction
        {
            get { return GetAttrib("ProjectAction").String; }
            set { SetStringAttib("ProjectAction", value); }
        }

        /// <summary>
        /// This method writes text to the named attribute and treats null and empty the same way.
        /// For "" or null it sets the raw Value to null and returns; for any other string, such as
        /// "A1", it assigns the String view.
        /// </summary>
        private void SetStringAttib(string attribName, string value)
        {
            // String.IsNullOrEmpty covers both cases. Whitespace such as " " is not empty, so it
            // is stored as text.
            if (String.IsNullOrEmpty(value))
            {
                // Assigning Value goes around the String view so that the attribute ends up
                // holding null rather than an empty string. The return stops the String assignment
                // below from overwriting that null.
                GetAttrib(attribName).Value = null;
                return;
            }

            GetAttrib(attribName).String = value;
        }

        /// <summary>
        /// Revision is the only Int-typed attribute in this class. The full constructor does not
        /// set it, so a new record keeps the initial value of the attribute until a caller assigns
        /// one.
        /// </summary>
        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        /// <summary>
        /// The parameterless constructor passes straight to the parameterless CDbTable constructor
        /// and sets no attribute itself.
        /// </summary>
        public CAttribProject()
            : base()
        {
        }

        /// <summary>
        /// Database, row and bPopulate go unchanged to the base constructor. This class adds no
        /// work of its own, so CDbTable alone defines what bPopulate does.
        /// </summary>
        public CAttribProject(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// This constructor keys a record by an existing AttribProjectID and sets only that
        /// attribute. Every other column keeps its initial value until it is assigned or loaded.
        /// </summary>
        public CAttribProject(CDatabase Database, Guid AttribProjectID)
            : base(Database)
        {
            // The constructor calls GetAttrib directly instead of going through the property. Both
            // write the same Guid view, so the effect is identical.
            GetAttrib("AttribProjectID").Guid = AttribProjectID;
        }

        /// <summary>
        /// This constructor builds a new record with one argument per column, in the order the
        /// properties are declared. Revision has no argument, and AttribProjectID is generated
        /// rather than taken from the caller.
        /// </summary>
        public CAttribProject(CDatabase Database,
                        Guid ObjectID,
                        string yearOfCompletion,
                        string constructionVolume,
                        Guid client,
                        Guid occupants,
                        string buildingType,
                        string designType,
                        string roofStyleSlop,
                        string grossFloorArea,
                        string floorSpaceIndex,
                        string mainFloorArea,
                        string noofFloorLevels,
                        string noofResidentialUnits,
                        string residentialBuildingDevelopment,
                        string officeSpace,
                        string officeDevelopment,
                        string locationPlot,
                        string cityStreet,
                        string authorizingAgency,
                        string dateApproved,
                        string performancePlanningStage,
                        string lot,
                        string constructionStage,
                        Guid projectManager,
                        Guid architect, 
                        string structuralAnalysis,
                        Guid checkingEngineer,
                        string electrical,
                        string heating,
                        string airConditioning,
                        string sanitary,
                        string physicsRelatingToConstruction,
                        string architecturalAcoustics,
                        string openAreaPlanning,
                        string trafficPlanning,
                        string interiorDesign,
                        string constructionSupervision,
                        string projectManagement,
                        string costControl,
                        string precastFactory,
                        string orderNumber,
                        Guid customer,
                        Guid constructionProject,
                        string constructionSite,
                        string editedBy,
                        string slabOver,
                        string layoutNumber,
                        Guid delivery,
                        Guid invoice,
                        Guid constructionFirm,
                        string component,
                        Guid orderer,
                        Guid checkingStructuralEngineer,
                        string layouts,
                        string designStandard,
                        string serviceCenter,
                        string mountingHooks,
                        string storagePosition,
                        string productionPlant,
                        string deliveryYear,
                        string deliveryWeek,
                        string projectNumber,
                        Guid salesOrganization,
                        string salesChannel,
                        string deliveryConditions,
                        string clerkTelephoneNumber,
                        Guid structuralEngineer,
                        Guid buildingSite,
                        string phaseNumber,
                        string description,
                        string factory,
                        string partOfFactory,
                        string generalConstructionProject,
                        string story,
                        string heightOverNormalNull,
                        string projectStatus,
                        string numberOfPreDefAttributes,
                        string constructionProjectAddress,
                        string constructionProjectName,
                        string invoiceAddress,
                        string projectAction
                        )
            : base(Database)
        {
            // Each call produces a fresh random Guid. Two records built from identical arguments
            // therefore still get different AttribProjectID values.
            GetAttrib("AttribProjectID").Guid = Guid.NewGuid();
            // The parameter ObjectID hides the property of the same name, so the value stored here
            // is the argument.
            GetAttrib("ObjectID").Guid = ObjectID;
            // Most assignments below write the String or Guid view directly, so empty strings
            // passed in are kept as empty strings rather than nulls.
            GetAttrib("YearOfCompletion").String = yearOfCompletion;
            GetAttrib("ConstructionVolume").String = constructionVolume;
            GetAttrib("Client").Guid = client;
            GetAttrib("Occupants").Guid = occupants;
            GetAttrib("BuildingType").String = buildingType;
            GetAttrib("DesignType").String = designType;
            GetAttrib("RoofStyleSlop").String = roofStyleSlop;
            GetAttrib("GrossFloorArea").String = grossFloorArea;
            GetAttrib("FloorSpaceIndex").String = floorSpaceIndex;
            GetAttrib("MainFloorArea").String = mainFloorArea;
            GetAttrib("NoofFloorLevels").String = noofFloorLevels;
            GetAttrib("NoofResidentialUnits").String = noofResidentialUnits;
            GetAttrib("ResidentialBuildingDevelopment").String = residentialBuildingDevelopment;
            GetAttrib("OfficeSpace").String = officeSpace;
            GetAttrib("OfficeDevelopment").String = officeDevelopment;
            GetAttrib("LocationPlot").String = locationPlot;
            GetAttrib("CityStreet").String = cityStreet;
            GetAttrib("AuthorizingAgency").String = authorizingAgency;
            GetAttrib("DateApproved").String = dateApproved;
            GetAttrib("PerformancePlanningStage").String = performancePlanningStage;
            GetAttrib("Lot").String = lot;
            GetAttrib("ConstructionStage").String = constructionStage;
            GetAttrib("ProjectManager").Guid = projectManager;
            GetAttrib("Architect").Guid = architect;
            GetAttrib("StructuralAnalysis").String = structuralAnalysis;
            GetAttrib("CheckingEngineer").Guid = checkingEngineer;
            GetAttrib("Electrical").String = electrical;
            GetAttrib("Heating").String = heating;
            GetAttrib("AirConditioning").String = airConditioning;
            GetAttrib("Sanitary").String = sanitary;
            GetAttrib("PhysicsRelatingToConstruction").String = physicsRelatingToConstruction;
            GetAttrib("ArchitecturalAcoustics").String = architecturalAcoustics;
            GetAttrib("OpenAreaPlanning").String = openAreaPlanning;
            GetAttrib("TrafficPlanning").String = trafficPlanning;
            GetAttrib("InteriorDesign").String = interiorDesign;
            GetAttrib("ConstructionSupervision").String = constructionSupervision;
            GetAttrib("ProjectManagement").String = projectManagement;
            GetAttrib("CostControl").String = costControl;
            GetAttrib("PrecastFactory").String = precastFactory;
            GetAttrib("OrderNumber").String = orderNumber;
            GetAttrib("Customer").Guid = customer;
            GetAttrib("ConstructionProject").Guid = constructionProject;
            GetAttrib("ConstructionSite").String = constructionSite;
            GetAttrib("EditedBy").String = editedBy;
            GetAttrib("SlabOver").String = slabOver;
            GetAttrib("LayoutNumber").String = layoutNumber;
            GetAttrib("Delivery").Guid = delivery;
            GetAttrib("Invoice").Guid = invoice;
            GetAttrib("ConstructionFirm").Guid = constructionFirm;
            GetAttrib("Component").String = component;
            GetAttrib("Orderer").Guid = orderer;
            GetAttrib("CheckingStructuralEngineer").Guid = checkingStructuralEngineer;
            GetAttrib("Layouts").String = layouts;
            GetAttrib("DesignStandard").String = designStandard;
            GetAttrib("ServiceCenter").String = serviceCenter;
            GetAttrib("MountingHooks").String = mountingHooks;
            GetAttrib("StoragePosition").String = storagePosition;
            GetAttrib("ProductionPlant").String = productionPlant;
            GetAttrib("DeliveryYear").String = deliveryYear;
            GetAttrib("DeliveryWeek").String = deliveryWeek;
            GetAttrib("ProjectNumber").String = projectNumber;
            GetAttrib("SalesOrganization").Guid = salesOrganization;
            GetAttrib("SalesChannel").String = salesChannel;
            GetAttrib("DeliveryConditions").String = deliveryConditions;
            GetAttrib("ClerkTelephoneNumber").String = clerkTelephoneNumber;
            GetAttrib("StructuralEngineer").Guid = structuralEngineer;
            GetAttrib("BuildingSite").Guid = buildingSite;
            GetAttrib("PhaseNumber").String = phaseNumber;
            GetAttrib("Description").String = description;
            GetAttrib("Factory").String = factory;
            GetAttrib("PartOfFactory").String = partOfFactory;
            GetAttrib("GeneralConstructionProject").String = generalConstructionProject;
            GetAttrib("Story").String = story;
            GetAttrib("HeightOverNormalNull").String = heightOverNormalNull;
            GetAttrib("ProjectStatus").String = projectStatus;
            GetAttrib("NumberOfPreDefAttributes").String = numberOfPreDefAttributes;
            // These three lines assign through the properties rather than GetAttrib. Their setters
            // apply SetStringAttib, so null or empty arguments are stored as null.
            ConstructionProjectAddress = constructionProjectAddress;
            ConstructionProjectName = constructionProjectName;
            InvoiceAddress = invoiceAddress;
            GetAttrib("ProjectAction").String = projectAction;
        }

        /// <summary>
        /// Init defines the schema that every accessor depends on. Each string later passed to
        /// GetAttrib must match a name added here, with the matching view: Guid for
        /// UniqueIdentifier, String for NVarChar and Int for Int.
        /// </summary>
        protected override void Init()
        {
            // The base setup runs first, so the table name and the attributes below are applied
            // after whatever the CDbTable Init does.
            base.Init();

            // This is the name of the database table these attributes belong to.
            TableName = "tabAttribProject";
            // Each CDbAttrib takes a column name, its SQL type, a key flag and a boolean.
            // AttribProjectID uses the FKEY flag.
            AddAttrib(new CDbAttrib("AttribProjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            // ObjectID is the only column registered with the PKEY flag.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // All of the remaining columns use the ATTRIB flag, and every registration in this
            // method passes false as the last argument.
            AddAttrib(new CDbAttrib("YearOfCompletion", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConstructionVolume", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Client", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Occupants", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BuildingType", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DesignType", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("RoofStyleSlop", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GrossFloorArea", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("FloorSpaceIndex", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MainFloorArea", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NoofFloorLevels", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NoofResidentialUnits", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ResidentialBuildingDevelopment", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OfficeSpace", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OfficeDevelopment", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LocationPlot", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CityStreet", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AuthorizingAgency", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DateApproved", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PerformancePlanningStage", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Lot", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConstructionStage", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProjectManager", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Architect", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StructuralAnalysis", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CheckingEngineer", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Electrical", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Heating", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AirConditioning", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Sanitary", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PhysicsRelatingToConstruction", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ArchitecturalAcoustics", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OpenAreaPlanning", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TrafficPlanning", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("InteriorDesign", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConstructionSupervision", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProjectManagement", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CostControl", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PrecastFactory", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("OrderNumber", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Customer", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConstructionProject", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConstructionSite", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("EditedBy", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SlabOver", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("LayoutNumber", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Delivery", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Invoice", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConstructionFirm", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Component", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Orderer", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("CheckingStructuralEngineer", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Layouts", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DesignStandard", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ServiceCenter", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MountingHooks", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StoragePosition", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProductionPlant", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DeliveryYear", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DeliveryWeek", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProjectNumber", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SalesOrganization", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SalesChannel", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("DeliveryConditions", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ClerkTelephoneNumber", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("StructuralEngineer", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BuildingSite", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PhaseNumber", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Factory", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PartOfFactory", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GeneralConstructionProject", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Story", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("HeightOverNormalNull", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ProjectStatus", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("NumberOfPreDefAttributes", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            // The three text columns backed by SetStringAttib are registered as ordinary NVarChar
            // attributes. The null-for-empty rule lives only in their setters, not in the schema.
            AddAttrib(new CDbAttrib("ConstructionProjectAddress", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ConstructionProjectName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("InvoiceAddress", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            // This is the Int column read through the Int view by the Revision property. It is
            // registered before ProjectAction, so the registration order here does not follow the
            // property order exactly.
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // ProjectAction is the last column added. A new column needs both an AddAttrib line
            // here and a property that uses the same name string.
            AddAttrib(new CDbAttrib("ProjectAction", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
        }
    }
}
