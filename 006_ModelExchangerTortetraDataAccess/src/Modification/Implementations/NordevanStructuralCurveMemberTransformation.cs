/*
 * Mirrors a general curve member on import and export by reversing its curves and nodes, negating
 * the Ey eccentricity and adjusting the local-axis rotation angle, which is held in radians. Only
 * the Z-defined rotation takes the workflow into account; the other steps are the same both ways
 * and each undoes itself.
 */
using System;

using ModelExchanger.AnalysisDataModel.Enums;

using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class NordevanStructuralCurveMemberTransformation : NordevanStructuralCurveMemberBaseTransformation<NordevanStructuralCurveMember>
    {
        protected override void TransformForImport(NordevanStructuralCurveMember instance)
        {
            ApplyTransformation(instance, NordevanObjectTransformationWorkflow.Import);
        }

        protected override void TransformForExport(NordevanStructuralCurveMember instance)
        {
            ApplyTransformation(instance, NordevanObjectTransformationWorkflow.Export);
        }

        private void ApplyTransformation(NordevanStructuralCurveMember instance, NordevanObjectTransformationWorkflow workflow)
        {
            ReverseNodes(instance);
            InvertEccentricityEy(instance);
            AdjustLCSRotation(instance, workflow);
        }

        private void InvertEccentricityEy(NordevanStructuralCurveMember member)
        {
            member.EccentricityEy *= -1;
        }

        private void AdjustLCSRotation(NordevanStructuralCurveMember member, NordevanObjectTransformationWorkflow workflow)
        {
            // When the local axis is defined through Y, the reversed direction only needs the
            // rotation negated; LCS types outside both branches keep their rotation.
            if (member.LCSType == CurveLCSType.YByPoint || member.LCSType == CurveLCSType.YByVector)
            {
                member.LCSRotation *= -1;
            }
            else if (member.LCSType == CurveLCSType.ZByPoint || member.LCSType == CurveLCSType.ZByVector)
            {
                switch (workflow)
                {
                    case NordevanObjectTransformationWorkflow.Import:
                    {
                        // Computes π − r: with r = 0.5 rad this gives about 2.642.
                        member.LCSRotation = member.LCSRotation * -1 + Angle.FromDegrees(180).Radians;
                        break;
                    }
                    case NordevanObjectTransformationWorkflow.Export:
                    {
                        // Algebraically the same π − r as on import, so 2.642 maps back to 0.5 and
                        // a round trip restores the angle.
                        member.LCSRotation = (member.LCSRotation - Angle.FromDegrees(180).Radians) * -1;
                        break;
                    }
                    default:
                        throw new ArgumentOutOfRangeException(nameof(workflow), workflow, null);
                }
            }
        }
    }
}
