/*
 * Shared constructor logic for line connection configurations. It passes the class identifier to
 * the common object configuration and binds the coordinate, point, translation and rotation
 * properties of every line connection to fixed Nordevan property identifiers, so derived
 * configurations only add their own members.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
	/// <summary>
	/// Base configuration for line-based connections.
	/// </summary>
	/// <typeparam name="TConnection">Type of component.</typeparam>
	public abstract class NordevanStructuralLineConnectionBaseConfiguration<TConnection> : NordevanObjectCommonConfiguration<TConnection>
		where TConnection : NordevanStructuralLineConnectionBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="classId">Identifier of NORDEVAN class.</param>
		protected NordevanStructuralLineConnectionBaseConfiguration(Guid classId)
			: base(classId)
		{
			// These identifiers are used exactly as written; changing one binds the property to a
			// different Nordevan property identifier. Derived constructors run after these
			// bindings because the base constructor completes first.
			Property(instance => instance.CoordinateSystem).HasNordevanPropertyId(new Guid("ACC6FEC0-B7FC-11d4-ADD9-000000000000"));
			Property(instance => instance.CoordinateDefinition).HasNordevanPropertyId(new Guid("EDA4B5AB-8A80-11d4-A414-000000000000"));
			Property(instance => instance.Origin).HasNordevanPropertyId(new Guid("EDA4B5AA-8A80-11d4-A414-000000000000"));
			Property(instance => instance.StartPoint).HasNordevanPropertyId(new Guid("EDA4B5AE-8A80-11d4-A414-000000000000"));
			Property(instance => instance.EndPoint).HasNordevanPropertyId(new Guid("F68C16F0-8E6D-11d4-A419-000000000000"));

			//Translation
			Property(instance => instance.TranslationXType).HasNordevanPropertyId(new Guid("49F8018F-A4E5-11d4-A43A-000000000000"));
			// Each axis has a Type and a Stiffness property bound to separate identifiers;
			// translation covers X, Y and Z in that order.
			Property(instance => instance.TranslationXStiffness).HasNordevanPropertyId(new Guid("49F80190-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.TranslationYType).HasNordevanPropertyId(new Guid("49F80192-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.TranslationYStiffness).HasNordevanPropertyId(new Guid("49F80193-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.TranslationZType).HasNordevanPropertyId(new Guid("49F80195-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.TranslationZStiffness).HasNordevanPropertyId(new Guid("49F80196-A4E5-11d4-A43A-000000000000"));

			//Rotation
			Property(instance => instance.RotationXType).HasNordevanPropertyId(new Guid("49F80198-A4E5-11d4-A43A-000000000000"));
			// Rotation repeats the translation layout for the same three axes, each again as a
			// Type and Stiffness pair with its own identifier.
			Property(instance => instance.RotationXStiffness).HasNordevanPropertyId(new Guid("49F80199-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.RotationYType).HasNordevanPropertyId(new Guid("49F8019B-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.RotationYStiffness).HasNordevanPropertyId(new Guid("49F8019C-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.RotationZType).HasNordevanPropertyId(new Guid("49F8019E-A4E5-11d4-A43A-000000000000"));
			Property(instance => instance.RotationZStiffness).HasNordevanPropertyId(new Guid("49F8019F-A4E5-11d4-A43A-000000000000"));
		}
	}
}
