using System;

namespace ModelExchanger.AnalysisDataModel.Base
{
    /// <summary>
    /// Base of the analysis objects; a new object gets a new Id.
    /// </summary>
    public abstract class StructuralAnalysisObjectBase : IStructuralAnalysisObject
    {
        protected StructuralAnalysisObjectBase() : this(Guid.NewGuid(), null)
        {
        }

        protected StructuralAnalysisObjectBase(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
