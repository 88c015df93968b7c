using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;

namespace SolverM
{
    /// <summary>
    /// name.CS_I, the input of the cross-section engine beside the section geometry, little-endian: section
    /// type (int), mesh size (double, -1 unset), gradient mesh on lines (int number, double ratio; 0 and 0 when
    /// none), the section properties and the coefficients the user gave (7 doubles each, -1 unset; all -1
    /// without them), the count of physical surfaces and for each its id (int), the drying perimeter the
    /// user gave (double, -1 unset), the count of its surfaces and their ids (int).
    /// </summary>
    [Serializable]
    public class FileCS_I
    {
        /// <summary>Area, shear areas u and v, bending moments of inertia u and v, torsion constant and warping constant.</summary>
        [Serializable]
        public struct SectionProperties
        {
            public double[] values;

            public SectionProperties(double axial_area, double area_shear_u, double area_shear_v, double moment_of_bending_u, double moment_of_bending_v,
                double moment_of_inertia_torsion, double warping_constant)
            {
                values = new[] { axial_area, area_shear_u, area_shear_v, moment_of_bending_u, moment_of_bending_v, moment_of_inertia_torsion, warping_constant };
            }
        }

        public double user_delta { get; private set; }
        public int section_type { get; private set; }
        public (int gradient_number, double gradient_ratio)? gradient_mesh { get; private set; }
        public SectionProperties? user_S { get; private set; }
        public SectionProperties? user_R { get; private set; }
        public List<(int id, double drying_perimeter, List<int> surfaces)> physical_surfaces { get; private set; } = new();

        public static bool TryCreate(double user_delta, int section_type, (int gradient_number, double gradient_ratio)? gradient_mesh, SectionProperties? user_S,
            SectionProperties? user_R, List<VelkaData.PhysicalSurface> physical_surfaces, out FileCS_I file)
        {
            file = new FileCS_I
            {
                user_delta = user_delta,
                section_type = section_type,
                gradient_mesh = gradient_mesh,
                user_S = user_S,
                user_R = user_R,
                physical_surfaces = (physical_surfaces ?? new()).Select(p => (p.id, double.IsNaN(p.drying_perimetr_user) ? -1.0 : p.drying_perimetr_user, p.surfaces.Select(s => s.id).ToList())).ToList(),
            };
            return true;
        }

        /// <summary>Adds name.CS_I to the files; false without data.</summary>
        public static bool TryWrite(FileCS_I file, string name, FilesMy files)
        {
            if (file == null) return false;
            using var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
            {
                w.Write(file.section_type);
                w.Write(file.user_delta);
                w.Write(file.gradient_mesh?.gradient_number ?? 0);
                w.Write(file.gradient_mesh?.gradient_ratio ?? 0.0);
                foreach (var p in new[] { file.user_S, file.user_R })
                    for (int i = 0; i < 7; i++) w.Write(p?.values[i] ?? -1.0);
                w.Write(file.physical_surfaces.Count);
                foreach (var (id, perimeter, surfaces) in file.physical_surfaces)
                {
                    w.Write(id);
                    w.Write(perimeter);
                    w.Write(surfaces.Count);
                    surfaces.ForEach(w.Write);
                }
            }
            files.AddFile(new FilesMy.File(name + ".CS_I", ms.ToArray()));
            return true;
        }
    }

    /// <summary>
    /// name.CS_R, what the cross-section engine gives back per physical surface: the count (int), then the
    /// areas, the exterior drying perimeters and the interior perimeters (count doubles each).
    /// </summary>
    [Serializable]
    public class FileCS_R
    {
        [Serializable]
        public class Perimeters
        {
            public double[] perimeter_exterier_drying = Array.Empty<double>();
            public double[] perimeter_interier = Array.Empty<double>();
        }

        public double[] areas = Array.Empty<double>();
        public Perimeters perimeters = new();

        /// <summary>Reads the file; false (and an empty result) when it is missing or short.</summary>
        public static bool TryRead(string path, out FileCS_R file)
        {
            file = new FileCS_R();
            if (!File.Exists(path)) return false;
            try
            {
                using var r = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                int n = r.ReadInt32();
                double[] Read() => Enumerable.Range(0, n).Select(_ => r.ReadDouble()).ToArray();
                file.areas = Read();
                file.perimeters.perimeter_exterier_drying = Read();
                file.perimeters.perimeter_interier = Read();
                return true;
            }
            catch (EndOfStreamException)
            {
                return false;
            }
        }
    }
}
