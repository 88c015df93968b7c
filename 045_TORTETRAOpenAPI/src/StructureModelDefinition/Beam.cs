/*
 * COM-visible beam record exposed through an AutoDual class interface. It refers to its cross
 * section and its nodes by ApiGuid, and adds two eccentricities and an integer curve alignment,
 * which the constructor leaves at zero.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("521D74C1-7FB6-412D-AB7E-3A40F263F5EF")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Beam : StructureEntity
    {
        public Beam(ApiGuid id, string name, ApiGuid css, ApiGuidArr nodes)
        {
            Id = id;
            Name = name;
            Css = css;
            Nodes = nodes;
        }

        public Beam() { }

        public ApiGuid Css { get; set; }
        public ApiGuidArr Nodes { get; set; }
        public double EccentricityEy { get; set; }
        public double EccentricityEz { get; set; }
        public int CurveAlignment { get; set; }
    }
}
