/*
 * Configures curve connections. It passes the class identifier to the line-connection base,
 * declares the curve member and rib configurations as dependencies, and sets how Member, MemberRib
 * and ParentId are treated on export.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
	/// <summary>
	/// Configuration of NordevanStructuralCurveConnection.
	/// </summary>
	public sealed class NordevanStructuralCurveConnectionConfiguration : NordevanStructuralLineConnectionBaseConfiguration<NordevanStructuralCurveConnection>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public NordevanStructuralCurveConnectionConfiguration()
			: base(new Guid("61FC64DE-5B75-4074-BF61-DA1AAA0A194C"))
		{
			DependsOn(typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralCurveMemberRib));
			// Member takes the required geometry reference setting, while MemberRib takes the
			// optional form of the same setting.
			Property(instance => instance.Member).SetIsNordevanGeometryReference();
			Property(instance => instance.MemberRib).SetIsNordevanGeometryOptionalReference();
			Property(instance => instance.ParentId).ShouldExportToNordevan(false);
		}
	}
}
