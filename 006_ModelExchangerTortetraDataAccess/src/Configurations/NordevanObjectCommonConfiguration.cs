using System;
using System.Linq.Expressions;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations
{
    /// <summary>
    /// Common <see cref="INordevanObject"/> <see cref="INordevanObjectConfiguration"/> that is base for concrete implementations.
    /// </summary>
    /// <typeparam name="TObject">The type of the object.</typeparam>
    /// <seealso cref="NordevanObjectConfiguration{TObject}" />
    public abstract class NordevanObjectCommonConfiguration<TObject> : NordevanObjectConfiguration<TObject> where TObject : class, INordevanObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanObjectCommonConfiguration{TObject}"/>.
        /// </summary>
        /// <param name="classId">The nordevan class identifier.</param>
        public NordevanObjectCommonConfiguration(Guid classId) : base(classId)
        {
            //Name is some unchanged property that does not need to be configured -> but we do need to mark the "Guid" of the Name property, because of serialization reasons

            //// Name
            var nameInstPar = Expression.Parameter(typeof(TObject), "nordevanObject");
            // The getter is taken from INordevanObject rather than from TObject, so the expression
            // stays valid whatever TObject declares.
            var bodyMethodGetName = Expression.Property(nameInstPar, typeof(INordevanObject).GetMethod("get_Name"));
            // This is built by hand because the base class cannot use a lambda such as x => x.Name
            // that is written against the generic TObject.
            Expression<Func<TObject, string>> nameGetter = Expression.Lambda<Func<TObject, string>>(bodyMethodGetName, nameInstPar);

            // Every derived configuration gets the same Name property identifier, so Name is
            // always registered with the same Guid.
            Property(nameGetter).HasNordevanPropertyId(new Guid("4364BC01-AAB7-11D4-B3D9-00104BC3B531"));
        }
    }
}
