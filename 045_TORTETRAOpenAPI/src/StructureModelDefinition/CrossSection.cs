/*
 * Two COM-visible cross-section records, both referring to a material by ApiGuid.
 * CrossSectionManufactured identifies a section by a profile string plus an integer form code and
 * description id. CrossSectionParametric gives an integer profile type and an array of double
 * parameters. Each has a full constructor, and an empty one for COM clients that set properties
 * afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    /// <summary>
    /// Cross section manufactured
    /// </summary>
    [Guid("5AFB50F1-8289-47D5-A7D0-9B17CE8AC60A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CrossSectionManufactured : StructureEntity
    {
        public CrossSectionManufactured(ApiGuid id, string name, ApiGuid material, string profile, int formCode, int descriptionId)
        {
            Id = id;
            Name = name;
            Material = material;
            Profile = profile;
            FormCode = formCode;
            DescriptionId = descriptionId;
        }

        public CrossSectionManufactured() { }

        public ApiGuid Material { get; set; }
        public string Profile { get; set; }
        public int FormCode { get; set; }
        public int DescriptionId { get; set; }
    }

    /// <summary>
    /// Cross section parametric
    /// </summary>
    [Guid("121F7891-8350-4647-B89B-8AC57C8D5D8E")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class CrossSectionParametric : StructureEntity
    {
        public CrossSectionParametric(ApiGuid id, string name, ApiGuid material, int profileType, double[] parameters)
        {
            Id = id;
            Name = name;
            Material = material;
            ProfileType = profileType;
            // Stores the caller's array itself, so changing that array afterwards changes this
            // section's parameters.
            Parameters = parameters;
        }

        public CrossSectionParametric() { }

        public ApiGuid Material { get; set; }
        public int ProfileType { get; set; }
        public double[] Parameters { get; set; }
    }
}
