/*
 * COM-visible pair of a load case ApiGuid and the coefficient applied to it inside a Combination.
 * The empty constructor lets COM clients set both properties afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("4b6d65f2-adb7-4ca5-8350-cf1e908bea1a")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CombinationItem
    {
        public CombinationItem(ApiGuid loadCase, double coefficient)
        {
            LoadCase = loadCase;
            Coefficient = coefficient;
        }

        public CombinationItem() { }

        public ApiGuid LoadCase { get; set; }
        public double Coefficient { get; set; }
    }
}
