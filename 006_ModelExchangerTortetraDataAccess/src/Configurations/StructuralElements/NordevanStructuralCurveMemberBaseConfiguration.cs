namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <summary>
    /// Represent configuration used to map <see cref="NordevanStructuralCurveMemberBase"/> object
    /// to and from TORTETRA.
    /// </summary>
    /// <typeparam name="TCurveMember"> Type of object inherited from <see cref="NordevanStructuralCurveMemberBase" />. </typeparam>
    public abstract class NordevanStructuralCurveMemberBaseConfiguration<TCurveMember> : NordevanObjectCommonConfiguration<TCurveMember>
        where TCurveMember : NordevanStructuralCurveMemberBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanStructuralCurveMemberBaseConfiguration{TCurveMember}" /> class.
        /// </summary>
        public NordevanStructuralCurveMemberBaseConfiguration()
            : base(new Guid("ECB5D684-7357-11D4-9F6C-00104BC3B443"))
        {
            // CrossSection is written as a reference to another object, so cross sections must be
            // loaded before any member that uses this base.
            Property(instance => instance.CrossSection).SetIsNordevanReference();
            // Every curve member type derived from this base gets these property ids, along with
            // the class id passed to the base constructor.
            Property(instance => instance.Type).HasNordevanPropertyId(new Guid("7ACE87D0-E095-11D4-AE45-000000000000"));
            Property(instance => instance.Behaviour).HasNordevanPropertyId(new Guid("7ACE87D1-E095-11d4-AE45-000000000000"));
            Property(instance => instance.Layer).HasNordevanPropertyId(new Guid("35E4A750-E358-11D4-AE4C-000000000000"));
            Property(instance => instance.BucklingLength).HasNordevanPropertyId(new Guid("B6C52261-B161-462A-807D-98CEBB7500DB"));
            Property(instance => instance.Length).HasNordevanPropertyId(new Guid("D9DC2908-427F-4e85-8E72-6943CB0E5ACF"));
            // ParentId is left out of export for all derived curve members.
            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
