/*
 * COM-visible base holding the ApiGuid Id and the Name that most model records inherit; the
 * subclasses shown assign both in their own constructors rather than calling this one.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("22620917-5B81-4C92-AE0A-36E8F9FEC150")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class StructureEntity
    {
        public StructureEntity(ApiGuid id, string name)
        {
            Id = id;
            Name = name;
        }

        public StructureEntity() { }
        public ApiGuid Id { get; set; }
        public string Name { get; set; }
    }
}
