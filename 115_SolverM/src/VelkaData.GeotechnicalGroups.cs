using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SolverMi;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Geotechnical_models
        {
            /// <summary>A geotechnical massive: the surfaces that carry the soil springs, the depth that deforms and whether the bottom layer is rigid.</summary>
            [Serializable]
            public abstract class GeotechnicalMasive
            {
                public int id { get; protected set; }
                /// <summary>Null: chosen automatically; empty: none.</summary>
                public List<int> support_surfaces { get; protected set; }
                public double? deformation_depth { get; protected set; }
                public bool rigid_bottom_layers { get; protected set; }
                /// <summary>Edge lines and nodes chosen by hand for the edge springs; null when none.</summary>
                public List<int> support_line_edge { get; protected set; }
                public List<int> support_node_edge { get; protected set; }
            }

            /// <summary>Soil massive of solids, meshed as one piece or by solid, with its ground water.</summary>
            [Serializable]
            public class SolidGroup : GeotechnicalMasive
            {
                public List<int> solids { get; private set; } = new();
                public bool mesh_as_one { get; private set; }
                public MapMesh map_mesh { get; private set; }
                public UndergroundWater undergroundWater { get; private set; }

                public static SolidGroup CreateSolidGroup(XML.geotechnical_solids g, VelkaData VD, int index)
                {
                    return new SolidGroup
                    {
                        id = ConvertUint(g.id),
                        solids = ConvertUintArrayToList(g.solids),
                        mesh_as_one = g.generate_as_one_solid,
                        map_mesh = MapMesh.Create(g.generate_as_one_solid, g.map_mesh),
                        undergroundWater = UndergroundWater.CreateUndergroundWater(g.underground_water),
                        support_surfaces = g.support_surfaces == null ? null : ConvertUintArrayToList(g.support_surfaces),
                        deformation_depth = g.deformation_depthSpecified ? g.deformation_depth : null,
                        rigid_bottom_layers = g.rigid_bottom_layers,
                    };
                }
            }

            public partial class SurfaceGroup
            {
                /// <summary>A borehole: its terrain and water levels and its layers from the top.</summary>
                [Serializable]
                public class SoilSample
                {
                    public int id { get; set; }
                    public int node { get; set; }
                    public double terrain_z { get; set; }
                    public double water_z { get; set; }
                    public List<(double thickness, int material_id)> layer { get; set; } = new();
                }

                /// <summary>A region of the massive: its surfaces, the samples that describe it and the nodes the values are taken at.</summary>
                [Serializable]
                public class SoilRegion
                {
                    public int id { get; set; }
                    public List<int> surfaces { get; set; } = new();
                    public List<int> sample_id { get; set; } = new();
                    public int number_layer_max { get; set; }
                    public bool bottom_layer_rigid { get; set; }
                    public double? deformation_depth { get; set; }
                    public List<int> result_node { get; set; } = new();
                    /// <summary>The nodes of the samples, where the tabled values stand.</summary>
                    public List<int> node_id { get; set; } = new();
                }

                public e_type typ { get; private set; }
                public Nodes nodes { get; private set; } = new();
                public Lines lines { get; private set; } = new();
                public Surfaces surfaces { get; private set; } = new();
                public double mesh_size { get; private set; }
                public List<SoilRegion> geological_regions { get; private set; } = new();
                public Dictionary<int, SoilSample> soil_samples { get; private set; } = new();
                /// <summary>The values of each region, layer and kind at the region's nodes: a load case name, whether it is a column entry, and the values.</summary>
                public Dictionary<(int regionId, int layer, SoilDataValueType type), (int name, bool isColumn, List<double> data)> table_data { get; private set; } = new();
                /// <summary>The smallest value of each region, layer and kind.</summary>
                public Dictionary<(int, int, SoilDataValueType), double> min_data { get; private set; } = new();
                /// <summary>Nodes of a minimum-curvature surface with their ordinates.</summary>
                public List<(int, List<double>)> minCurvarutenodes { get; private set; } = new();

                /// <summary>The massive of the model's surfaces, described by its samples; the tabled values are the samples' own.</summary>
                public static SurfaceGroup CreateSurfaceGroup(XML.geotechnical_surfaces g, VelkaData VD, int index)
                {
                    var sg = new SurfaceGroup
                    {
                        id = ConvertUint(g.id),
                        typ = e_type.soilin,
                        nodes = VD.nodes,
                        lines = VD.lines,
                        surfaces = VD.surfaces,
                        support_surfaces = ConvertUintArrayToList(g.surfaces),
                        support_line_edge = g.support_lines == null ? null : ConvertUintArrayToList(g.support_lines),
                        support_node_edge = g.support_nodes == null ? null : ConvertUintArrayToList(g.support_nodes),
                        deformation_depth = g.deformation_depthSpecified ? g.deformation_depth : null,
                        rigid_bottom_layers = g.rigid_bottom_layers,
                    };
                    foreach (var s in g.soil_samples ?? Array.Empty<XML.geotechnical_soil_sample>())
                    {
                        var sample = new SoilSample { id = ConvertUint(s.id), node = ConvertUint(s.node), terrain_z = s.terrain_z, water_z = s.water_z };
                        foreach (var l in s.layers ?? Array.Empty<XML.geotechnical_soil_layer>())
                            sample.layer.Add((l.thickness, ConvertUint(l.material)));
                        sg.soil_samples.Add(sample.id, sample);
                    }
                    foreach (var r in g.geological_regions ?? Array.Empty<XML.geotechnical_region>())
                    {
                        var region = new SoilRegion
                        {
                            id = ConvertUint(r.id),
                            surfaces = ConvertUintArrayToList(r.surfaces),
                            sample_id = ConvertUintArrayToList(r.samples),
                            bottom_layer_rigid = r.bottom_layer_rigid,
                            deformation_depth = r.deformation_depthSpecified ? r.deformation_depth : null,
                            result_node = r.result_nodes == null ? new List<int>() : ConvertUintArrayToList(r.result_nodes),
                        };
                        var samples = region.sample_id.Where(sg.soil_samples.ContainsKey).Select(x => sg.soil_samples[x]).ToList();
                        region.node_id = samples.Select(x => x.node).ToList();
                        region.number_layer_max = samples.Count == 0 ? 0 : samples.Max(x => x.layer.Count);
                        sg.geological_regions.Add(region);
                        sg.FillTable(region, samples, VD.materials);
                    }
                    return sg;
                }

                /// <summary>The surface on which a minimum-curvature function is sought, with its nodes' ordinates.</summary>
                public static SurfaceGroup CreateSurfaceGroup(XML.min_curvature_surface s)
                {
                    var nodes = new Nodes(s.nodes);
                    var sg = new SurfaceGroup
                    {
                        id = ConvertUint(s.id),
                        typ = e_type.minCurvaruteFunction,
                        nodes = nodes,
                        lines = new Lines(s.lines, nodes),
                        surfaces = new Surfaces(s.surfaces, new Lines(s.lines, nodes), null),
                        mesh_size = s.mesh_size,
                        support_surfaces = new List<int>(),
                    };
                    sg.surfaces.surface.ForEach(x => sg.support_surfaces.Add(x.id));
                    foreach (var n in s.values ?? Array.Empty<XML.min_curvature_node_values>())
                        sg.minCurvarutenodes.Add((ConvertUint(n.node), n.ordinates.ToList()));
                    sg.geological_regions.Add(new SoilRegion { id = 1, surfaces = new List<int>(sg.support_surfaces), node_id = sg.minCurvarutenodes.Select(x => x.Item1).ToList() });
                    return sg;
                }

                private void FillTable(SoilRegion region, List<SoilSample> samples, Materials materials)
                {
                    void Add(int layer, SoilDataValueType type, List<double> data)
                    {
                        table_data[(region.id, layer, type)] = (table_data.Count + 1, false, data);
                        min_data[(region.id, layer, type)] = data.Count == 0 ? 0 : data.Min();
                    }
                    for (int k = 0; k < region.number_layer_max; k++)
                    {
                        double Layer(SoilSample s, Func<(double thickness, int material_id), double> value) => k < s.layer.Count ? value(s.layer[k]) : 0;
                        Add(k, SoilDataValueType.teren, samples.Select(s => s.terrain_z).ToList());
                        Add(k, SoilDataValueType.WaterHeight, samples.Select(s => s.water_z).ToList());
                        Add(k, SoilDataValueType.thickness, samples.Select(s => Layer(s, l => l.thickness)).ToList());
                        Add(k, SoilDataValueType.BotEdgeSurface, samples.Select(s => s.terrain_z - s.layer.Take(k + 1).Sum(l => l.thickness)).ToList());
                        foreach (var (type, property) in new (SoilDataValueType, Func<FileISB.Material_data, double>)[]
                        {
                            (SoilDataValueType.E_modul, m => m.Edef), (SoilDataValueType.Mi, m => m.Mi), (SoilDataValueType.Gamma, m => m.Gama),
                            (SoilDataValueType.StructulStrenght, m => m.MSouc), (SoilDataValueType.GammaSat, m => m.GamaV),
                        })
                            Add(k, type, samples.Select(s => k < s.layer.Count ? property(FileISB.Material_data.CreateMaterial(materials.GetMaterialById(s.layer[k].material_id))) : 0).ToList());
                    }
                }

                /// <summary>Writes the group (regions, samples, tabled values) as JSON to name.GEOS in the folder.</summary>
                public void CreateDefinitionFile(string folder, string name)
                    => File.WriteAllText(Path.Combine(folder, name + ".GEOS"), JsonConvert.SerializeObject(new { id, typ, geological_regions, soil_samples = soil_samples.Values }, Formatting.Indented));
            }
        }
    }
}

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Geotechnical_models
        {
            /// <summary>
            /// True when the analysis takes its pore water from a fluid-flow analysis
            /// (a FluidFlow dependency) whose results are available; the engine then reads the
            /// water from those results, so the geotechnical info given here is left as it is.
            /// </summary>
            public static bool TryRewriteGeotechInfoWithFluidFlow(VelkaData VD, Analysis analysis, MinorTask.TaskInfo taskInfo,
                Dictionary<int, (double min_z_geotech, double max_z_geotech)> geotechSolidInfo,
                Dictionary<int, (double min_z_geotech, double max_z_geotech)> geotechNodesInfo)
            {
                var dependency = analysis?.dependency?.FirstOrDefault(d => d.typ == Dependency.type.FluidFlow);
                if (dependency == null || dependency.analysisId.Count == 0) return false;
                return SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, taskInfo.name,
                    dependency.analysisId[0].analysis, out var anInfo, false) && anInfo != null && !anInfo.error;
            }

            /// <summary>
            /// Marks the solid elements that reach below the water table as being in water. The
            /// water table comes from the node entries that hold a water height ((-1, height), as
            /// the PXDS water-height table is read back); an element is in water when one of its
            /// nodes lies below the height of a node of the element (above it when the global Z
            /// axis points down). The temperature of an element already listed is kept; a new
            /// element gets the reference temperature.
            /// </summary>
            public static void UpdateSolidWaterFlagsFromFluidFlow(VelkaData VD,
                Dictionary<int, (double min_z_geotech, double max_z_geotech)> geotechSolidInfo,
                Dictionary<int, (double min_z_geotech, double max_z_geotech)> geotechNodesInfo,
                ElementsSpecialChar specChar)
            {
                if (specChar == null || geotechNodesInfo == null || VD?.mesh?.elem3d == null || geotechSolidInfo == null) return;
                var waterHeight = geotechNodesInfo.Where(x => x.Value.min_z_geotech == -1).ToDictionary(x => x.Key, x => x.Value.max_z_geotech);
                if (waterHeight.Count == 0) return;
                bool down = VD.globalStructureSettings.globalAxisDown;
                foreach (int elem in geotechSolidInfo.Keys)
                {
                    var nodes = VD.mesh.elem3d.GetNodes(elem);
                    if (nodes == null) continue;
                    var levels = nodes.Where(waterHeight.ContainsKey).Select(n => waterHeight[n]).ToList();
                    if (levels.Count == 0) continue;
                    double level = down ? levels.Min() : levels.Max();
                    bool inWater = nodes.Any(n =>
                    {
                        double z = VD.mesh.GetNodeCoordinate(n, true)[2];
                        return down ? z > level : z < level;
                    });
                    if (!inWater) continue;
                    if (specChar.solid_temperature_water.TryGetValue(elem, out var tw))
                        specChar.solid_temperature_water[elem] = (tw.temperature, true);
                    else
                        specChar.solid_temperature_water.Add(elem, (specChar.reference_temperature, true));
                }
            }
        }
    }
}
