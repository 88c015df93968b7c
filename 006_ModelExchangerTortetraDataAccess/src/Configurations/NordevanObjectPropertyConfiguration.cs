using GarveNor.CodeContracts;
using GarveNor.FluentConfiguration;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using System;
using System.Linq.Expressions;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations
{
    /// <summary>
    /// Object's properties of common <see cref="INordevanObject"/> configuratoins.
    /// </summary>
    /// <typeparam name="TObject">The type of the object.</typeparam>
    /// <typeparam name="TValue">Type of the value.</typeparam>
    /// <typeparam name="TConfiguration">The type of the configuration.</typeparam>
    /// <seealso cref="ObjectPropertyConfiguration{TObject,TValue,TConfiguration}" />
    /// <seealso cref="INordevanObjectPropertyConfiguration" />
    public sealed class NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> : ObjectPropertyConfiguration<TObject, TValue, TConfiguration>, INordevanObjectPropertyConfiguration where TObject : class, INordevanObject where TConfiguration : NordevanObjectConfiguration<TObject>
    {
        /// <summary>
        /// Gets the priority for writing to COM. Lower value means higher priority. Default priority is 0.
        /// </summary>
        public NordevanPropertyPriority Priority { get; private set; } = NordevanPropertyPriority.Zero;

        /// <summary>
        /// Gets a value indicating whether this property is properly mapped and writable to Tortetra.
        /// </summary>
        public bool IsWriteToTortetra { get; private set; } = true;

        /// <summary>
        /// Gets the Nordevan property identifier.
        /// </summary>
        public Guid? NordevanPropertyId { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is a nordevan model color double dependency.
        /// </summary>
        public bool IsNordevanModelColorDoubleDependency { get; private set; } = false;

        /// <summary>
        /// Gets a value indicating whether this instance is nordevan reference (can't exist without parent).
        /// </summary>
        public bool IsNordevanReference { get; private set; } = false;

        /// <summary>
        /// Gets a value indicating whether this instance is nordevan geometry reference (exists in terms of geometry in the Tortetra model).
        /// </summary>
        public bool IsNordevanGeometryReference { get; private set; } = false;

        /// <summary>
        /// Gets a value indicating whether this instance is nordevan geometry optional reference (exists in terms of geometry in the Tortetra model, but is optional).
        /// </summary>
        public bool IsNordevanGeometryOptionalReference { get; private set; } = false;

        /// <summary>
        /// Gets a value indicating whether export to nordevan property should be included in the overall ShouldExportToNordevan over the NordevanObject.
        /// </summary>
        public bool ExportToNordevan { get; private set; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanObjectPropertyConfiguration{TObject,TValue,TConfiguration}" /> class.
        /// </summary>
        /// <param name="expression">The property specifying expression.</param>
        /// <param name="objectConfiguration">The object configuration.</param>
        public NordevanObjectPropertyConfiguration(Expression<Func<TObject, TValue>> expression, TConfiguration objectConfiguration) : base(expression, objectConfiguration)
        {
        }

        /// <summary>
        /// Sets the priority for writing to COM. Lower value means higher priority. Default priority is 0.
        /// </summary>
        /// <param name="value">The priority value.</param>
        /// <returns><see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}"/>.</returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetPriority(NordevanPropertyPriority value)
        {
            // The default is NordevanPropertyPriority.Zero. A lower value means higher priority, so it
            // is written to COM earlier.
            Priority = value;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether this property is properly mapped and writable to Tortetra.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns><see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}"/>.</returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsWriteToTortetra(bool value)
        {
            // The default is true. Passing false marks the property as not properly mapped for
            // writing to Tortetra.
            IsWriteToTortetra = value;
            return this;
        }

        /// <summary>
        /// Specifies the Nordevan property identifier.
        /// </summary>
        /// <param name="value">The Nordevan property identifier.</param>
        /// <returns><see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}"/>.</returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> HasNordevanPropertyId(Guid value)
        {
            // The last call wins, so a later call replaces any identifier set before it.
            NordevanPropertyId = value;
            return this;
        }

        /// <summary>
        /// Sets the flag that is nordevan model color double dependency.
        /// </summary>
        /// <returns>
        /// The <see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}" />.
        /// </returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsNordevanModelColorDoubleDependency()
        {
            // These flag setters can only turn their flag on. Nothing here turns a flag back off.
            IsNordevanModelColorDoubleDependency = true;
            return this;
        }

        /// <summary>
        /// Sets the flag that is Nordevan reference.
        /// </summary>
        /// <returns>
        /// The <see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}" />.
        /// </returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsNordevanReference()
        {
            IsNordevanReference = true;
            return this;
        }

        /// <summary>
        /// Sets the flag that is Nordevan geometry reference.
        /// </summary>
        /// <returns>
        /// The <see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}" />.
        /// </returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsNordevanGeometryReference()
        {
            IsNordevanGeometryReference = true;
            return this;
        }

        /// <summary>
        /// Sets the flag that is Nordevan geometry optional reference.
        /// </summary>
        /// <returns>
        /// The <see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}" />.
        /// </returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsNordevanGeometryOptionalReference()
        {
            IsNordevanGeometryOptionalReference = true;
            return this;
        }

        /// <summary>
        /// Sets the flag whether the property to export.xml (this is used when calculating whether the whole <see cref="INordevanObject"/> should be exported)
        /// </summary>
        /// <param name="value">The export value.</param>
        /// <returns>
        /// The <see cref="NordevanObjectPropertyConfiguration{TObject, TValue, TConfiguration}" />.
        /// </returns>
        public NordevanObjectPropertyConfiguration<TObject, TValue, TConfiguration> ShouldExportToNordevan(bool value)
        {
            // The default is true. False leaves the property out of the check on whether the whole
            // object should be exported.
            ExportToNordevan = value;
            return this;
        }
    }
}
