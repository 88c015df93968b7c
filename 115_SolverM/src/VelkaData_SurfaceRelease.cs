/*
 * Builds a surface release from input data. The release type and the original and optional
 * released surface are resolved through VelkaData, and the input local-axis and control-object
 * enums are mapped. The release rotation is assembled from an explicit rotation, a fixed extra
 * rotation for a reversed axis, and an optional additional rotation. A second constructor creates
 * a release from a surface id and type alone, and Modify replaces the type afterwards.
 */
using static SolverMi.XML;
using System.Xml.Serialization;
using SolverMc;

namespace SolverM;

public partial class VelkaData
{
    public partial class SurfaceRelease : Release
    {
        /// <summary>
        /// Posuvy alebo natocenia na 1 (original) alebo 2 (released) ploche. Uplatni sa, len ak je Release_mode composed.
        /// </summary>
        public release_location? location { get; private set; }
        /// <summary>
        /// Surfaces uvolnene a povodne.
        /// </summary>
        public int?[] surfaces { get; private set; } = new int?[2] { null, null };
        /// <summary>
        /// Release.
        /// </summary>
        public SurfaceReleaseType release { get; private set; }
        /// <summary>
        /// Rotácia releasu.
        /// </summary>
        public Rotation_base rotation { get; private set; }
        /// <summary>
        /// Parciálne prekrytie tiel posuvnou plochou.
        /// </summary>
        public bool partialOverlap { get; private set; }

        /// <summary>
        /// Predstavuje release plochy načítaný zo vstupu.
        /// </summary>
        public SurfaceRelease(Contacts c, ref surface_release RS, ref VelkaData VD, int index) : base(RS, index, VD)
        {
            // partialOverlap stays false unless the input marks it as specified.
            if (RS.partial_overlapSpecified)
            {
                partialOverlap = RS.partial_overlap;
            }
            release = VD.contacts.GetSurfaceReleaseTypeById(ConvertUint(RS.release_type));
            surfaces[0] = VD.GetSurfaceById((int)RS.original).id;
            // surfaces[0] holds the original surface and surfaces[1] the released one, left null
            // when the input gives none.
            if (RS.releasedSpecified)
            {
                surfaces[1] = VD.GetSurfaceById((int)RS.released).id;
            }
            else
            {
                surfaces[1] = null;
            }

            switch (RS.local_axis)
            {
                case surface_release_local_axis.SAME_AS_SURFACE:
                    axis = local_axis.Original;
                    break;
                case surface_release_local_axis.REVERSED_TO_SURFACE:
                    axis = local_axis.Reversed;
                    break;
                default:
                    throw new Exception("Unknown surface_release_local_axis type: \"" + RS.local_axis.GetType().ToString() + "\".");
            }

            switch (RS.control_object)
            {
                case release_location_of_object_release.ORIGINAL:
                    location = release_location.Original;
                    break;
                case release_location_of_object_release.RELEASE:
                    location = release_location.Released;
                    break;
                default:
                    throw new Exception("Unknown surface_release_location_of_surface_release : \"" + RS.control_object.GetType().ToString() + "\".");
            }

            // additional collects the rotation applied on top of the main one; it stays null
            // unless a reversed axis or an input additional rotation needs it.
            Rotation additional = null;

            if (RS.rotation != null)
            {
                rotation = Rotation.AssignRotation(RS.rotation, VD);
            }
            else if (axis == local_axis.Reversed)
            {
                // The reversed axis adds this fixed quaternion only when no explicit rotation is
                // given.
                additional = new Quaternion(0, 1, 0, 0, 0, new double[3]);
            }

            if (RS.additional_rotation != null)
            {
                // Without a reversal quaternion the input additional rotation is used directly;
                // otherwise the reversal's matrix is combined into it through
                // AddAdditionalRotation and wrapped in a RotationMatrix.
                additional = additional == null ? Rotation.AssignRotation(RS.additional_rotation, VD)
                    : new RotationMatrix(0, Rotation.AssignRotation(RS.additional_rotation, VD).AddAdditionalRotation(additional.AssignRotationMatrixArray(false)), new double[3]);
            }

            if (additional != null)
            {
                // Without a main rotation the additional one is wrapped in RotationAdditionOnly;
                // otherwise it becomes the main rotation's additional_rotation.
                if (rotation == null)
                {
                    rotation = new RotationAdditionOnly(additional);
                }
                else
                {
                    rotation.additional_rotation = additional;
                }
            }
        }
        /// <summary>
        /// Predstavuje release plochy zadaný ID plochy a typom releasu.
        /// </summary>
        public SurfaceRelease(int surfaceId, SurfaceReleaseType surfaceReleaseType, int index) : base(index, null, null)
        {
            // This constructor sets no location, axis or rotation, so location and rotation stay
            // null.
            release = surfaceReleaseType;
            surfaces[0] = surfaceId;
            surfaces[1] = null;
        }

        public void Modify(SurfaceReleaseType releaseType)
        {
            // A null type leaves the current release unchanged.
            if (releaseType != null)
            {
                release = releaseType;
            }
        }
    }
}
