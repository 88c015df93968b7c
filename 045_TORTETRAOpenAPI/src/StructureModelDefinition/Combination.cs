/*
 * COM-visible load combination holding a list of CombinationItem entries plus a category and a
 * national standard. The list is internal, so outside callers fill it only through the
 * constructors or the two setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.StructureModelDefinition
{
    [Guid("617D6FBD-105B-4243-B6B9-6E129D718D94")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Combination : StructureEntity
    {
        public Combination(ApiGuid id, string name, List<CombinationItem> content)
        {
            Id = id;
            Name = name;
            CombinationContent = content;
        }

        /// <summary>
        /// Copies the array into a new list; the List overload instead stores the caller's list
        /// itself.
        /// </summary>
        public Combination(ApiGuid id, string name, CombinationItem[] content)
        {
            Id = id;
            Name = name;
            CombinationContent = new List<CombinationItem>(content);
        }        

        public Combination() { }

        public void SetCombinationContent(CombinationItem[] content)
        {
            CombinationContent = new List<CombinationItem>(content);
        }

        public void SetCombinationContentVBA(object content)
        {
            // Accepts a VBA array passed as object, and the cast throws if it is not an Array.
            // Elements that are not CombinationItem are dropped, so a three-element array holding
            // one wrong object yields two items.
            var col = (Array)content;
            List<CombinationItem> cont = col.OfType<CombinationItem>().ToList();
            CombinationContent = cont;
        }

        internal List<CombinationItem> CombinationContent { get; private set; }

        public OpenAPIEnums.eLoadCaseCombinationCategory Category { get; set; }
        public OpenAPIEnums.eLoadCaseCombinationStandard NationalStandard { get; set; }   
    }
}
