/*
 * Adds to the shared 1D member base the values for the member's local coordinate system, its
 * system line, its eccentricities and its CAD eccentricities. It also holds an optional
 * varying-definition reference. Each exchanged value is bound by the code in its NordevanProperty
 * attribute. The class also fills IHasLCSAdjustment<CurveLCSType> through its LCS members.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary> NORDEVAN code ECB5D684-7357-11D4-9F6C-00104BC3B443 </summary>
    [NordevanClass("ECB5D684-7357-11D4-9F6C-00104BC3B443")]
    [GarveNor.Attributes.DependsOn(typeof(NordevanStructuralPointConnection), typeof(NordevanStructuralCrossSection), typeof(NordevanStructuralCurveMemberVarying))]
    public class NordevanStructuralCurveMember : NordevanStructuralCurveMemberBase, DataModelDataAccess.Interfaces.IHasLCSAdjustment<CurveLCSType>
    {
        /// <summary>
        /// The kind of local coordinate system definition, read together with the rotation and
        /// vector components below.
        /// </summary>
        [NordevanProperty("7ACE87D2-E095-11d4-AE45-000000000000")]
        public CurveLCSType LCSType { get; set; }

        /// <summary>
        /// Rotation applied to the local coordinate system, stored as given.
        /// </summary>
        [NordevanProperty("53958BB1-3582-4467-8007-B06C5A047327")]
        public double LCSRotation { get; set; }

        /// <summary>
        /// X component of the vector used with the local coordinate system; Y and Z follow as
        /// separate properties.
        /// </summary>
        [NordevanProperty("582C3E5E-5C1E-4b67-A602-BEABCA765A8F")]
        public double LCSVectX { get; set; }

        /// <summary>
        /// Y component of the local coordinate system vector.
        /// </summary>
        [NordevanProperty("538CCED0-4E15-4427-B1F5-96A9220C5749")]
        public double LCSVectY { get; set; }

        /// <summary>
        /// Z component of the local coordinate system vector.
        /// </summary>
        [NordevanProperty("C32BD883-A424-4a52-AC7D-7779CDF59FB3")]
        public double LCSVectZ { get; set; }

        /// <summary>
        /// Which CurveAlignment the member's system line uses.
        /// </summary>
        [NordevanProperty("BAE6D940-E0C7-11d4-AE46-000000000000")]
        public CurveAlignment SystemLine { get; set; }

        /// <summary> Eccentricity on Y-axis </summary>
        [NordevanProperty("C2AE14E1-776A-4efa-9ED6-E1299E8BF864")]
        public double EccentricityEy { get; set; }

        /// <summary> Eccentricity on Z-axis </summary>
        [NordevanProperty("4BC86268-EB4C-4880-AD61-7247F7B4CBD8")]
        public double EccentricityEz { get; set; }

        /// <summary>
        /// Tag that goes with the four CAD eccentricity values below: Y and Z at the beginning and
        /// at the end.
        /// </summary>
        [NordevanProperty("26300198-4767-42bc-B924-63A14428892A")]
        public CadBeamEccTypeTag CadModelEccType { get; set; }

        /// <summary>
        /// The CAD eccentricity values carry NordevanPropertyPriority.Low, unlike the other properties.
        /// </summary>
        [NordevanProperty("394BB92D-1BD8-4380-9E13-70EB7AC12591", NordevanPropertyPriority.Low)]
        public double CadModelEccBegY { get; set; }

        /// <summary>
        /// CAD eccentricity in Z at the member's beginning.
        /// </summary>
        [NordevanProperty("03B444AD-BEF4-4f78-851B-E8A21173DE08", NordevanPropertyPriority.Low)]
        public double CadModelEccBegZ { get; set; }

        /// <summary>
        /// CAD eccentricity in Y at the member's end.
        /// </summary>
        [NordevanProperty("02DDB0C7-BF88-4aeb-8198-89212F544CF0", NordevanPropertyPriority.Low)]
        public double CadModelEccEndY { get; set; }

        /// <summary>
        /// CAD eccentricity in Z at the member's end.
        /// </summary>
        [NordevanProperty("157BBE71-3073-45eb-94CF-A40DBA1D8299", NordevanPropertyPriority.Low)]
        public double CadModelEccEndZ { get; set; }

        /// <summary>
        /// ArbitraryDefinition has no NordevanProperty attribute.
        /// </summary>
        public NordevanStructuralCurveMemberVarying ArbitraryDefinition { get; set; }
    }
}
