using System;
using GarveNor.CodeContracts;
using GarveNor.Helpers;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils
{
    public class NordevanModelDependencyTreeService : INordevanModelDependencyTreeService
    {
        private readonly IDependsOnAttributeHelper dependsOnAttributeHelper;

        public NordevanModelDependencyTreeService(IDependsOnAttributeHelper dependsOnAttributeHelper)
        {
            this.dependsOnAttributeHelper = Guard.IsNotNull(dependsOnAttributeHelper, nameof(dependsOnAttributeHelper));
        }

        public Queue<Type> MakeTree()
        {
            // Only public, concrete INordevanObject classes from the assembly that declares INordevanObject
            // are ordered; a model type defined elsewhere, internal or abstract never appears in
            // the queue.
            Type[] allObjectTypes = typeof(INordevanObject).Assembly.ExportedTypes
                .Where(x => typeof(INordevanObject).IsAssignableFrom(x) && x.IsClass && !x.IsAbstract).ToArray();
            // The helper decides the order; callers dequeue in that order so that a type is
            // handled after the types it depends on.
            Queue<Type> resultQueue = dependsOnAttributeHelper.GetTypeDependencyTree(allObjectTypes);
            return resultQueue;
        }
    }
}
