using System;
using GarveNor.FluentConfiguration;

namespace ModelExchanger.Tortetra.DataAccess.Contracts
{
    /// <summary>
    /// Configuration of one Nordevan object type: its class identifier in the main program's data server and its
    /// configured properties.
    /// </summary>
    public interface INordevanObjectConfiguration : IObjectConfiguration<INordevanObjectPropertyConfiguration>
    {
        Guid NordevanClassId { get; }

        Guid? AlternateNordevanClassId { get; }

        Type Resembles { get; }

        bool HasNordevanModelColor { get; }
    }

    /// <summary>
    /// Stores and provides access to the <see cref="INordevanObjectConfiguration"/>s.
    /// </summary>
    public interface INordevanObjectConfigurator : IObjectConfigurator<INordevanObjectConfiguration>
    {
    }

    /// <summary>
    /// Configuration of one property of a Nordevan object: its property identifier and how it is written.
    /// </summary>
    public interface INordevanObjectPropertyConfiguration : IObjectPropertyConfiguration
    {
        Models.Attributes.NordevanPropertyPriority Priority { get; }

        bool IsWriteToTortetra { get; }

        Guid? NordevanPropertyId { get; }

        bool IsNordevanModelColorDoubleDependency { get; }

        bool IsNordevanReference { get; }

        bool IsNordevanGeometryReference { get; }

        bool IsNordevanGeometryOptionalReference { get; }

        bool ExportToNordevan { get; }
    }
}
