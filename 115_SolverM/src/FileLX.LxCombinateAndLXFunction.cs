/*
 * Combines several load files into one by scaling each load group with a per-file factor. It also
 * stores and restores a table of per-element strain-temperature coefficients in a versioned binary
 * block, and supplies static geometry and interpolation helpers for turning varying, free and
 * rotational loads into element loads. LxCombinate walks the source files in order, hands each
 * scaled group to its Combinate helper, merges their coefficient tables keeping first-seen values,
 * and only after the loop scales the combined member loads by those coefficients. The coefficient
 * table is shared state: ReadLoadInfoBlock and MergeStrainTempCoef fill it, UseStrainTempCoef
 * consumes it, and WriteLoadInfoBlock saves it and records the block position in header_array[17].
 * TryGetLoadValueFromVariableLoad produces a gradient, start value or plane data that
 * tryGetValuenFormVarLoadInCenterOfGravity then evaluates at an element centroid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
  public partial class FileLX
  {
    /// <summary>
    /// Equality comparer for byte-array keys; equality and hashing are delegated to
    /// SolverMc.Functions, while Compare adds an ordering that the interface itself does not
    /// require.
    /// </summary>
    [Serializable]
    public class ByteArrayKeyComparer : IEqualityComparer<byte[]>
    {
      /// <summary>
      /// Orders arrays lexicographically by unsigned byte value, like an ordinal string compare.
      /// Null sorts before any array, and when one array is a prefix of the other, the shorter
      /// sorts first. Examples: {1,2} vs {1,2,0} gives -1; {2} vs {1,9} gives 1, because the first
      /// differing byte decides before lengths are looked at.
      /// </summary>
      public int Compare(byte[]? x, byte[]? y)
      {
        if (x == null && y == null) return 0;
        if (x == null && y != null) return -1;
        if (x != null && y == null) return 1;

        int commonLen = Math.Min(x.Length, y.Length);
        for (int i = 0; i < commonLen; i++)
        {
          byte v1 = x[i];
          byte v2 = y[i];
          // porovnání bitových hodnot (stejné jako u stringu, což je asi nejvhodnější)
          int valComparisonResult = Comparer<byte>.Default.Compare(v1, v2);
          if (valComparisonResult != 0) return valComparisonResult;
        }
        if (x.Length == y.Length) return 0; // shodné pole
        else if (x.Length >= y.Length) return 1; // x pole je delší
        else return -1; // x pole je kratší
      }

      public bool Equals(byte[]? k1, byte[]? k2)
      {
        // Equality and hashing must agree, so that arrays equal under CompareTwoArrays get the
        // same hash; otherwise dictionary lookups by key miss.
        return SolverMc.Functions.CompareTwoArrays(k1, k2);
      }

      public int GetHashCode(byte[] obj)
      {
        return SolverMc.Functions.GetHashes(obj, 17, 31);
      }
    }

    /// <summary>
    /// Passes every group of each source file, scaled by the factor at the same index, to its
    /// Combinate helper with result's matching collection as target, so lx_factor needs at least
    /// lx.Count entries. Example: two files with factors 1.35 and 1.5 feed 1.35·lx[0] and 1.5·lx[1]
    /// into result for each group. Push-over loads get no factor. The strain-temperature
    /// coefficients are merged per file and applied once at the end.
    /// </summary>
    public static void LxCombinate(List<FileLX> lx, List<double> lx_factor, FileLX result, bool sum_deformation = true, bool add_def_load = false)
    {
      for (int i = 0; i < lx.Count; i++)
      {
        NodalLoad.CombinateNodalLoad(lx_factor[i], lx[i].nodal_load_force, result.nodal_load_force);
        NodalLoad.CombinateNodalEccLoad(lx_factor[i], lx[i].nodal_load_force_ecc, result.nodal_load_force_ecc);
        NodalLoad.CombinateNodalLoad(lx_factor[i], lx[i].nodal_load_deformation, result.nodal_load_deformation);
        // With add_def_load, each file's extra deformation load is fed with factor -1 into the
        // ordinary deformation group of result, regardless of lx_factor.
        if (add_def_load)
          NodalLoad.CombinateNodalLoad(-1, lx[i].nodal_load_deformation_add, result.nodal_load_deformation);
        // The extra deformation group itself is taken only from the first file, scaled by its
        // factor; later files' extra deformation loads reach result only through the -1 step
        // above.
        if (i == 0)
          NodalLoad.CombinateNodalLoad(lx_factor[i], lx[i].nodal_load_deformation_add, result.nodal_load_deformation_add);
        NodalLoad.CombinateNodalLoad(lx_factor[i], lx[i].nodal_load_mass, result.nodal_load_mass);
        NodalLoad.CombinateNodalLoad(lx_factor[i], lx[i].nodal_load_damper, result.nodal_load_damper);
        MemberLoad.CombinateMemberLoad(lx_factor[i], lx[i].member_load, result.member_load);
        MemberLoad.CombinateMemberLoad(lx_factor[i], lx[i].member_imperfection, result.member_imperfection);
        MemberLoad.CombinateMemberLoad(lx_factor[i], lx[i].member_load_ecc, result.member_load_ecc);
        MassLoad.LoadMassBase.CombinateMassLoad(lx_factor[i], lx[i].member_mass, result.member_mass);
        MassLoad.LoadMassCompoment.CombinateMassLoad(lx_factor[i], lx[i].member_mass_component, result.member_mass_component);
        MassLoad.LoadMassBase.CombinateMassLoad(lx_factor[i], lx[i].member_damper, result.member_damper);
        SurfaceLoad.CombinateLoad(lx_factor[i], lx[i].surface_load_local, result.surface_load_local);
        SurfaceLoad.CombinateLoad(lx_factor[i], lx[i].surface_load_global, result.surface_load_global);
        SurfaceLoad.CombinateLoad(lx_factor[i], lx[i].surface_load_global_projection, result.surface_load_global_projection);
        SurfaceLoad.CombinateNonlinearLoad(lx_factor[i], lx[i].surface_load_nonlinear, result.surface_load_nonlinear);
        MassLoad.LoadMassBase.CombinateMassLoad(lx_factor[i], lx[i].surface_mass, result.surface_mass);
        MassLoad.LoadMassCompoment.CombinateMassLoad(lx_factor[i], lx[i].surface_mass_component, result.surface_mass_component);
        MassLoad.LoadMassBase.CombinateMassLoad(lx_factor[i], lx[i].surface_damper, result.surface_damper);
        SurfaceLoad.CombinateLoad(lx_factor[i], lx[i].solid_load, result.solid_load);
        MassLoad.LoadMassBase.CombinateMassLoad(lx_factor[i], lx[i].solid_mass, result.solid_mass);
        MassLoad.LoadMassCompoment.CombinateMassLoad(lx_factor[i], lx[i].solid_mass_component, result.solid_mass_component);
        MassLoad.LoadMassBase.CombinateMassLoad(lx_factor[i], lx[i].solid_damper, result.solid_damper);
        // Push-over data receives the whole result and both header arrays, and no factor.
        PushOverLoad.PushOverLoadBase.CombinatePushOverLoad(lx[i].push_over, result, lx[i].header_array, result.header_array);
        NodalLoad.CombinateNodalLoadHeat(lx_factor[i], lx[i].nodal_load_thermal, result.nodal_load_thermal);
        NodalLoad.CombinateNodalLoadHeat(lx_factor[i], lx[i].nodal_load_thermal_flux, result.nodal_load_thermal_flux);
        NodalLoad.CombinateNodalLoadFluid(lx_factor[i], lx[i].nodal_load_fluid, result.nodal_load_fluid);
        NodalLoad.CombinateNodalLoadFluid(lx_factor[i], lx[i].nodal_load_fluid_flux, result.nodal_load_fluid_flux);
        MassLoad.LoadMassBase.CombinateMassLoad(lx_factor[i], lx[i].nodal_pore_pressure, result.nodal_pore_pressure);

        // Merging keeps the first value seen for each element, so earlier files in lx win over
        // later ones for the same element number.
        result.MergeStrainTempCoef(lx[i].strain_temp_coef);
      }
      // Scaling runs after the loop so each coefficient multiplies the combined member load once;
      // calling it inside the loop would rescale loads already scaled.
      result.UseStrainTempCoef();
    }

    /// <summary>
    /// Reads the block written by WriteLoadInfoBlock. It starts with a long version (only 1 is
    /// accepted; anything else throws) and a long entry count, then a table of longs whose entry 2
    /// is the offset of the strain-temperature sub-block. That sub-block holds three ints
    /// (sub-version, item count, item stride), followed by items whose first 4 bytes are the
    /// element number and next 8 the coefficient.
    /// </summary>
    public void ReadLoadInfoBlock(byte[] array, int adress)
    {
      // Non-positive addresses, including the -1 marker and 0, skip reading and leave
      // strain_temp_coef untouched.
      if (adress > 0) // -1 = blok neexistuje
      {
        int run = adress;
        long ver = BitConverter.ToInt64(array, run);
        run += 8;

        if (ver == 1) // verze
        {
          long info_arr_lenght = BitConverter.ToInt64(array, run);
          run += 8;
          // The table is converted from adress itself, not from run, so its first two entries are
          // the version and count again and entry 2 is the sub-block offset.
          var long_array = SolverMc.Functions.ConvertByteToLongList(array, adress, (int)info_arr_lenght);

          // A non-positive offset means the writer stored no coefficient sub-block.
          if (long_array[2] > 0)
          {
            run = (int)long_array[2];
            int block_ver = BitConverter.ToInt32(array, run);
            run += 4;
            int count = BitConverter.ToInt32(array, run);
            run += 4;
            int item_lenght = BitConverter.ToInt32(array, run);
            run += 4;

            for (int i = 0; i < count; i++)
            {
              int element_number = BitConverter.ToInt32(array, run);
              double strain_temp_coef_value = BitConverter.ToDouble(array, run + 4);
              // Existing keys keep their value, so coefficients already present, and the first of
              // any duplicate element numbers in the file, take precedence.
              if(!strain_temp_coef.ContainsKey(element_number))
                strain_temp_coef.Add(element_number, strain_temp_coef_value);  //DICTIONARY

              // Advancing by the stored stride rather than by a fixed 12 keeps the loop aligned
              // with whatever item size the writer declared.
              run += item_lenght;
            }
          }
        }
        else
          throw new Exception("Unsupported version of the LoadFile info block, some old calculation data are not from the compatible versions of the software!");
      }
    }

    /// <summary>
    /// Writes only when there is at least one coefficient; otherwise nothing is written and
    /// header_array[17] keeps its old value. Layout: four longs {version 1, entry count 4,
    /// sub-block offset, -1}, then ints 1, count and 12, then count pairs of int element number and
    /// double coefficient in ascending key order. Example: coefficients {3: 0.5, 7: 1.2} are
    /// written as 1, 2, 12, 3, 0.5, 7, 1.2.
    /// </summary>
    public void WriteLoadInfoBlock(BinaryWriter bw)
    {
      long start_poss = bw.BaseStream.Position;

      if((strain_temp_coef?.Count ?? 0) > 0)  //položky důležitě a nutné
      {
        List<KeyValuePair<int, double>> linq_strain_temp_coef = strain_temp_coef.ToList();

        // Offset slot [2] starts as -1 and is patched once the sub-block position is known; slot
        // [3] stays -1.
        long[] info_block_data = new long[] { (long)1, (long)4, -1, -1 };
        long info_block_adress = bw.BaseStream.Position;
        SolverMc.Functions.Write(bw, info_block_data);

        info_block_data[2] = bw.BaseStream.Position;

        bw.Write(1);
        bw.Write((int)linq_strain_temp_coef.Count);
        // 12 is the item stride: a 4-byte int key plus an 8-byte double value, matching the two
        // writes per item below.
        bw.Write((int)12);

        for (int i = 0; i < linq_strain_temp_coef.Count; i++)
        {
          bw.Write(linq_strain_temp_coef[i].Key);
          bw.Write(linq_strain_temp_coef[i].Value);
        }

        // Writes the four header longs again at info_block_adress, now with the real sub-block
        // offset in slot [2].
        SolverMc.Functions.WriteToPos(bw, info_block_adress, info_block_data);

        // Header slot 17 receives the block's start position, narrowed to int, which is the
        // address ReadLoadInfoBlock later takes.
        header_array[17] = (int)start_poss;
      }
    }

    /// <summary>
    /// Adds only element numbers not yet present, so values already in strain_temp_coef always win
    /// over the input.
    /// </summary>
    public void MergeStrainTempCoef(SortedDictionary<int, double> input_strain_temp_coef)
    {
      foreach (KeyValuePair<int, double> item in input_strain_temp_coef)
      {
        if (!strain_temp_coef.ContainsKey(item.Key))
          strain_temp_coef.Add(item.Key, item.Value);
      }
    }

    /// <summary>
    /// Multiplies the values of every member load and eccentric member load whose load_type is 1
    /// and whose element has a coefficient; other loads stay as they are. Because it multiplies in
    /// place, each call scales again: a coefficient of 2 applied twice turns 10 into 40.
    /// </summary>
    public void UseStrainTempCoef()
    {
      if (strain_temp_coef.Count > 0)
      {
        for (int i = 0; i < member_load.Count; i++)
        {
          if (member_load[i].load_type == 1 && strain_temp_coef.TryGetValue(member_load[i].element_number, out double coef))
            member_load[i].MultiplyValues(coef);
        }
        for (int i = 0; i < member_load_ecc.Count; i++)
        {
          if (member_load_ecc[i].load_type == 1 && strain_temp_coef.TryGetValue(member_load_ecc[i].element_number, out double coef))
            member_load_ecc[i].MultiplyValues(coef);
        }
      }
    }

    [Serializable]
    public partial class LXFunction
    {

      /// <summary>
      /// Picks which of LX's surface-load dictionaries a load belongs to. Element maps to the
      /// global one and Projection to the global projected one; null or any other value falls back
      /// to the local one. The dictionary itself is returned, so adding to it changes LX.
      /// </summary>
      public static SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> surface_type(projection? projection, FileLX LX, bool rotation = false)
      {
        SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> load = LX.surface_load_local;
        if (projection.HasValue)
        {
          if (projection == VelkaData.projection.Element)
          {
            load = LX.surface_load_global;
          }
          else if (projection == VelkaData.projection.Projection)
          {
            load = LX.surface_load_global_projection;
          }
        }
        return load;
      }

      /// <summary>
      /// Interpolates linearly a load that varies along one global axis, at the centroid's
      /// coordinate on that axis, by scanning neighbouring point pairs. The interpolation branch
      /// expects the coordinates to fall from one point to the next. Example: coordinates {10, 0}
      /// with coefficients {2, 4} at coordinate 5 give 2 + (10 − 5)·(4 − 2)/(10 − 0) = 3. When no
      /// pair brackets the coordinate, 0 is returned.
      /// </summary>
      public static double ValueOfVaryingLoadInDirectionOnGravityCenter(VaryingLoad_in_direction v, double[] gravity_center) //hodnota zatížení ve směru
      {
        double value = 0; // kdyz neni v rozsahu souradnic - vraci 0
        // DirectionPozition turns x, y, z into index 0, 1, 2 of the centroid array.
        double gravity_center_direction_value = gravity_center[DirectionPozition(v.direction)];
        if (v.coordinate_dis.First() >= gravity_center_direction_value || v.coordinate_dis.Last() <= gravity_center_direction_value)
        {
          int i = 0;
          bool found = false;
          while (i < v.coordinate_dis.Length - 1 && !found)
          {
            if (v.coordinate_dis[i] == gravity_center_direction_value)
            {
              value = v.coef[i];
              found = true;
            }
            else if (v.coordinate_dis[i] > gravity_center_direction_value && v.coordinate_dis[i + 1] < gravity_center_direction_value)
            {
              value = v.coef[i] + (v.coordinate_dis[i] - gravity_center_direction_value) * (v.coef[i + 1] - v.coef[i]) /
                      (v.coordinate_dis[i] - v.coordinate_dis[i + 1]);
              found = true;
            }
            else
              i++;
          }
        }
        return value;
      }

      /// <summary>
      /// Evaluates a load that varies with angle around a cylinder axis, at the centroid TEZ. It
      /// finds the axis point PP at TEZ's z, takes the planar direction from PP to TEZ, converts it
      /// to an angle measured from start_angle, and interpolates alfa_coeff over alfa. Example:
      /// alfa {0, π} with coefficients {1, 3} and an angle of π/2 give 1 + (0 − π/2)·(3 − 1)/(0 −
      /// π) = 2. When both axis nodes share the same z, 0 is returned.
      /// </summary>
      public static double ValueOfVaryingLoadAlongPerimeterOnGravityCenter(VaryingLoad_along_perimeter v, double[] TEZ)
      {//urcit hodnotu uprostřed cyindru na tezisti
        double value = 0; // kdyz neni v rozsahu souradnic - vraci 0
        double[] axis_node_1 = v.axisnode1;
        double[] axis_node_2 = v.axisnode2;
        double start_axis = v.start_angle;

        double delta_z = axis_node_2[2] - axis_node_1[2];
        double[] PP = new double[3];
        if (delta_z != 0)
        {
          PP[2] = TEZ[2];
          // PP lies on the line through the two axis nodes, reached from axis node 2 in proportion
          // to the z difference.
          PP[0] = axis_node_2[0] - ((axis_node_2[0] - axis_node_1[0]) / delta_z) * (axis_node_2[2] - PP[2]);
          PP[1] = axis_node_2[1] - ((axis_node_2[1] - axis_node_1[1]) / delta_z) * (axis_node_2[2] - PP[2]);

          double vzdalenost = VelkaData.Mesh.CalcDistanceTwoPoints(TEZ, PP, true, true, false);
          // X and Z are the x and y components of the unit vector from PP to TEZ, so Atan2 gives
          // the angle in the xy plane.
          double Z = (TEZ[1] - PP[1]) / vzdalenost;
          double X = (TEZ[0] - PP[0]) / vzdalenost;
          double alfa_to_find = Math.Atan2(Z, X) - start_axis;

          double pi = Math.PI;
          double min = Math.Min(v.alfa.First(), v.alfa.Last());
          double max = Math.Max(v.alfa.First(), v.alfa.Last());
          int count = 0;
          // Shifts the angle by a full turn at most twice toward the range spanned by the first
          // and last alfa, because Atan2 returns values in (−π, π] while alfa may use another
          // window; e.g. −π/2 with alfa from 0 to 2π becomes 3π/2.
          while ((min > alfa_to_find || max < alfa_to_find) && count < 2)
          {
            if (alfa_to_find < min)
              alfa_to_find += (2 * pi);
            if (alfa_to_find > max)
              alfa_to_find -= (2 * pi);
            count++;
          }

          int i = 0;
          bool found = false;
          // The interpolation branch needs alfa ascending; an angle outside all pairs leaves value
          // at 0.
          while (i < v.alfa.Count - 1 && !found)
          {
            if (v.alfa[i] == alfa_to_find)
            {
              value = v.alfa_coeff[i];
              found = true;
            }
            else if (v.alfa[i] < alfa_to_find && v.alfa[i + 1] > alfa_to_find)
            {
              value = v.alfa_coeff[i] + (v.alfa[i] - alfa_to_find) * (v.alfa_coeff[i + 1] - v.alfa_coeff[i]) /
                      (v.alfa[i] - v.alfa[i + 1]);
              found = true;
            }
            else
              i++;
          }
        }
        return value;
      }

      /// <summary>
      /// Returns coordinates for a load's defining nodes. Without a free-load dictionary, the mesh
      /// is asked for each node id, and a null nodes array gives an empty list. With the
      /// dictionary, each id is looked up under its negated value, so free-load points are keyed by
      /// negative ids, and a missing id throws. A null nodes array then returns every stored point
      /// in the dictionary's enumeration order.
      /// </summary>
      public static List<double[]> VariableLoadCoordinateNodes(int[] nodes, VelkaData.Mesh mesh, Dictionary<int, double[]>? coordinate_free_load = null)
      {
        List<double[]> coordinate = new List<double[]>();
        if (coordinate_free_load == null)
        {
          if (nodes != null)
          {
            for (int i = 0; i < nodes.Length; i++)
            {
              coordinate.Add(mesh.GetNodeCoordinate(nodes[i]));
            }
          }
        }
        else
        {
          if (nodes != null)
          {
            for (int i = 0; i < nodes.Length; i++)
            {
              double[]? coord;
              if (!coordinate_free_load.TryGetValue(-nodes[i], out coord))
                throw new Exception("Wrong node id on freeload!!! node id:" + nodes[i].ToString());
              else
                coordinate.Add(coord);
            }
          }
          else
          {
            coordinate = coordinate_free_load.Values.ToList();
          }
        }
        return coordinate;
      }

      /// <summary>
      /// Splits a point list into two arrays holding the components at indices plane_1 and plane_2;
      /// e.g. plane_1 = 0, plane_2 = 2 and point (1, 5, 7) give 1 and 7. It always returns true,
      /// and an index past a point's length throws.
      /// </summary>
      public static bool TryGetCoordinatePlane(int plane_1, int plane_2, List<double[]> coordinate, out double[] coordinate_1, out double[] coordinate_2)
      {
        bool result = true;
        int count = coordinate.Count;
        coordinate_1 = new double[count];
        coordinate_2= new double[count];
        for (int i = 0; i < count; i++)
        {
          coordinate_1[i] = coordinate[i][plane_1];
          coordinate_2[i] = coordinate[i][plane_2];
        }
        return result;

      }

      /// <summary>
      /// Signed area from the trapezoid formula over consecutive point pairs in the two chosen
      /// coordinates. Only pairs i, i+1 are summed, so the closing edge is included only when the
      /// last point repeats the first. Example: (0,0),(1,0),(1,1),(0,1),(0,0) gives −2·0.5 = −1, so
      /// a counter-clockwise outline comes out negative and a clockwise one positive.
      /// </summary>
      public static double AreaFromPolygonNodes(List<double[]> coordinate, int pozice_1, int pozice_2)
      {
        double Area = 0;
        for (int i = 0, k = coordinate.Count - 1; i < k; i++)
          Area += (coordinate[i + 1][pozice_1] - coordinate[i][pozice_1]) * (coordinate[i + 1][pozice_2] + coordinate[i][pozice_2]);
        Area *= 0.5;
        return Area;
      }

      /// <summary>
      /// Expresses node_coordinate relative to pp_coordinate and rotates it by rotation_tr, read as
      /// a row-major 3×3 matrix (rows 0–2, 3–5, 6–8). When CompareTwoValues finds the diagonal sum
      /// equal to 3 within 1e-6, only the shift is applied.
      /// </summary>
      public static double[] transformation_coordinate(double[] pp_coordinate, double[] rotation_tr, double[] node_coordinate)
      {
        double[] coordinate = new double[3];
        if (SolverMc.Functions.CompareTwoValues((rotation_tr[0] + rotation_tr[1 + 3] + rotation_tr[2 + 6]), 3, 1e-6))
        {
          coordinate[0] = node_coordinate[0] - pp_coordinate[0];
          coordinate[1] = node_coordinate[1] - pp_coordinate[1];
          coordinate[2] = node_coordinate[2] - pp_coordinate[2];
        }
        else
        {
          coordinate[0] = (node_coordinate[0] - pp_coordinate[0]) * rotation_tr[0] + (node_coordinate[1] - pp_coordinate[1]) * rotation_tr[1] + (node_coordinate[2] - pp_coordinate[2]) * rotation_tr[2];
          coordinate[1] = (node_coordinate[0] - pp_coordinate[0]) * rotation_tr[3] + (node_coordinate[1] - pp_coordinate[1]) * rotation_tr[4] + (node_coordinate[2] - pp_coordinate[2]) * rotation_tr[5];
          coordinate[2] = (node_coordinate[0] - pp_coordinate[0]) * rotation_tr[6] + (node_coordinate[1] - pp_coordinate[1]) * rotation_tr[7] + (node_coordinate[2] - pp_coordinate[2]) * rotation_tr[8];
        }
        return coordinate;
      }

      /// <summary>
      /// Classifies a point against a polygon in the plane of the two coordinate indices. The
      /// result is Node if the point coincides with a vertex, Line if it lies on an edge, OutSide
      /// if it sits on different sides of two edges, and Element otherwise. The tolerance is the
      /// first edge's length times 1e-9; e.g. an edge of 2 gives 2e-9.
      /// </summary>
      public static FreeLoad.pozition_force PozitionOnSurface(int plane_id_1, int plane_id_2, double[] force_coordinate, List<double[]> coordinate_element)
      {
        FreeLoad.pozition_force pozition = FreeLoad.pozition_force.Element;
        double presnost = 1E-9;
        double toleration = (Math.Sqrt(Math.Pow(coordinate_element[1][plane_id_1] - coordinate_element[0][plane_id_1], 2) +
                                       Math.Pow(coordinate_element[1][plane_id_2] - coordinate_element[0][plane_id_2], 2))) * presnost;

        int c = coordinate_element.Count;
        List<double> x_clen = new List<double>();
        List<double> y_clen = new List<double>();
        for (int i = 0; i < c; i++)
        {
          x_clen.Add(coordinate_element[i][plane_id_1] - force_coordinate[plane_id_1]);
          y_clen.Add(coordinate_element[i][plane_id_2] - force_coordinate[plane_id_2]);
          // Setting i past c ends the scan at the first matching vertex. The offset lists are then
          // incomplete, which does not matter because the edge test is skipped for Node.
          if (CoordinateOnInerval(toleration, force_coordinate[plane_id_1], force_coordinate[plane_id_2], coordinate_element[i][plane_id_1], coordinate_element[i][plane_id_2]))
          {//load is on node
            pozition = FreeLoad.pozition_force.Node;
            i = c + 1;
          }
        }

        if (pozition != FreeLoad.pozition_force.Node)
        {//load is on or in element
          // Repeating the first offset closes the polygon, so the last edge pairs vertex c−1 with
          // vertex 0.
          x_clen.Add(x_clen.First());
          y_clen.Add(y_clen.First());
          bool vetsi = false;
          bool b = false;
          bool prvni = true;
          for (int i = 0; i < c; i++)
          {
            // Cross product of the offsets to two consecutive vertices; its sign tells which side
            // of that edge the point is on.
            double determinant = x_clen[i] * y_clen[i + 1] - y_clen[i] * x_clen[i + 1];
            // A near-zero value marks Line but keeps scanning, so a later sign change can still
            // turn the result into OutSide.
            if (determinant > -toleration && determinant < toleration)
            {//load is on line
              pozition = FreeLoad.pozition_force.Line;
            }
            else
            {
              if (determinant > 0)
                b = true;
              else
                b = false;

              // The first non-zero sign is the reference; any later edge with the other sign means
              // the point is outside, and the loop stops.
              if (prvni)
              {
                vetsi = b;
                prvni = false;
              }
              else if (vetsi != b)
              {
                pozition = FreeLoad.pozition_force.OutSide;
                i = c;
              }
            }
          }
        }
        return pozition;
      }

      public static bool TryGetLoadValueFromVariableLoad(LoadDistribution? load_distribution, double[] values_x, List<double[]> nodes, double[] axis_node_1, //načtení hodnot z habijuceho zatizeni
        double[] axis_node_2, direction? lin_dir, out double start_values, out double gradient, out double[]? soucinPQR, out double[]? P, out double[]? jednot, out int dir_lin_pozition)
      {
        // Prepares the parameters that tryGetValuenFormVarLoadInCenterOfGravity evaluates later.
        // All outputs start at 0, null or −1, which is what Uniform and a null distribution
        // return. Linear gives the slope along lin_dir between the first two nodes: values {2, 6}
        // over nodes 4 apart give gradient 1 and start value 2. ThreeNodes fills plane data from
        // the first three nodes. The method always returns true.
        gradient = 0;
        start_values = 0;
        soucinPQR = null;
        P = null;
        jednot = null;
        dir_lin_pozition = -1;

        if (load_distribution != null)
        {
          double dist_first_node = 0;
          double dist_second_node = 0;
          if (load_distribution == LoadDistribution.Uniform)
          {//empty values are gradient = 0; start_values = 0;
          }
          else if (load_distribution == LoadDistribution.Linear)
          {
            dir_lin_pozition = DirectionPozition(lin_dir);
            dist_first_node = nodes[1][dir_lin_pozition] - nodes[0][dir_lin_pozition];
            gradient = (values_x[1] - values_x[0]) / dist_first_node; //standardni rovnice primky y=kx+q
            start_values = values_x[0];
          }
          else if (load_distribution == LoadDistribution.ThreeNodes)
          {
            SurfaceLoad.SurfaceLoadBase.TryGetDataForceOnSurface3Points(nodes[0], nodes[1], nodes[2], values_x, out soucinPQR, out P, out jednot);
          }
          else if (load_distribution == LoadDistribution.Circle)
          {
            // With a cylinder axis, the value is linear in distance from the axis and start_values
            // is extrapolated to distance 0: nodes at distances 1 and 3 with values 2 and 6 give
            // gradient 2 and start value 0.
            if (axis_node_1 != null) //prevzeti valueze je-li definovano cyliner
            {
              dist_first_node = GetDistanceAxisToNode(axis_node_1, axis_node_2, nodes[0]);
              dist_second_node = GetDistanceAxisToNode(axis_node_1, axis_node_2, nodes[1]);
              gradient = (values_x[1] - values_x[0]) / (dist_second_node - dist_first_node); //standardni rovnice primky y=kx+q
              start_values = values_x[0] - gradient * dist_first_node;
            }
            else //kartezske souradnice
            {
              // Without an axis, axis_node_2[0] serves as the length over which the value changes,
              // and the start value is the first value.
              gradient = (values_x[1] - values_x[0]) / axis_node_2[0]; //standardni rovnice primky y=kx+q
              start_values = values_x[0];
            }
          }
        }
        return true;
      }

      //hodnota v tezisti
      public static bool tryGetValuenFormVarLoadInCenterOfGravity(int[]? nodes, double[] values_x, double[] axis_node_1, double[] axis_node_2, //načtení hodnot v tezisti elementu
        double gradient, double start_values, double lc_factor, double[] teziste, double[]? soucinPQR, double[]? P, double[]? jednot, direction? dir, int dir_lin_pozition, VelkaData.Mesh mesh, out double[] values)
      {

        // Evaluates the prepared variable load at the centroid teziste and spreads it into a
        // three-component vector by dir through SolidLoadForceValue. Without an axis, three nodes
        // use the plane data, and any other count uses the linear slope from the mesh coordinate
        // of nodes[0] (node ids are 1-based, hence −1). With an axis, the value is start_values
        // plus gradient times the centroid's axis distance. A null nodes array returns a zero
        // vector, and the method always returns true.
        double value = 0;
        values = new double[3];
        if (nodes != null)
        {
          if (axis_node_1 == null)
          {
            if (nodes.Length == 3)
              value = FileLX.SurfaceLoad.SurfaceLoadBase.GetValueForSurfaceLoad3Node(teziste, soucinPQR, P, jednot);
            else
              value = values_x[0] + gradient * (teziste[dir_lin_pozition] - mesh.xyz.node[nodes[0] - 1, dir_lin_pozition]);
          }
          else
          {
            value = start_values + gradient * GetDistanceAxisToNode(axis_node_1, axis_node_2, teziste); //cyliner
          }

          values = FileLX.SolidLoad.SolidLoadBase.SolidLoadForceValue(value, dir, 3);
        }
        return true;
      }

      ///////////////////////////////////////////////////////// Uloha s rotujicim telesem ///////////////////////////////////

      public static void FillLoadRotatyMotionMember(VelkaData.Materials mats, double[] acceleration, double[] velocity, double acceleration_of_gravity, double[] axis_node_1,
                                                  double[] axis_node_2, ElementsSpecialChar ESC, List<MemberLoad.MemberLoadBase> load, VelkaData.Mesh mesh, List<Member> member)
      {
        // Adds a line load from rotation about the axis through axis_node_1 and axis_node_2 to
        // each beam element of each member. At each end node the magnitudes are
        // −r·γ/g·acceleration[0] and r·γ/g·velocity[0]², where r is the node's distance from the
        // axis and γ the specific weight; only index 0 of acceleration and velocity is used.
        // Example: r = 2, γ = 78.5, g = 9.81 and velocity[0] = 3 give about 144.0 for the velocity
        // part.
        for (int i = 0; i < member.Count; i++)
        {
          VelkaData.Mesh.Mto.Macro1d b = mesh.mto.GetMacro1d(member[i].id);
          // The specific weight comes from the start section of the member's first part and is
          // used for every element of the member.
          MemberSection start_section = member[i].parts.First().start_section;
          // Element ids run from firstElem to lastElem inclusive, and the beam table is indexed by
          // id − 1.
          for (int element_id = b.firstElem; element_id < b.lastElem + 1; element_id++)
          {
            double[,] velocity_direction = new double[2,3];
            for (int j = 0; j < 2; j++)
            {
              int nodeid = mesh.elem1d.beam[element_id - 1, j];
              double[] coordinate = mesh.GetNodeCoordinate(nodeid);
              double distance = GetDistanceAxisToNode(axis_node_1, axis_node_2, coordinate);
              // A node on the axis keeps a zero row, so that end of the load is zero.
              if (distance != 0)
              {
                Sections.TryGetAreaAndSpecificWeight(start_section, Sections.e_type.Weight, mats, ESC, out _, out _, out double specific_weight, false, element_id);
                double acceleration_value = -distance * specific_weight / acceleration_of_gravity * acceleration[0];
                double velocity_value = distance * specific_weight / acceleration_of_gravity * velocity[0] * velocity[0];

                // The first cross product, and the cross product of it with the axis vector, give
                // the two directions. Each is scaled to unit length, and both parts are summed
                // into one vector per end node.
                double[] direction_velocity_acceleration = SolverMc.Functions.VectorSoucin(coordinate, axis_node_1, axis_node_2); //smer zrychleni a rychlosti
                double[] vector_axis = SolverMc.Functions.CreateVectorAB(axis_node_1, axis_node_2);  //rovnoběžný vektor s osou rotace
                double[] direction_velocity = SolverMc.Functions.VectorSoucin(direction_velocity_acceleration, vector_axis); //smer rychlosti
                double size_accelereation = Math.Sqrt(direction_velocity_acceleration[0] * direction_velocity_acceleration[0]
                                                    + direction_velocity_acceleration[1] * direction_velocity_acceleration[1]
                                                    + direction_velocity_acceleration[2] * direction_velocity_acceleration[2]);  //velikost vektoru
                double size_velocity = Math.Sqrt(direction_velocity[0] * direction_velocity[0]
                                               + direction_velocity[1] * direction_velocity[1]
                                               + direction_velocity[2] * direction_velocity[2]);  //velikost vektoru
                for (int ii = 0; ii < 3; ii++)
                {
                  direction_velocity_acceleration[ii] = direction_velocity_acceleration[ii] / size_accelereation;
                  direction_velocity[ii] = direction_velocity[ii] / size_velocity;
                  velocity_direction[j, ii] = acceleration_value * direction_velocity_acceleration[ii] + velocity_value * direction_velocity[ii];
                }
              }
            }

            for (int ii = 0; ii < 3; ii++)
            {
              // One load per global component is added, with direction code −1, −2 or −3 for x, y,
              // z, carrying the start and end node values; a component that is zero at both ends
              // adds nothing.
              if (velocity_direction[0, ii] != 0 || velocity_direction[1, ii] != 0)  //pokud jsou oba dve hodnoty nule není zadavat zatizeni
                load.Add(new MemberLoad.MemberLoadBase(element_id, 0, 0, -(1 + ii), 3, velocity_direction[0, ii], velocity_direction[1, ii], 0, 1));
            }
          }
        }
      }

      public static void FillLoadRotatyMotionSurface(double[] acceleration, double[] velocity, double acceleration_of_gravity, double[] axis_node_1,
                                                  double[] axis_node_2, SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> surface_load_local, VelkaData.Mesh mesh,
                                                  List<Surface> surface, model_type model_type, FileTR fileTR, FilPXDS filPXDS, 
                                                  VelkaData.Materials mat, Sections sections, ElementsSpecialChar ESC)
      {
        // Applies the same rotation load to surface elements, evaluated once at each element
        // centroid and stored in surface_load_local. Surfaces missing from the macro2d map are
        // skipped. The weight comes from the element's stiffness entry, using H_own_load when set
        // and H otherwise.
        for (int i = 0; i < surface.Count; i++)
        {
          VelkaData.Mesh.Mto.Macro2d a;
          if (mesh.mto.macro2d.TryGetValue(surface[i].id, out a))
            for (int j = 0; j < a.lastElem - a.firstElem + 1; j++)
            {
              int element_id = a.firstElem + j;
              GetCoordinateSurfaceNodes(element_id, mesh, out List<double> xr, out List<double> yr, out List<double> zr);
              TryGetAreaSurface(element_id, null, mesh, out double Area, true, true, true);
              double[] TEZ_plosky = new double[3];
              SolverMc.Functions.teziste_pxtyt(xr.Count, xr.ToArray(), yr.ToArray(), zr.ToArray(), out double TEZ_ob_disc, out TEZ_plosky[0], out TEZ_plosky[1], out TEZ_plosky[2]);

              // TEZ starts as a zero vector and becomes the load vector. It is added for every
              // element, so an element whose centroid lies on the axis still gets a zero load
              // entry.
              double[] TEZ = new double[3];
              double distance = GetDistanceAxisToNode(axis_node_1, axis_node_2, TEZ_plosky);
              if (distance != 0)
              {
                filPXDS.element_2D.stiffness_type_id.TryGetValue(element_id, out int id_stiff);
                FilPXDS.Elements_2D.Stiffness stiff = FilPXDS.Elements_2D.GetStiffnesByValue(filPXDS.element_2D.stiffness, id_stiff);
                double specific_weight = Sections.GetSectionWeight(element_id, surface[i].GetSurfaceSectionId(element_id), stiff.H_own_load ?? stiff.H, stiff, sections, mat, ESC);
                double acceleration_value = -distance * specific_weight / acceleration_of_gravity * acceleration[0];
                double velocity_value = distance * specific_weight / acceleration_of_gravity * velocity[0] * velocity[0];

                double[] direction_velocity_acceleration = SolverMc.Functions.VectorSoucin(TEZ_plosky, axis_node_1, axis_node_2); //smer zrychleni a rychlosti
                double[] vector_axis = SolverMc.Functions.CreateVectorAB(axis_node_1, axis_node_2);  //rovnoběžný vektor s osou rotace
                double[] direction_velocity = SolverMc.Functions.VectorSoucin(direction_velocity_acceleration, vector_axis); //smer rychlosti
                double size_accelereation = Math.Sqrt(direction_velocity_acceleration[0] * direction_velocity_acceleration[0]
                                                    + direction_velocity_acceleration[1] * direction_velocity_acceleration[1]
                                                    + direction_velocity_acceleration[2] * direction_velocity_acceleration[2]);  //velikost vektoru
                double size_velocity = Math.Sqrt(direction_velocity[0] * direction_velocity[0]
                                               + direction_velocity[1] * direction_velocity[1]
                                               + direction_velocity[2] * direction_velocity[2]);  //velikost vektoru
                for (int ii = 0; ii < 3; ii++)
                {
                  direction_velocity_acceleration[ii] = direction_velocity_acceleration[ii] / size_accelereation;
                  direction_velocity[ii] = direction_velocity[ii] / size_velocity;
                  TEZ[ii] = TEZ[ii] + acceleration_value * direction_velocity_acceleration[ii] + velocity_value * direction_velocity[ii];
                }
              }

              // The size array for element-projection loads depends on model_type; the load vector
              // itself has three components.
              int[] totalsize = SurfaceLoad.GetSizeForceAndDeformationArray(model_type, projection.Element);
              double[] totalvalues = TEZ;
              SurfaceLoad.SurfaceLoadBase.AddLoad(element_id, totalsize, totalvalues, null, surface_load_local);
            }
        }
      }

      public static void FillLoadRotatyMotionSolid(VelkaData.Materials mats, double[] acceleration, double[] velocity, double acceleration_of_gravity, double[] axis_node_1,//rotacni uloha s pevnym telesem
                                                  double[] axis_node_2, ElementsSpecialChar ESC, SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> load, VelkaData.Mesh mesh, List<Solid> solid)
      {
        // Applies the same rotation load to solid elements at each element centroid, taking the
        // specific weight from the solid's material together with the water and fluid-flow
        // settings in ESC. Each element gets an entry with size {3, 3} and a zero size array, even
        // when its centroid is on the axis and the vector stays zero.
        for (int i = 0; i < solid.Count; i++)
        {
          mesh.mto.macro3d.TryGetValue(solid[i].id, out VelkaData.Mesh.Mto.Macro3d a);
          for (int j = 0; j < a.lastElem - a.firstElem + 1; j++)
          {
            int element_id = a.firstElem + j;
            SolidLoad.SolidLoadBase.TryGetObjematezisteTelesa(element_id, mesh, out double[] teziste, out double vol);
            double[] size = new double[3];
            double[] totalvalues = new double[3];
            double distance = GetDistanceAxisToNode(axis_node_1, axis_node_2, teziste);
            if (distance != 0)
            {
              double specific_weight = Material.TakeMaterial(3, element_id, solid[i].physical_properties.GetMaterial(mats), null, ref ESC, ESC.solid_temperature_water)
                                               .GetSpecificWeight(false, ElementsSpecialChar.GetWater(element_id, ESC.solid_temperature_water), ESC.FluidFlowDependency);
              double acceleration_value = -distance * specific_weight / acceleration_of_gravity * acceleration[0];
              double velocity_value = distance * specific_weight / acceleration_of_gravity * velocity[0] * velocity[0];

              double[] direction_velocity_acceleration = SolverMc.Functions.VectorSoucin(teziste, axis_node_1, axis_node_2); //smer zrychleni a rychlosti
              double[] vector_axis = SolverMc.Functions.CreateVectorAB(axis_node_1, axis_node_2);  //rovnoběžný vektor s osou rotace
              double[] direction_velocity = SolverMc.Functions.VectorSoucin(direction_velocity_acceleration, vector_axis); //smer rychlosti
              double size_accelereation = Math.Sqrt(direction_velocity_acceleration[0] * direction_velocity_acceleration[0]
                                                  + direction_velocity_acceleration[1] * direction_velocity_acceleration[1]
                                                  + direction_velocity_acceleration[2] * direction_velocity_acceleration[2]);  //velikost vektoru
              double size_velocity = Math.Sqrt(direction_velocity[0] * direction_velocity[0]
                                             + direction_velocity[1] * direction_velocity[1]
                                             + direction_velocity[2] * direction_velocity[2]);  //velikost vektoru
              for (int ii = 0; ii < 3; ii++)
              {
                direction_velocity_acceleration[ii] = direction_velocity_acceleration[ii] / size_accelereation;
                direction_velocity[ii] = direction_velocity[ii] / size_velocity;
                totalvalues[ii] = totalvalues[ii] + acceleration_value * direction_velocity_acceleration[ii] + velocity_value * direction_velocity[ii];
              }
            }
            int[] totalsize = new int[] { 3, 3 };
            SurfaceLoad.SurfaceLoadBase.AddLoad(element_id, totalsize, totalvalues, size, load);
          }
        }
      }

      public static int DirectionPozition(direction? dir)
      {
        // Maps x, y, z to 0, 1, 2; null and every other direction give −1, which callers use as an
        // array index, so they must pass a translational direction.
        int smer = -1;
        if (dir == direction.x)
          smer = 0;
        else if (dir == direction.y)
          smer = 1;
        else if (dir == direction.z)
          smer = 2;
        return smer;
      }

      public static int DirectionPozitionAdd(direction? dir)
      {
        // Extends the map with the rotations phi_x, phi_y and phi_z as 3, 4 and 5; other values
        // and null give −1.
        int smer = -1;
        if (dir == direction.x)
          smer = 0;
        else if (dir == direction.y)
          smer = 1;
        else if (dir == direction.z)
          smer = 2;
        else if (dir == direction.phi_x)
          smer = 3;
        else if (dir == direction.phi_y)
          smer = 4;
        else if (dir == direction.phi_z)
          smer = 5;
        return smer;
      }

      public static void GetDirectionForce(direction? dir, out bool dir_x, out bool dir_y, out bool dir_z)
      {
        // Returns flags that are true for every axis except the one named by dir; e.g. direction.y
        // gives true, false, true. Null or a rotational direction leaves all three true.
        dir_x = true;
        dir_y = true;
        dir_z = true;

        if (dir != null)
        {
          if (dir == direction.x)
            dir_x = false;
          else if (dir == direction.y)
            dir_y = false;
          else if (dir == direction.z)
            dir_z = false;
        }
      }

    }
  }
}
