using System;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
	/// <summary>
	/// Configuration of NordevanStructuralEdgeConnection.
	/// </summary>
	public sealed class NordevanStructuralEdgeConnectionConfiguration : NordevanStructuralLineConnectionBaseConfiguration<NordevanStructuralEdgeConnection>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public NordevanStructuralEdgeConnectionConfiguration()
			: base(new Guid("24449635-FE8C-46B5-8C97-9E0CA33F0E70"))
		{
			// The edge can sit on a region or an opening, so both configurations are declared as
			// dependencies. An edge has at most one of them, so both are optional references.
			DependsOn(typeof(NordevanStructuralSurfaceMemberRegion), typeof(NordevanStructuralSurfaceMemberOpening));
			Property(instance => instance.Member2D).SetIsNordevanGeometryReference();
			Property(instance => instance.Member2DOpening).SetIsNordevanGeometryOptionalReference();
			Property(instance => instance.Member2DRegion).SetIsNordevanGeometryOptionalReference();
			// Edge is mapped to its own property identifier instead of being treated as a geometry
			// reference.
			Property(instance => instance.Edge).HasNordevanPropertyId(new Guid( "85F8CE07-AF66-4b70-8861-2B6DFD899DAE"));
			// ParentId stays on the model only and is not exported.
			Property(instance => instance.ParentId).ShouldExportToNordevan(false);
		}
	}
}
