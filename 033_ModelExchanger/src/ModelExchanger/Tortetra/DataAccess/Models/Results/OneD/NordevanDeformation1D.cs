/*
 * Deformation results along a 1D member: result identity, local coordinate system data and a
 * collection of sections with magnitudes.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD
{
    /// <summary> Results of deformation of 1D  member </summary>
    public sealed class NordevanDeformation1D : NordevanResult1DBase
    {
        /// <inheritdoc />
        public NordevanDeformation1D()
        {
            // Fixed result name; the parameterized constructor reaches it through this().
            Name = "Deformation in section of 1D member";
        }

        /// <inheritdoc />
        public NordevanDeformation1D(string memberName, string loadTypeName, LoadGroup loadGroup,
            CoordinateSystem coordinateSystem, double lcsRotation, CurveLCSType lcsType, double lcsX, double lcsY,
            double lcsZ, IReadOnlyCollection<NordevanSection> sections) : this()
        {
            // These four values are inherited from NordevanResultBase.
            MemberName = memberName;
            LoadTypeName = loadTypeName;
            LoadGroup = loadGroup;
            CoordinateSystem = coordinateSystem;

            // Local coordinate system data, copied unchanged.
            LCSRotation = lcsRotation;
            LCSType = lcsType;
            LcsX = lcsX;
            LcsY = lcsY;
            LcsZ = lcsZ;

            // Goes through the Sections guard; without this call the collection stays the empty
            // default list.
            Sections = sections;
        }
    }
}
