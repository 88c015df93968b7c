/*
 * Names four geometry kinds as static Guid fields, parsed once from their string literals, so
 * callers refer to each kind by name.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public struct GeometryType
    {
        public static System.Guid OuterContour = new System.Guid ("7815A4C2-B743-467A-BB5F-2F3C8B0CD3FC");
        public static System.Guid InnerContour = new System.Guid ("B58E9080-36F0-414D-A124-09CADC7319CB");
        public static System.Guid ExtrusionPath = new System.Guid ("D0188DB3-DF05-48B7-A200-F10D5D964276");
        public static System.Guid TubeGeometry = new System.Guid ("35B1D8D0-8261-4924-90A9-44B67454A2B8");
    }
}
