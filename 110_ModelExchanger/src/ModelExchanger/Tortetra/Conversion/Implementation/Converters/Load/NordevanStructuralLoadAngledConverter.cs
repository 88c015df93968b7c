using MathNet.Spatial.Euclidean;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    public class NordevanStructuralLoadAngledConverter
    {
        /// <summary>
        /// Converts Point load design vector to double load values and angle.
        /// </summary>
        /// <param name="source">Point load design vector source.</param>
        /// <param name="target">Load rotation angles target.</param>
        public void Convert(
            IHasLoadDirectionVector<Force> source,
            INordevanHasPointLoadDirectionVector target)
        {
            // Only XYZ loads carry a direction vector. For any other direction the target is left
            // untouched.
            if (source.Direction != ActionDirection.XYZ)
            {
                return;
            }

            // The textual angle is cleared so that the numeric LoadAngleImport values are the ones
            // that apply.
            target.LoadAngle = string.Empty;
            // Missing components count as zero, which can push ZeroCount up and make the angles
            // invalid.
            var loadAngle =
                new LoadRotationToNordevan(
                new Vector3D(
                    source.DirectionVectorX?.Newtons ?? 0,
                    source.DirectionVectorY?.Newtons ?? 0,
                    source.DirectionVectorZ?.Newtons ?? 0));

            // Angles are written even when invalid; they are then zero, and Direction and Value
            // alone describe a single-axis load.
            target.LoadAngleImport.IsValid =  loadAngle.IsValid;
            target.LoadAngleImport.Rx = loadAngle.Rx;
            target.LoadAngleImport.Ry = loadAngle.Ry;
            target.LoadAngleImport.Rz = loadAngle.Rz;

            target.Direction = loadAngle.Direction;
            target.Value = loadAngle.Magnitude;
        }

        /// <summary>
        /// Converts TwoDirect Curve design vector to TORTETRA 2 load values and angles.
        /// </summary>
        /// <param name="source">IHasTwoLoadDirectionVectors source from structural curve 2SA.</param>
        /// <param name="target">TORTETRA intermidiate transfer object destination for load angle, value.</param>
        public void Convert(IHasTwoLoadDirectionVectors<ForcePerLength> source, INordevanHasTwoLoadDirectionVectors target)
        {
            if (source.Direction != ActionDirection.XYZ)
            {
                return;
            }

            target.LoadAngle = string.Empty;
            var loadAngle1 =
                new LoadRotationToNordevan(
                new Vector3D(
                    source.DirectionVectorX?.NewtonsPerMeter ?? 0,
                    source.DirectionVectorY?.NewtonsPerMeter ?? 0,
                    source.DirectionVectorZ?.NewtonsPerMeter ?? 0));

            target.LoadAngleImport.IsValid = loadAngle1.IsValid;
            target.LoadAngleImport.Rx = loadAngle1.Rx;
            target.LoadAngleImport.Ry = loadAngle1.Ry;
            target.LoadAngleImport.Rz = loadAngle1.Rz;

            target.Direction = loadAngle1.Direction;
            target.Value1 = loadAngle1.Magnitude;

            // The second vector supplies only a magnitude. Its angles are discarded, so the first
            // vector's angles apply to both ends.
            var loadAngle2 =
                new LoadRotationToNordevan(
                new Vector3D(
                    source.DirectionVectorX2?.NewtonsPerMeter ?? 0,
                    source.DirectionVectorY2?.NewtonsPerMeter ?? 0,
                    source.DirectionVectorZ2?.NewtonsPerMeter ?? 0));
            target.Value2 = loadAngle2.Magnitude;
        }

        /// <summary>
        /// Converts TORTETRA load custom design vector and magnitude to Point load design vector.
        /// </summary>
        /// <param name="source">TORTETRA intermidiate transfer object source load angle, value.</param>
        /// <param name="target">Target structural action destination to assign to the values.</param>
        public void Convert<TPointStructuralReference>(
            INordevanHasPointLoadDirectionVector source,
            StructuralPointAction<TPointStructuralReference> target)
             where TPointStructuralReference : class, IPointStructuralReference
        {
            // The source direction is copied before the validity check, so an invalid export still
            // carries its axis direction.
            target.Direction = source.Direction;
            if (!source.LoadAngleExport.IsValid)
            {
                return;
            }

            target.Direction = ActionDirection.XYZ;
            // For XYZ the vector holds the load, so Value is zeroed to avoid a double count.
            target.Value = Force.Zero;

            target.DirectionVectorX = Force.FromNewtons(source.LoadAngleExport.DirectionVectorX);
            target.DirectionVectorY = Force.FromNewtons(source.LoadAngleExport.DirectionVectorY);
            target.DirectionVectorZ = Force.FromNewtons(source.LoadAngleExport.DirectionVectorZ);
        }

        /// <summary>
        /// Converts TORTETRA 2 load values and angles to TwoDirect Curve design vector.
        /// </summary>
        /// <param name="source">TORTETRA intermidiate transfer object source for load angle, value.</param>
        /// <param name="target">Target structural curve to assign to the values.</param>
        public void Convert<TCurveStructuralReference>(INordevanHasTwoLoadDirectionVectors source, StructuralCurveAction<TCurveStructuralReference> target)
            where TCurveStructuralReference : class, ICurveStructuralReference
        {
            // As in the point case, the direction survives an invalid first export angle. The
            // second export is never checked for validity.
            target.Direction = source.Direction;
            if (!source.LoadAngleExport1st.IsValid)
            {
                return;
            }

            target.Direction = ActionDirection.XYZ;
            target.Value1 = ForcePerLength.Zero;
            // Both ends are carried by the two vectors, so Value2 is cleared instead of zeroed.
            target.Value2 = null;

            target.DirectionVectorX =
                ForcePerLength.FromNewtonsPerMeter(source.LoadAngleExport1st.DirectionVectorX);
            target.DirectionVectorY =
                ForcePerLength.FromNewtonsPerMeter(source.LoadAngleExport1st.DirectionVectorY);
            target.DirectionVectorZ =
                ForcePerLength.FromNewtonsPerMeter(source.LoadAngleExport1st.DirectionVectorZ);

            target.DirectionVectorX2 =
                ForcePerLength.FromNewtonsPerMeter(source.LoadAngleExport2nd.DirectionVectorX);
            target.DirectionVectorY2 =
                ForcePerLength.FromNewtonsPerMeter(source.LoadAngleExport2nd.DirectionVectorY);
            target.DirectionVectorZ2 =
                ForcePerLength.FromNewtonsPerMeter(source.LoadAngleExport2nd.DirectionVectorZ);
        }
    }
}
