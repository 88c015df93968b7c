using GarveNor.CodeContracts;
using GarveNor.FluentConfiguration;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using System;
using System.Linq;
using System.Linq.Expressions;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations
{
    /// <summary>
    /// Common base for <see cref="INordevanObject"/> configuration.
    /// </summary>
    /// <typeparam name="TObject">The type of the object.</typeparam>
    /// <seealso cref="GarveNor.FluentConfiguration.ObjectConfiguration{Contracts.INordevanObjectPropertyConfiguration}" />
    /// <seealso cref="IObjectConfiguration{Contracts.INordevanObjectPropertyConfiguration}" />
    /// <seealso cref="INordevanObjectConfiguration" />
    public abstract class NordevanObjectConfiguration<TObject> : ObjectConfiguration<INordevanObjectPropertyConfiguration>, INordevanObjectConfiguration where TObject : class, INordevanObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanObjectConfiguration{TObject}"/>.
        /// </summary>
        protected NordevanObjectConfiguration(Guid classId) : base(typeof(TObject))
        {
            // The class identifier is fixed when the configuration is created. Subclasses pass it
            // through their base constructor call.
            NordevanClassId = classId;
        }

        /// <summary>
        /// Specifies the Nordevan class identifier.
        /// </summary>
        public Guid NordevanClassId { get; private set; }

        /// <summary>
        /// Gets the alternate Nordevan class identifier.
        /// </summary>
        public Guid? AlternateNordevanClassId { get; private set; }

        /// <summary>
        /// Gets the resembles type.
        /// </summary>
        public Type Resembles { get; private set; }

        /// <summary>
        /// Determines whether this instance has nordevan model color property.
        /// </summary>
        public bool HasNordevanModelColor { get; private set; }

        /// <summary>
        /// Sets the alternate Nordevan class identifier.
        /// </summary>
        /// <param name="value">The alternate Nordevan class identifier.</param>
        protected void HasAlternateNordevanClassId(Guid value)
        {
            // Optional. The value stays null unless a subclass calls this method.
            AlternateNordevanClassId = value;
        }



        /// <summary>
        /// Sets if the configured <see cref="INordevanObject"/> can be the same as other type. Typically <see cref="INordevanObject"/> types differs by Name, so this determine the required type based on the name of the object.
        /// </summary>
        /// <param name="type">The type that is "same".</param>
        protected void ResemblesOf(Type type)
        {
            // The last call wins. Resembles stays null unless a subclass sets it.
            Resembles = type;
        }

        /// <summary>
        /// Specifies the nordevan model color property.
        /// </summary>
        /// <param name="value">The true.</param>
        protected void SetHasNordevanModelColor(bool value)
        {
            HasNordevanModelColor = value;
        }

        /// <summary>
        /// Initiates the configuration for the specified property.
        /// </summary>
        /// <typeparam name="TValue">Type of the property to configure.</typeparam>
        /// <param name="propertyToConfigure">Expression specifying the property which should be configured.</param>
        /// <returns>
        /// The <see cref="NordevanObjectPropertyConfiguration{TObject,TValue,TConfiguration}" />.
        /// </returns>
        protected NordevanObjectPropertyConfiguration<TObject, TValue, NordevanObjectConfiguration<TObject>> Property<TValue>(Expression<Func<TObject, TValue>> propertyToConfigure)
        {
            // The new configuration is only a lookup key until it is added. The check below relies
            // on Equals to match an earlier configuration of the same property.
            var config = new NordevanObjectPropertyConfiguration<TObject, TValue, NordevanObjectConfiguration<TObject>>(propertyToConfigure, this);

            // SingleOrDefault throws if more than one entry is equal. The cast throws if an equal
            // entry has different generic arguments.
            var propertyConfig = (NordevanObjectPropertyConfiguration<TObject, TValue, NordevanObjectConfiguration<TObject>>)ConfiguredProperties.SingleOrDefault(x => x.Equals(config));

            if (propertyConfig != null)
            {
                // Returns the existing entry so repeated calls chain onto one configuration,
                // rather than adding a duplicate for the same property.
                return propertyConfig;
            }

            ConfiguredProperties.Add(config);
            return config;
        }
    }
}
