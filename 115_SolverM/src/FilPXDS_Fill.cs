/*
 * Turns the model's release, connection and contact definitions into contact records in the block
 * data. Node releases become 0D contacts, line releases and line connections become 1D contacts,
 * surface releases become 2D contacts and solid contacts become 3D contacts. Each definition is
 * matched to its meshed macro, and its contact elements are then walked in index order. For each
 * element a transformation matrix and a contact record that points to that matrix are appended.
 * Release types are kept in dictionaries, one per kind. Line releases and line connections marked
 * for the old merge get combined types at their intersections once their records are written,
 * through a small wrapper that shares the same block data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverMc;
namespace SolverM
{
  using static VelkaData;

  public partial class FilPXDS
  {
    public partial class FillData
    {
      /// <summary>
      /// The sections run in a fixed order: node releases, line release types and line releases,
      /// first merge, surface releases, line connections, second merge, solid contacts. An
      /// exception is thrown only when a node release's macro has no 0D contact element, or when
      /// that element is missing from the member map.
      /// </summary>
      public static void Releases(
        FileTR fileTR,
        BlockData data,
        FilPXDS filePXDS,
        Element_1D element_1d,
        Element_2D element_2d,
        Element_3D element_3d,
        VelkaData.Contacts contacts,
        VelkaData.Mesh mesh,
        VelkaData VD)
      {
        // The wrapper holds the same block data object, so both merges see every record added
        // through releaseMerge.data.
        FillData.IntersectionReleaseMerge releaseMerge = new FillData.IntersectionReleaseMerge();
        releaseMerge.data = data;
        if (contacts.node_releases.Count > 0)
        {
          // One 0D release stiffness is shared by all node releases and gets the next id after the
          // existing entries. For example, with 4 entries it gets id 5, and each release's first
          // 1D element is mapped to it.
          FilPXDS.Elements_1D.Stiffness releaseD0Stiffness = FilPXDS.Elements_1D.Stiffness.GetRelease0dStiffness();
          int releaseStiffnessId = element_1d.stiffness.Count + 1;
          element_1d.stiffness.Add(releaseD0Stiffness, releaseStiffnessId);
          // count is read once, before the loop, so each record's type index is this fixed offset
          // plus the release's own ix.
          int count = releaseMerge.data.contact_0d.contact_0d_type_end.Count;
          for (int index = 0; index < contacts.node_releases.Count; ++index)
          {
            int key;
            mesh.relmacr.release_0d.TryGetValue(contacts.node_releases[index].id, out key);
            VelkaData.Mesh.Mto.Macro1d macro1d = mesh.mto.GetMacro1d(key);
            int firstElem = macro1d.firstElem;
            // The contact element is the macro's first 0D element, or its last one when the first
            // is 0; 0 in both means no contact element exists, which is an error.
            int release_id = macro1d.first0dElem != 0 ? macro1d.first0dElem : macro1d.last0dElem;
            int end_index = 0;
            if (release_id == 0)
              throw new Exception("Missing contact element in the mesh. (1d element " + firstElem.ToString() + ")");
            double[] withoutEcc = fileTR.GetTrMatrixOf1dElementWithoutEcc(firstElem);
            element_1d.stiffness_type_id.Add(firstElem, releaseStiffnessId);
            releaseMerge.data.contact_0d.transformation_matrix.Add(new FilePKON.TransformationMatrix(withoutEcc));
            // Eccentricity is stored only when at least one component is nonzero; otherwise
            // end_index stays 0.
            if (contacts.node_releases[index].ecc != null && ((IEnumerable<double>) contacts.node_releases[index].ecc).Any<double>((Func<double, bool>) (x => x != 0.0)))
            {
              double[] ecc = contacts.node_releases[index].ecc;
              // The same offset is written for both ends, so an ecc of {a, b, c} becomes {a, b, c,
              // a, b, c}.
              double[] eccBothEnds = new double[ecc.Length * 2];
              for (int index1 = 0; index1 < ecc.Length; ++index1)
              {
                eccBothEnds[index1] = ecc[index1];
                eccBothEnds[index1 + ecc.Length] = ecc[index1];
              }
              end_index = releaseMerge.data.contact_0d.AddEccentricity(eccBothEnds);
            }
            FilePKON.Contact0D.ReleaseType releaseType = new FilePKON.Contact0D.ReleaseType(contacts.node_releases[index].release.components, 1);
            int releaseTypeId;
            // A release type already in the dictionary reuses its id; a new one gets Count + 1,
            // for example 3 when two types exist.
            if (!releaseMerge.data.contact_0d.contact_0d_type.TryGetValue(releaseType, out releaseTypeId))
            {
              releaseTypeId = releaseMerge.data.contact_0d.contact_0d_type.Count + 1;
              releaseMerge.data.contact_0d.contact_0d_type.Add(releaseType, releaseTypeId);
            }
            VelkaData.Mesh.E1dc.E1dcData e1dcData;
            // The record is added only when the contact element is in the member map; otherwise
            // the release fails.
            if (mesh.elem0d.elements_0d_member.TryGetValue(release_id, out e1dcData))
              releaseMerge.data.contact_0d.contact0d.Add(new FilePKON.Contact0D.Contact0dData(key, firstElem, release_id, releaseTypeId, count + contacts.node_releases[index].release.ix, end_index, e1dcData.from, e1dcData.to, element_1d.stiffness_type_id[firstElem], contacts.node_releases[index].release.components.Count, FilePKON.Contact0D.Contact0dData.e_type.release, releaseType.modif));
            else
              throw new Exception("Not find 0d contact id:\"" + release_id.ToString() + "\".");
          }
        }
        for (int index = 0; index < contacts.line_release_type.Count; ++index)
        {
          LineReleaseType lineReleaseType = contacts.line_release_type[index];
          // Line release types are keyed by ix + 1, so a type with ix 0 has key 1, while the
          // contact records below store the ix itself.
          releaseMerge.data.contact_1d.contact_1d_type.Add(lineReleaseType.ix + 1, new FilePKON.Contact1D.ReleaseType(lineReleaseType.components, new LineReleaseType.Pile.PileDefinition?()));
        }
        HashSet<int> macro_1d_ids = new HashSet<int>();
        // Pile releases add new types after the last listed type; lastTypeIx starts at that type's
        // ix, or at 0 when there are no types.
        int lastTypeIx = contacts.line_release_type.Count > 0 ? contacts.line_release_type.Last<LineReleaseType>().ix : 0;
        for (int index1 = 0; index1 < contacts.line_releases.Count; ++index1)
        {
          int key;
          LineRelease lineRelease = contacts.line_releases[index1];
          VelkaData.Mesh.Mto.Macro2d macro2d = (VelkaData.Mesh.Mto.Macro2d) null;
          mesh.relmacr.release_1d.TryGetValue(lineRelease.general_id, out key);
          mesh.mto.macro2d.TryGetValue(key, out macro2d);
          int firstElem = macro2d.firstElem;
          // Only releases marked old_merge take part in the intersection merge.
          if (lineRelease.old_merge)
            macro_1d_ids.Add(key);
          Elements_2D.Stiffness stiffness = new Elements_2D.Stiffness(contacts.line_releases[index1].release);
          // The release's surface elements get a stiffness built from the release before the
          // contact loop reads their stiffness type ids.
          FillSurface(macro2d, new List<Elements_2D.Stiffness>()
          {
            stiffness
          }, element_2d, fileTR, (VelkaData.SurfaceSubsoil) null, new double?(), new Surface.e_alignment?(), new surface_geometry_type?(surface_geometry_type.General), filePXDS);
          double[] vc = (double[]) null;
          double[] vc2 = (double[]) null;
          double[] xList = (double[]) null;
          bool flag = false;
          // A fixed rotation sets flag, so its matrix is used for every contact element and the
          // per-element rebuild below is skipped.
          if (lineRelease.rotation is Rotation rotation)
          {
            flag = true;
            xList = rotation.AssignRotationMatrixArray(false);
            xList = Functions.MatrixTransformation(lineRelease.rotation.AddAdditionalRotation(xList));
          }
          int modif;
          // modif comes from the release's type, looked up by ix + 1, or is 0 when no such type
          // exists.
          modif = releaseMerge.data.contact_1d.contact_1d_type.TryGetValue(lineRelease.release.ix + 1, out FilePKON.Contact1D.ReleaseType releaseType) ? releaseType.modif : 0;
          double startDistance = 0.0;
          double totalLength = 0.0;
          // The line's total length is the sum of its contact elements' sberna values and is used
          // to scale pile distances. The bounds are inclusive, for example elements 10 to 14.
          for (int first1dElem = macro2d.first1dElem; first1dElem < macro2d.last1dElem + 1; ++first1dElem)
            totalLength += mesh.elem0d.elements_0d_surface[first1dElem].sberna;
          for (int first1dElem = macro2d.first1dElem; first1dElem < macro2d.last1dElem + 1; ++first1dElem)
          {
            VelkaData.Mesh.E1dc.E1dcData e1dcData = mesh.elem0d.elements_0d_surface[first1dElem];
            // The surface element index advances with the contact elements but is clamped to the
            // macro's last surface element, so any extra contact elements reuse that last element.
            firstElem = Math.Min(firstElem, macro2d.lastElem);
            int typ_pru;
            element_2d.stiffness_type_id.TryGetValue(firstElem, out typ_pru);
            int contact_type_property = 0;
            int release_id = lineRelease.release.ix;
            // Rigid contact elements get release id -1 and keep contact type property 0.
            if (e1dcData.IsRigid())
            {
              release_id = -1;
            }
            else
            {
              contact_type_property = modif;
              if (lineRelease.release.pile != null)
              {
                // Pile values are integrated over this element's span, from startDistance to
                // startDistance + length, and divided by totalLength when the distance type is not
                // meters; for example, the span 2 to 3 on a 10 m line becomes 0.2 to 0.3.
                LineReleaseType.Pile.PileDefinition pileDefinition = lineRelease.release.pile.GetIntegratedValues(lineRelease.release.pile.distance_type == distance_type.Meters ? startDistance : startDistance / totalLength, lineRelease.release.pile.distance_type == distance_type.Meters ? startDistance + e1dcData.sberna : (startDistance + e1dcData.sberna) / totalLength);
                // Each pile element gets its own type holding the integrated values. Ids continue
                // from lastTypeIx, and the key release_id + 1 follows the ix + 1 keying above; for
                // example, with last ix 3 the first pile element gets id 4 and key 5.
                ++lastTypeIx;
                release_id = lastTypeIx;
                releaseMerge.data.contact_1d.contact_1d_type.Add(release_id + 1, new FilePKON.Contact1D.ReleaseType(lineRelease.release.components, new LineReleaseType.Pile.PileDefinition?(pileDefinition)));
              }
            }
            // startDistance must grow only after the span above is evaluated, because it holds the
            // start distance of the current element.
            startDistance += e1dcData.sberna;
            // Without a fixed rotation, the matrix is rebuilt from the element's TRX and TRY only
            // when they differ from the previous element's vectors, so runs of elements with the
            // same vectors reuse one matrix.
            if (!flag && (!Functions.SequenceEqual(ref vc, e1dcData.TRX, 0.0) || !Functions.SequenceEqual(ref vc2, e1dcData.TRY, 0.0)))
            {
              vc = e1dcData.TRX;
              vc2 = e1dcData.TRY;
              xList = FortranFunctions.TransB(e1dcData.TRX, null, null, coordinete_system.Global, 0.0, e1dcData.TRY, new double?(), coordinete_system.Global, FortranFunctions.e_rotation_def.Y_by_point).Item1;
              // The built matrix is transformed before the additional rotation is added and
              // transformed again after it.
              if (lineRelease.rotation != null && lineRelease.rotation.additional_rotation != null)
              {
                xList = Functions.MatrixTransformation(xList);
                xList = Functions.MatrixTransformation(lineRelease.rotation.AddAdditionalRotation(xList));
              }
            }
            // A matrix is appended for every contact element, even an unchanged one, and the
            // record points to it through the list's last index.
            releaseMerge.data.contact_1d.transformation_matrix.Add(new FilePKON.TransformationMatrix(xList));
            releaseMerge.data.contact_1d.contact1d.Add(new FilePKON.Contact1D.Contact1DData(key, firstElem, e1dcData.id, e1dcData.sberna, 0.0, release_id, 0, e1dcData.from, e1dcData.to, typ_pru, releaseMerge.data.contact_1d.transformation_matrix.Count - 1, contact_type_property));
            ++firstElem;
          }
        }
        // Merges the marked line releases; clearing the set afterwards keeps them out of the
        // connections' merge.
        releaseMerge.MergeReleasesInIntersections(macro_1d_ids);
        macro_1d_ids.Clear();
        for (int index = 0; index < contacts.surface_release_type.Count; ++index)
        {
          SurfaceReleaseType surfaceReleaseType = contacts.surface_release_type[index];
          // Surface release types are keyed by their id.
          releaseMerge.data.contact_2d.contact_2d_type.Add(surfaceReleaseType.id, new FilePKON.Contact2D.ReleaseType(surfaceReleaseType.components));
        }
        for (int index1 = 0; index1 < contacts.surface_releases.Count; ++index1)
        {
          int key;
          SurfaceRelease surfaceRelease = contacts.surface_releases[index1];
          VelkaData.Mesh.Mto.Macro3d macro3d = (VelkaData.Mesh.Mto.Macro3d) null;
          mesh.relmacr.release_2d.TryGetValue(surfaceRelease.id, out key);
          mesh.mto.macro3d.TryGetValue(key, out macro3d);
          int firstElem = macro3d.firstElem;
          // The release stiffness is placed on the macro's 3D elements before their type ids are
          // read below.
          AddElem3DStiffnessOnElem(new FilPXDS.Elements_3D.Stiffness(contacts.surface_releases[index1].release), macro3d, element_3d);
          double[] vc = (double[]) null;
          double[] vc2 = (double[]) null;
          double[] xList = (double[]) null;
          bool flag = false;
          if (surfaceRelease.rotation is Rotation rotation)
          {
            flag = true;
            xList = rotation.AssignRotationMatrixArray(false);
            xList = Functions.MatrixTransformation(surfaceRelease.rotation.AddAdditionalRotation(xList));
          }
          int modif;
          // modif is looked up by ix + 1 and is 0 when absent.
          modif = releaseMerge.data.contact_2d.contact_2d_type.TryGetValue(surfaceRelease.release.ix + 1, out FilePKON.Contact2D.ReleaseType releaseType) ? releaseType.modif : 0;
          for (int first1dElem = macro3d.first1dElem; first1dElem < macro3d.last1dElem + 1; ++first1dElem)
          {
            VelkaData.Mesh.E1dc.E1dcData e1dcData = mesh.elem0d.elements_0d_solid[first1dElem];
            int typ_pru;
            element_3d.stiffness_type_id.TryGetValue(firstElem, out typ_pru);
            int contact_type_property = 0;
            // Rigid elements get stiffness type 0 and keep contact type property 0.
            if (e1dcData.IsRigid())
              typ_pru = 0;
            else
              contact_type_property = modif;
            if (!flag && (!Functions.SequenceEqual(ref vc, e1dcData.TRX, 0.0) || !Functions.SequenceEqual(ref vc2, e1dcData.TRY, 0.0)))
            {
              vc = e1dcData.TRX;
              vc2 = e1dcData.TRY;
              xList = FortranFunctions.TransB(e1dcData.TRX, null, null, coordinete_system.Global, 0.0, e1dcData.TRY, new double?(), coordinete_system.Global, FortranFunctions.e_rotation_def.Y_by_point).Item1;
              if (surfaceRelease.rotation != null && surfaceRelease.rotation.additional_rotation != null)
              {
                xList = Functions.MatrixTransformation(xList);
                xList = Functions.MatrixTransformation(surfaceRelease.rotation.AddAdditionalRotation(xList));
              }
            }
            releaseMerge.data.contact_2d.transformation_matrix.Add(new FilePKON.TransformationMatrix(xList));
            releaseMerge.data.contact_2d.contact2d.Add(new FilePKON.Contact2D.Contact2DData(key, firstElem, e1dcData.id, e1dcData.sberna, surfaceRelease.release.ix, 0, e1dcData.from, e1dcData.to, typ_pru, contact_type_property));
            ++firstElem;
          }
        }
        for (int index = 0; index < contacts.connection.Count; ++index)
        {
          int key;
          // source holds the start and end eccentricity, dimension values each. It is allocated
          // per connection, and each element overwrites all of it in either branch below.
          int dimension = (int) VD.mesh.dimension;
          double[] source = new double[dimension * 2];
          // Only line connections produce records here; other connection kinds are passed over.
          if (contacts.connection[index] is LineConnection)
          {
            LineConnection connection = (LineConnection) contacts.connection[index];
            VelkaData.Mesh.Mto.Macro2d macro2d = (VelkaData.Mesh.Mto.Macro2d) null;
            mesh.relmacr.release_1d.TryGetValue(connection.general_id, out key);
            mesh.mto.macro2d.TryGetValue(key, out macro2d);
            if (connection.old_merge)
              macro_1d_ids.Add(key);
            Elements_2D.Stiffness stiffness = new Elements_2D.Stiffness(5);
            FillSurface(macro2d, new List<Elements_2D.Stiffness>() { stiffness }, element_2d, fileTR, (VelkaData.SurfaceSubsoil) null, new double?(), new Surface.e_alignment?(), new surface_geometry_type?(surface_geometry_type.General), filePXDS);
            switch (connection.connection_typ)
            {
              case Connection.connection_type.line_line:
              case Connection.connection_type.line_surface:
                VD.lines.GetLineById(connection.master_object);
                break;
              case Connection.connection_type.surface_line:
                VD.lines.GetLineById(connection.slave_object);
                break;
            }
            // The connection registers its own type under count + 1, while its records store
            // count, matching the ix + 1 keying of line release types.
            int count = releaseMerge.data.contact_1d.contact_1d_type.Count;
            FilePKON.Contact1D.ReleaseType releaseType = new FilePKON.Contact1D.ReleaseType(connection.components, new LineReleaseType.Pile.PileDefinition?());
            releaseMerge.data.contact_1d.contact_1d_type.Add(count + 1, new FilePKON.Contact1D.ReleaseType(connection.components, new LineReleaseType.Pile.PileDefinition?()));
            int modif = releaseType.modif;
            double[] prevTrx = (double[]) null;
            double[] prevTry = (double[]) null;
            double[] xList = (double[]) null;
            // One contact is made per contact element of the macro; for example, first1dElem 10
            // and last1dElem 14 give 5.
            int contactCount = macro2d.last1dElem - macro2d.first1dElem + 1;
            for (int index1 = 0; index1 < contactCount; ++index1)
            {
              int surfaceElem = Math.Min(macro2d.firstElem + index1, macro2d.lastElem);
              int contactElem = macro2d.first1dElem + index1;
              VelkaData.Mesh.E1dc.E1dcData e1dcData = mesh.elem0d.elements_0d_surface[contactElem];
              // Connections have no fixed rotation, so the matrix is rebuilt whenever TRX or TRY
              // changes from the previous element.
              if (!Functions.SequenceEqual(ref prevTrx, e1dcData.TRX, 0.0) || !Functions.SequenceEqual(ref prevTry, e1dcData.TRY, 0.0))
              {
                prevTrx = e1dcData.TRX;
                prevTry = e1dcData.TRY;
                xList = FortranFunctions.TransB(e1dcData.TRX, null, null, coordinete_system.Global, 0.0, e1dcData.TRY, new double?(), coordinete_system.Global, FortranFunctions.e_rotation_def.Y_by_point).Item1;
              }
              releaseMerge.data.contact_1d.transformation_matrix.Add(new FilePKON.TransformationMatrix(xList));
              int typ_pru;
              int release_id = -1;
              double[] elementVector = VD.mesh.CalcVector(e1dcData.from, e1dcData.to, true);
              // A given ecc is rotated by the element matrix and used as the start offset, and the
              // end offset subtracts the element vector from it.
              if (connection.ecc != null)
              {
                double[] rotatedEcc = Functions.MatrixXVector(xList, connection.ecc);
                for (int index4 = 0; index4 < dimension; ++index4)
                  source[index4] = rotatedEcc[index4];
                for (int index5 = 0; index5 < dimension; ++index5)
                  source[index5 + dimension] = rotatedEcc[index5] - elementVector[index5];
              }
              else
              {
                // Without ecc, both offsets are fractions of the element vector; a vector (2, 0,
                // 0) with distribution {0.5, 0.5} gives (1, 0, 0) at both ends.
                for (int index6 = 0; index6 < dimension; ++index6)
                  source[index6] = elementVector[index6] * connection.eccentricity_distribution[0];
                for (int index7 = 0; index7 < dimension; ++index7)
                  source[index7 + dimension] = elementVector[index7] * connection.eccentricity_distribution[1];
              }
              // Only a nonzero eccentricity is stored. release_id otherwise stays -1, so the
              // record receives release_id + 1: 0 for none, and the stored index + 1 otherwise.
              if (((IEnumerable<double>) source).Any<double>((Func<double, bool>) (x => x != 0.0)))
                release_id = releaseMerge.data.contact_1d.AddEccentricity(source);
              element_2d.stiffness_type_id.TryGetValue(surfaceElem, out typ_pru);
              // A rigid element gets type -1; the other elements keep the connection's type.
              int type_id = e1dcData.IsRigid() ? -1 : count;
              releaseMerge.data.contact_1d.contact1d.Add(new FilePKON.Contact1D.Contact1DData(key, surfaceElem, e1dcData.id, e1dcData.sberna, 0.0, type_id, release_id + 1, e1dcData.from, e1dcData.to, typ_pru, releaseMerge.data.contact_1d.transformation_matrix.Count - 1, modif));
            }
          }
        }
        // Merges the marked line connections, then clears the set.
        releaseMerge.MergeReleasesInIntersections(macro_1d_ids);
        macro_1d_ids.Clear();
        for (int index8 = 0; index8 < contacts.contact_solid.Count; ++index8)
        {
          int key = 0;
          // A solid contact of any other kind leaves key 0.
          switch (contacts.contact_solid[index8])
          {
            case ContactSolidBySurfaces contactSolidBySurfaces:
              key = contactSolidBySurfaces.solid.id;
              break;
            case ContactSolidBySolid contactSolidBySolid:
              key = contactSolidBySolid.solid.id;
              break;
          }
          VelkaData.Mesh.Mto.Macro3d macro3d = (VelkaData.Mesh.Mto.Macro3d) null;
          mesh.mto.macro3d.TryGetValue(key, out macro3d);
          int firstElem = macro3d.firstElem;
          double[] vc = (double[]) null;
          double[] vc2 = (double[]) null;
          double[] xList = (double[]) null;
          for (int first1dElem = macro3d.first1dElem; first1dElem < macro3d.last1dElem + 1; ++first1dElem)
          {
            VelkaData.Mesh.E1dc.E1dcData e1dcData = mesh.elem0d.elements_0d_solid_contactr[first1dElem];
            // The matrix is built from the vector between the element's two nodes with an angle of
            // pi, and is rebuilt only when TRX or TRY changes.
            if (!Functions.SequenceEqual(ref vc, e1dcData.TRX, 0.0) || !Functions.SequenceEqual(ref vc2, e1dcData.TRY, 0.0))
            {
              vc = e1dcData.TRX;
              vc2 = e1dcData.TRY;
              Functions.MatrixRotationVectorToGlobalSystem(Functions.CreateVectorAB(mesh.GetNodeCoordinate(e1dcData.from, true), mesh.GetNodeCoordinate(e1dcData.to, true)), 3.1415926535897931, out xList, true);
            }
            int typ_pru;
            // The stiffness type is read for firstElem, which this loop does not advance, so it is
            // the macro's first 3D element for every contact.
            element_3d.stiffness_type_id.TryGetValue(firstElem, out typ_pru);
            if (e1dcData.IsRigid())
              typ_pru = 0;
            releaseMerge.data.contact_3d.transformation_matrix.Add(new FilePKON.TransformationMatrix(xList));
            // The record gets the contact element index, its sberna and the distance between its
            // two nodes.
            releaseMerge.data.contact_3d.contact3d.Add(new FilePKON.Contact3D.Contact3DData(key, first1dElem, e1dcData.id, e1dcData.sberna, mesh.CalcDistance(e1dcData.from, e1dcData.to, true, (double[]) null), e1dcData.from, e1dcData.to, typ_pru));
          }
        }
      }

      /// <summary>
      /// The contact data that the old merge of line releases and line connections in their
      /// intersections works on.
      /// </summary>
      private sealed class IntersectionReleaseMerge
      {
        /// <summary>
        /// Set by Releases before any merge; the merge reads and writes its contact_1d section.
        /// </summary>
        public BlockData data;

        /// <summary>
        /// The old merge in intersections: the 1D contact elements of the given line macros that
        /// join the same two nodes, as where release lines or connections meet, get one release
        /// type made of the components of all their types, registered once for each set of types.
        /// A direction that several types give keeps the component of the type registered first;
        /// the others add their directions in the order of the direction codes. Rigid contact
        /// elements (no release type) are left as they are.
        /// </summary>
        public void MergeReleasesInIntersections(HashSet<int> macro_1d_ids)
        {
          // Nothing is merged when no macro was marked for the old merge.
          if (macro_1d_ids.Count == 0)
            return;
          FilePKON.Contact1D contact1D = this.data.contact_1d;
          // merged maps a sorted list of type ids, such as "2,5", to the combined type built for
          // it, so each set is registered once.
          Dictionary<string, int> merged = new Dictionary<string, int>();
          // Only records from the marked macros with a positive release_ix are taken, which leaves
          // out rigid ones at -1. Records are grouped by their node pair in either direction, so
          // (7, 3) and (3, 7) fall into one group.
          var intersections = contact1D.contact1d
            .Where(x => x.release_ix > 0 && macro_1d_ids.Contains(x.macro_id))
            .GroupBy(x => (Math.Min(x.node_start, x.node_end), Math.Max(x.node_start, x.node_end)))
            .ToList();
          foreach (var intersection in intersections)
          {
            List<int> types = intersection.Select(x => x.release_ix).Distinct().OrderBy(x => x).ToList();
            // A group with only one distinct type has nothing to merge.
            if (types.Count < 2)
              continue;
            string key = string.Join(",", types);
            if (!merged.TryGetValue(key, out int release_ix))
            {
              FilePKON.Contact1D.ReleaseType releaseType = new FilePKON.Contact1D.ReleaseType(new List<Spring_base>());
              foreach (int type in types)
              {
                FilePKON.Contact1D.ReleaseType t = contact1D.contact_1d_type[type];
                for (int i = 0; i < t.number_release; i++)
                {
                  // A direction code already present in the combined type is skipped, so the first
                  // type in sorted order keeps it.
                  if (releaseType.parametr.Contains(t.parametr[i]))
                    continue;
                  // position is the index of the first larger code, or -1 when no code is larger.
                  int position = releaseType.parametr.FindIndex(x => x > t.parametr[i]);
                  releaseType.AddValue(t.parametr[i], t.type_release[i], t.function_number_1[i], t.function_number_2[i], t.value[i], t.friction_1[i], t.friction_2[i], position);
                }
              }
              // The combined type gets key Count + 1, for example 9 when eight types exist.
              release_ix = contact1D.contact_1d_type.Count + 1;
              contact1D.contact_1d_type.Add(release_ix, releaseType);
              merged.Add(key, release_ix);
            }
            // Every record in the group is switched to the combined type, including those whose
            // type was already shared.
            foreach (FilePKON.Contact1D.Contact1DData contact in intersection)
              contact.release_ix = release_ix;
          }
        }
      }
    }
  }
}
