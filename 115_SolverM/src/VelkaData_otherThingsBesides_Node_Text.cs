/*
 * Turns parsed input load records into the nested surface-load classes of VelkaData: forces on
 * radial, variable, concentrated, line, rectangular, circular and polygon regions, plus
 * temperature, strain, precamber and mass loads. Each record-based constructor reads one input
 * record and routes its parts through shared converters: ConvertDirection, ConvertProjection,
 * ConvertPoint, ConvertUintArray, ConvertDoubleArray and Plane.Create, with
 * Rotation.AssignRotation called when a rotation is present. A VelkaData instance is passed in
 * only where a rotation or an in-direction varying load needs it. Properties can only be assigned
 * inside each class, except the rectangular loads' plane. Variable and precamber loads throw when
 * every alternative they accept is missing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using static SolverMi.XML;
using Newtonsoft.Json;

namespace SolverM
{
    [Serializable]
    public partial class VelkaData
    {
        /// <summary>
        /// Radial surface force defined by two axis points, per-node values and node ids, with no
        /// plane, projection or rotation.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_radial_force_local : SurfaceLoad_Force_base
        {
            /// <summary>
            /// Declared nullable, but the constructor always assigns the result of
            /// ConvertDirection, so it holds whatever that converter yields for the record's
            /// direction.
            /// </summary>
            public direction? direction { get; private set; } = null;
            public double[] axisnode1 { get; private set; } = null;
            public double[] axisnode2 { get; private set; } = null;
            public double[] values { get; private set; } = null;  //distribuciós daugiklis load'ui
            public int[] nodes { get; private set; } = null;

            public SurfaceLoad_radial_force_local(surface_load_radial_local_force m)
            {
                this.direction = VelkaData.ConvertDirection(m.direction);
                // Both axis points are converted only when both are present. If either is missing,
                // both stay null, so a consumer can test one of them to learn whether an axis
                // exists.
                if(m.axisnode1!=null && m.axisnode2!=null)  {
                    this.axisnode1 = VelkaData.ConvertPoint(m.axisnode1);
                    this.axisnode2 = VelkaData.ConvertPoint(m.axisnode2);
                }
                // The record's array is stored as given. It is not passed through
                // ConvertDoubleArray, which the line and polygon loads use for their values.
                this.values = m.values;
                // Every node list in this file is converted with ConvertUintArray and the same
                // false argument, so node ids share one conversion rule across all load kinds.
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }
        /// <summary>
        /// Surface force whose magnitude is shaped by one or two varying-load descriptions, with a
        /// projection and an optional rotation.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_force_variable : SurfaceLoad_Force_base
        {
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            /// <summary>
            /// Filled only by the constructor: the in-direction entry first, then the
            /// along-perimeter entry. It holds one or two items, and index 0 is the in-direction
            /// load whenever both are given.
            /// </summary>
            public List<VaryingLoad> varying_load { get; private set; } = new List<VaryingLoad>();
            public SurfaceLoad_force_variable(surface_load_variable_type m, VelkaData VD)
            {
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.on = ConvertProjection(m.on);
                this.value = m.value;
                // This path builds VaryingLoad_in_direction with VD. The rectangular variable
                // loads build it from varying_load_in_z through an overload without VelkaData.
                if(m.varying_load_in_direction!=null)   varying_load.Add(new VaryingLoad_in_direction(m.varying_load_in_direction, VD));
                if(m.varying_load_along_perimeter!=null)    varying_load.Add(new VaryingLoad_along_perimeter(m.varying_load_along_perimeter));
                // The check runs after both adds, so a record with neither description throws and
                // no object is produced. A record with exactly one description yields a
                // single-entry list.
                if(m.varying_load_in_direction==null && m.varying_load_along_perimeter == null)
                {
                    throw new Exception("Wrong input load:" + "\"" + m.GetType().ToString() + "not definited varying_load_in_z or varying_load_along_perimeter" + "\"!");
                }
                // Rotation is resolved against VD only when the record carries one. Otherwise the
                // property keeps its null default, so consumers must allow for a missing rotation.
                if(m.rotation != null)
                {
                    this.rotation = Rotation.AssignRotation(m.rotation, VD);
                }               
            }
        }
        /// <summary>
        /// Same varying-load rule as SurfaceLoad_force_variable: at least one description or an
        /// exception. The record type has no projection or rotation, so neither is stored.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_force_variable_local : SurfaceLoad_Force_base
        {
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;

            public List<VaryingLoad> varying_load { get; private set; } = new List<VaryingLoad>();
            public SurfaceLoad_force_variable_local(surface_load_variable_local_type m, VelkaData VD)
            {
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
                if(m.varying_load_in_direction!=null)     varying_load.Add(new VaryingLoad_in_direction(m.varying_load_in_direction, VD));
                if(m.varying_load_along_perimeter!=null)  varying_load.Add(new VaryingLoad_along_perimeter(m.varying_load_along_perimeter));
                if(m.varying_load_in_direction==null && m.varying_load_along_perimeter == null)
                {
                    throw new Exception("Wrong input load:" + "\"" + m.GetType().ToString() + "not definited varying_load_in_z or varying_load_along_perimeter" + "\"!");
                }
            }
        }
        /// <summary>
        /// Unlike the other loads here, built from values the caller has already converted rather
        /// than from an input record. No conversion or validation happens in this class.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_influence : SurfaceLoad_Force_base
        {
            /// <summary>
            /// The 0 default is always overwritten by the constructor, which may store null. A null
            /// node_id therefore comes only from the caller, never from the initializer.
            /// </summary>
            public int? node_id { get; private set; } = 0;
            public double value { get; private set; } = double.NaN;
            public Plane plane { get; private set; }
            /// <summary>
            /// load_type and quantity are plain integers passed through unchanged. Nothing here
            /// maps or range-checks them.
            /// </summary>
            public int load_type { get; private set; } = 0;
            public direction direction { get; private set; } = 0;
            public int quantity { get; private set; } = 0;

            public SurfaceLoad_influence(Plane plane, double value, direction direction, int? node_id, int load_type, int quantity)
            {
                this.plane = plane;
                this.value = value;
                this.direction = direction;
                this.node_id = node_id;
                this.load_type = load_type;
                this.quantity = quantity;
            }
        }

        /// <summary>
        /// Concentrated force keeping only plane, direction and value. Compare
        /// SurfaceLoad_free_concentrated_force, which adds a projection and an optional rotation.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_concentrated_local_force : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;

            public SurfaceLoad_free_concentrated_local_force(concentrated_local_force_moment_type m)
            {
                // Plane.Create turns the record's plane description into the Plane object. Every
                // record-based free load in this file builds its plane this way.
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
            }
        }

        /// <summary>
        /// Counterpart of the local concentrated force. It adds the projection converted from m.on
        /// and a rotation resolved through vd when one is given.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_concentrated_force : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            public SurfaceLoad_free_concentrated_force(concentrated_force_moment_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }

        #region Line load
        /// <summary>
        /// Uniform line load: one value for the whole line, plus plane and direction.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_line_force_local_uniform : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;

            public SurfaceLoad_free_line_force_local_uniform(line_local_force_uniform_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
            }
        }
        /// <summary>
        /// Linear line load: a values array replaces the single value. Its length is whatever the
        /// record or caller supplies, since nothing checks it here.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_line_force_local_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double[] values { get; private set; }
            public direction direction { get; private set; } = 0;

            public SurfaceLoad_free_line_force_local_linear(line_local_force_linear_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.values = VelkaData.ConvertDoubleArray(m.values);
            }
            /// <summary>
            /// Builds from already converted parts and stores plane, direction and values as given,
            /// so the caller is responsible for conversion.
            /// </summary>
            public SurfaceLoad_free_line_force_local_linear(Plane plane, direction direction, double[] values, VelkaData VD)
            {
                this.plane = plane;
                this.direction = direction;
                this.values = values;
            }
        }

        /// <summary>
        /// Uniform line force with a projection and an optional rotation, which stays null unless
        /// the record supplies one.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_line_force_uniform : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            public SurfaceLoad_free_line_force_uniform(line_force_uniform_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }
        /// <summary>
        /// Linear line force with a projection and an optional rotation. It has two constructors:
        /// one from the input record and one from already converted parts.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_line_force_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double[] values { get; private set; } = null;
            public direction direction { get; private set; } = 0;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            public SurfaceLoad_free_line_force_linear(line_force_linear_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.values = VelkaData.ConvertDoubleArray(m.values);
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
            /// <summary>
            /// For callers holding converted parts. A null rotation leaves the property at its null
            /// default, so without a rotation the result matches the record-based constructor.
            /// </summary>
            public SurfaceLoad_free_line_force_linear(Plane plane, direction direction, double[] values, projection on, Rotation rotation, VelkaData VD)
            {
                this.plane = plane;
                this.direction = direction;
                this.values = values;
                this.on = on;
                if (rotation != null)
                {
                    this.rotation = rotation;
                }
            }
        }
        #endregion Line load
        #region Polygon load
        /// <summary>
        /// Takes polygon_local_force_uniform_type, the same record type as
        /// SurfaceLoad_free_polygon_force_local_uniform, so one record can back either class.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_rectangular_force_local_uniform : SurfaceLoad_Force_base
        {
            /// <summary>
            /// Every rectangular load has a public plane setter, unlike the other free loads, so
            /// code outside the class may replace the plane after construction.
            /// </summary>
            public Plane plane { get; set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;

            public SurfaceLoad_free_rectangular_force_local_uniform(polygon_local_force_uniform_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
            }
        }
        /// <summary>
        /// Shares the polygon_local_force_linear_in_type record with
        /// SurfaceLoad_free_polygon_force_local_linear, storing the same plane, nodes, direction,
        /// linear_in and values.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_rectangular_force_local_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; set; }
            public int[] nodes { get; private set; }
            public double[] values { get; private set; }
            public direction direction { get; private set; } = 0;
            /// <summary>
            /// A second direction converted with the same helper as direction and kept separate
            /// from the force direction, stored alongside the node ids and values.
            /// </summary>
            public direction linear_in { get; private set; } = 0;

            public SurfaceLoad_free_rectangular_force_local_linear(polygon_local_force_linear_in_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.linear_in = VelkaData.ConvertDirection(m.linear_in);
                this.values = VelkaData.ConvertDoubleArray(m.values);
            }
        }
        /// <summary>
        /// Local variable rectangular load. Its list gets an in-direction and/or an along-perimeter
        /// entry, in that order.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_rectangular_force_local_variable : SurfaceLoad_Force_base
        {
            public Plane plane { get; set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;

            public Rotation rotation { get; private set; } = null;

            public List<VaryingLoad> varying_load { get; private set; } = new List<VaryingLoad>();   //galima ir keletą užrašyti, bet negali keisti

            public SurfaceLoad_free_rectangular_force_local_variable(rectangular_local_force_variable_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
                // Uses the VaryingLoad_in_direction constructor that takes only varying_load_in_z,
                // unlike the non-rectangular variable loads, which pass VelkaData.
                if(m.varying_load_in_z!=null)   varying_load.Add(new VaryingLoad_in_direction(m.varying_load_in_z));
                if(m.varying_load_along_perimeter!=null)    varying_load.Add(new VaryingLoad_along_perimeter(m.varying_load_along_perimeter));
                // With neither varying_load_in_z nor varying_load_along_perimeter present,
                // construction fails. One or both present yields a list of one or two entries.
                if(m.varying_load_in_z==null && m.varying_load_along_perimeter == null)
                {
                    throw new Exception("Wrong input load:" + "\"" + m.GetType().ToString() + "not definited varying_load_in_z or varying_load_along_perimeter" + "\"!");
                }
            }
        }  
        /// <summary>
        /// Takes polygon_force_uniform_type, the same record type as
        /// SurfaceLoad_free_polygon_force_uniform, and stores the same plane, value, direction,
        /// projection and optional rotation.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_rectangular_force_uniform : SurfaceLoad_Force_base
        {
            public Plane plane { get; set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;
            /// <summary>
            /// A single reference rather than a list. The constructor does not assign it, so it
            /// stays null after construction.
            /// </summary>
            public VaryingLoad varying_load { get; private set; } = null;

            public SurfaceLoad_free_rectangular_force_uniform(polygon_force_uniform_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }
        /// <summary>
        /// Rectangular load with linear variation. It stores node ids, linear_in, values,
        /// projection and an optional rotation from a polygon_force_linear_in_type record.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_rectangular_force_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; set; }
            public double[] values { get; private set; }
            public int[] nodes { get; private set; }
            public direction linear_in { get; private set; } = 0;
            public direction direction { get; private set; } = 0;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;
            /// <summary>
            /// Like the uniform rectangular load, it holds a single varying-load reference that the
            /// constructor leaves null.
            /// </summary>
            public VaryingLoad varying_load { get; private set; } = null;

            public SurfaceLoad_free_rectangular_force_linear(polygon_force_linear_in_type m, VelkaData vd)
            {
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
                this.plane = Plane.Create(m.plane);
                this.linear_in = VelkaData.ConvertDirection(m.linear_in);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.values = VelkaData.ConvertDoubleArray(m.values);
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }
        /// <summary>
        /// Rectangular variable force: projection and optional rotation, plus a list of
        /// varying-load descriptions built from varying_load_in_z and varying_load_along_perimeter.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_rectangular_force_variable : SurfaceLoad_Force_base
        {
            public Plane plane { get; set; }
            public double value { get; private set; } = double.NaN;
            public direction direction { get; private set; } = 0;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;
            public List<VaryingLoad> varying_load { get; private set; } = new List<VaryingLoad>();

            public SurfaceLoad_free_rectangular_force_variable(rectangular_force_variable_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
                this.on = ConvertProjection(m.on);
                // Rotation is resolved before the varying-load check. With neither description
                // given, AssignRotation has already run against vd by the time the exception is
                // thrown.
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
                if(m.varying_load_in_z!=null)   varying_load.Add(new VaryingLoad_in_direction(m.varying_load_in_z));
                if(m.varying_load_along_perimeter!=null)    varying_load.Add(new VaryingLoad_along_perimeter(m.varying_load_along_perimeter));
                if(m.varying_load_in_z==null && m.varying_load_along_perimeter == null)
                {
                    // The same message text is used by every variable-load class here, with the
                    // record's runtime type name inserted to identify which record failed.
                    throw new Exception("Wrong input load:" + "\"" + m.GetType().ToString() + "not definited varying_load_in_z or varying_load_along_perimeter" + "\"!");
                }
            }
        }
        /// <summary>
        /// Uniform circular load: one value and a radius. The radius is stored unchecked, so zero
        /// or negative values pass through to whatever reads it.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_circular_force_local_uniform : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; }
            public double radius { get; private set; }
            public direction direction { get; private set; }

            public SurfaceLoad_free_circular_force_local_uniform(circular_local_force_uniform_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value = m.value;
                this.radius = m.radius;
            }
        }
        /// <summary>
        /// Linear circular load: two separate magnitudes, value_center and value_rim, instead of a
        /// values array.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_circular_force_local_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            /// <summary>
            /// value_center and value_rim are copied from the record without any interpolation or
            /// comparison. For example, 10 and 0 are stored exactly as 10 and 0.
            /// </summary>
            public double value_center { get; private set; }
            public double value_rim { get; private set; }
            public double radius { get; private set; }
            public direction direction { get; private set; }

            public SurfaceLoad_free_circular_force_local_linear(circular_local_force_linear_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.value_center = m.value_center;
                this.value_rim = m.value_rim;
                this.radius = m.radius;
            }
        }
        /// <summary>
        /// Uniform circular force with a projection and an optional rotation. Its constructor
        /// assigns value and radius before the direction, but each step is independent.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_circular_force_uniform : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; }
            public double radius { get; private set; }
            public direction direction { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            public SurfaceLoad_free_circular_force_uniform(circular_force_uniform_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.value = m.value;
                this.radius = m.radius;
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }
        /// <summary>
        /// Circular linear force: centre and rim magnitudes and a radius, with a projection and an
        /// optional rotation resolved through vd.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_circular_force_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value_center { get; private set; }
            public double value_rim { get; private set; }
            public double radius { get; private set; }
            public direction direction { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            public SurfaceLoad_free_circular_force_linear(circular_force_linear_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.value_center = m.value_center;
                this.value_rim = m.value_rim;
                this.radius = m.radius;
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }
        /// <summary>
        /// Local uniform polygon load with two constructors: one from the input record and one from
        /// already converted plane, value and direction.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_polygon_force_local_uniform : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; }
            public direction direction { get; private set; }

            public SurfaceLoad_free_polygon_force_local_uniform(polygon_local_force_uniform_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.value = m.value;
                this.direction = VelkaData.ConvertDirection(m.direction);
            }
            /// <summary>
            /// Takes parts already in final form, so plane, value and direction are stored without
            /// Plane.Create or ConvertDirection.
            /// </summary>
            public SurfaceLoad_free_polygon_force_local_uniform(Plane plane, double value, direction direction)
            {
                this.plane = plane;
                this.value = value;
                this.direction = direction;
            }
        }
        /// <summary>
        /// Linear polygon load given at three nodes. Values and node ids are converted separately,
        /// and their lengths are not compared here.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_polygon_force_local_linear_3nodes : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double[] values { get; private set; }
            public direction direction { get; private set; }
            public int[] nodes { get; private set; }
            public SurfaceLoad_free_polygon_force_local_linear_3nodes(polygon_local_force_linear_3nodes_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.values = VelkaData.ConvertDoubleArray(m.values);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }
        /// <summary>
        /// Uniform polygon force with a projection and an optional rotation resolved through vd.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_polygon_force_uniform : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double value { get; private set; }
            public direction direction { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            public SurfaceLoad_free_polygon_force_uniform(polygon_force_uniform_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.value = m.value;
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }
        /// <summary>
        /// Three-node linear polygon force with a projection and an optional rotation. Values and
        /// nodes are stored from separate conversions without a length check.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_polygon_force_linear_3nodes : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double[] values { get; private set; }
            public int[] nodes { get; private set; }
            public direction direction { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; } = null;

            public SurfaceLoad_free_polygon_force_linear_3nodes(polygon_force_linear_3nodes_type m, VelkaData vd)
            {
                this.plane = Plane.Create(m.plane);
                this.values = VelkaData.ConvertDoubleArray(m.values);
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.on = ConvertProjection(m.on);
                if (m.rotation!=null)   this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }
        /// <summary>
        /// Local polygon load with linear variation, sharing its record type with the local linear
        /// rectangular load.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_polygon_force_local_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double[] values { get; private set; }
            public int[] nodes { get; private set; }
            public direction direction { get; private set; } = 0;
            public direction linear_in { get; private set; } = 0;

            public SurfaceLoad_free_polygon_force_local_linear(polygon_local_force_linear_in_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.linear_in = VelkaData.ConvertDirection(m.linear_in);
                this.values = VelkaData.ConvertDoubleArray(m.values);
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }
        /// <summary>
        /// Has a projection but no rotation property, and its constructor takes no VelkaData,
        /// unlike the other non-local polygon forces.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_free_polygon_force_linear : SurfaceLoad_Force_base
        {
            public Plane plane { get; private set; }
            public double[] values { get; private set; }
            public int[] nodes { get; private set; }
            public direction direction { get; private set; } = 0;
            public direction linear_in { get; private set; } = 0;
            public projection on { get; private set; }

            public SurfaceLoad_free_polygon_force_linear(polygon_force_linear_in_type m)
            {
                this.plane = Plane.Create(m.plane);
                this.direction = VelkaData.ConvertDirection(m.direction);
                this.linear_in = VelkaData.ConvertDirection(m.linear_in);
                this.values = VelkaData.ConvertDoubleArray(m.values);
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
                this.on = ConvertProjection(m.on);
            }
        }
        #endregion Polygon load

        #region Temperature
        #region Surface load
        /// <summary>
        /// Uniform local temperature with an optional temperature difference.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_temperature_uniform_local : SurfaceLoad_Temperature_base
        {
            public double value { get; private set; }
            public double? deltaT { get; private set; }

            public SurfaceLoad_temperature_uniform_local(surface_load_uniform_local_temperature m)
            {
                this.value = m.value;
                // The Specified flag follows the XmlSerializer pattern: deltaT is set only when
                // the input carried it. Otherwise it stays null, so "absent" differs from an
                // explicit 0.
                if (m.deltaTSpecified)  this.deltaT = m.deltaT;
            }
        }
        /// <summary>
        /// Temperature at three nodes. The values and deltaT arrays are stored as given, and only
        /// the node ids pass through a converter.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_temperature_3nodes_linear_local : SurfaceLoad_Temperature_base
        {
            public double[] values { get; private set; } = null;
            public double[] deltasT { get; private set; } = null;
            public int[] nodes { get; private set; } = null;

            public SurfaceLoad_temperature_3nodes_linear_local(surface_load_linear_3nodes_local_temperature m)
            {
                this.values = m.values;
                this.deltasT = m.deltaT;
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }

        [System.Serializable]
        public class SurfaceLoad_temperature_linear_local : SurfaceLoad_Temperature_base
        {
            /// <summary>
            /// Nullable, but always assigned from ConvertDirection in the constructor.
            /// </summary>
            public direction? linear_in { get; private set; } = null;
            public double[] values { get; private set; } = null;
            public double[] deltasT { get; private set; } = null;
            public int[] nodes { get; private set; } = null;

            public SurfaceLoad_temperature_linear_local(surface_load_linear_in_local_temperature m)
            {
                this.linear_in = VelkaData.ConvertDirection(m.linear_in);

                this.values = m.values;
                this.deltasT = m.deltaT;
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }

        /// <summary>
        /// Radial temperature load using the same axis rule as the radial force: both axis points
        /// are converted only when both exist.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_radial_temperature_local : SurfaceLoad_Temperature_base
        {
            public double[] axisnode1 { get; private set; } = null;
            public double[] axisnode2 { get; private set; } = null;
            public double[] values { get; private set; } = null;
            public double[] deltasT { get; private set; } = null;
            public int[] nodes { get; private set; } = null;

            public SurfaceLoad_radial_temperature_local(surface_load_radial_local_temperature m)
            {
                if(m.axisnode1 != null && m.axisnode2!=null)    {
                    this.axisnode1 = VelkaData.ConvertPoint(m.axisnode1);
                    this.axisnode2 = VelkaData.ConvertPoint(m.axisnode2);
                }
                this.values = m.values;
                // The record's deltaT array is stored under the plural name deltasT without
                // conversion, as in the other array-based temperature loads.
                this.deltasT = m.deltaT;
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }
        #endregion Surface loads
        #endregion Temperature

        #region Deformation (strains) & Precamber
        #region Surface load
        /// <summary>
        /// Uniform local strain: two strain components copied directly from the record.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_strain_uniform_local : SurfaceLoad_Strain_base
        {
            public double epsilon_x { get; private set; }
            public double epsilon_y { get; private set; }

            public SurfaceLoad_strain_uniform_local(surface_load_uniform_local_strain m)
            {
                this.epsilon_x = m.epsilon_x;
                this.epsilon_y = m.epsilon_y;
            }
        }
        [System.Serializable]
        public class SurfaceLoad_strain_uniform_local_3nodes : SurfaceLoad_Strain_base
        {
            /// <summary>
            /// These empty-array initializers are always replaced by the constructor's assignments.
            /// After construction, the arrays are exactly the record's arrays.
            /// </summary>
            public double[] epsilons_x { get; private set; } = new double[0];
            public double[] epsilons_y { get; private set; } = new double[0];
            public int[] nodes { get; private set; } = null;

            public SurfaceLoad_strain_uniform_local_3nodes(surface_load_linear_3nodes_local_strain m)
            {
                this.epsilons_x = m.epsilons_x;
                this.epsilons_y = m.epsilons_y;
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }
        /// <summary>
        /// Linear local strain. linear_in selects the direction of variation, and the x and y
        /// strain arrays are stored as given with converted node ids.
        /// </summary>
        [System.Serializable]
        public class SurfaceLoad_strain_uniform_local_linear : SurfaceLoad_Strain_base
        {
            public direction? linear_in { get; private set; }
            public double[] epsilons_x { get; private set; } = new double[0];
            public double[] epsilons_y { get; private set; } = new double[0];
            public int[] nodes { get; private set; }

            public SurfaceLoad_strain_uniform_local_linear(surface_load_linear_in_local_strain m)  
            {
                this.linear_in = VelkaData.ConvertDirection(m.linear_in);
                this.epsilons_x = m.epsilons_x;
                this.epsilons_y = m.epsilons_y;
                this.nodes = VelkaData.ConvertUintArray(m.nodes,false);
            }
        }
        [System.Serializable]
        public class SurfaceLoad_precamber_uniform_local : SurfaceLoad_Strain_base
        {
            /// <summary>
            /// Null unless the record specifies a value. When it is set, both curvatures are left
            /// at 0.
            /// </summary>
            public double? value { get; private set; }
            public double kappa_x { get; private set; }
            public double kappa_y { get; private set; }

            public SurfaceLoad_precamber_uniform_local(surface_load_uniform_local_precamber m)
            {
                // Value takes priority: when valueSpecified is true, the constructor returns at
                // once and ignores any kappa_x or kappa_y, even if they were given.
                if(m.valueSpecified)
                {
                    this.value = m.value;
                    return;
                }
                // Without a value, at least one curvature must be specified. For example, only
                // kappa_x = 0.002 gives kappa_x 0.002, kappa_y 0 and value null.
                if (!m.kappa_xSpecified && !m.kappa_ySpecified)  throw new Exception("Werong input data for SurfaceLoad_precamber_uniform_local !");
                // An unspecified curvature keeps the double default of 0, so an absent component
                // cannot be told apart from an explicit 0 afterwards.
                if (m.kappa_xSpecified) this.kappa_x = m.kappa_x;
                if (m.kappa_ySpecified) this.kappa_y = m.kappa_y;
            }
        }
        #endregion Surface loads
        #endregion Deformation (strains) & Precamber

        #region Mass loads
        #region Surface load
        [System.Serializable]
        public partial class SurfaceLoad_linear_mass_local : SurfaceLoad_Mass_base
        {
            /// <summary>
            /// Two directions are kept apart: projection_direction and effect_direction. These
            /// properties can be assigned only within this partial class.
            /// </summary>
            public direction projection_direction { get; private set; }
            public direction effect_direction { get; private set; }
            public direction? linear_in { get; private set; }
            public int[] nodes { get; private set; }
        }
        #endregion Surface Loads
        #endregion Mass loads
    }
}
