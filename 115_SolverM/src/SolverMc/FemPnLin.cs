/*
 * Binds a native laminate and viscoelastic-fitting library at run time and wraps its entry points
 * for managed callers. LoadFunctions(string) loads the library once, from the program folder or
 * else by bare name, and stores five exported function addresses in static fields. Every wrapper
 * turns a stored address into a Cdecl delegate, pins its managed arrays with fixed, and passes
 * scalars by reference and arrays as raw pointers. String arguments go over as 512-byte
 * space-padded ASCII buffers with the length passed alongside. Laminate_C_total_orto_modif builds
 * per-layer stiffness inputs from engineering constants, loads the library itself and calls
 * Laminate_C_total_orto.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace SolverMc
{
    public static class FemPnLin
    {
        private static bool disposed = false;

        /// <summary>
        /// A bare file name; LoadFunctions tries it inside the program folder first and then by
        /// name alone, leaving that search to the loader.
        /// </summary>
        private static String DLL = "FemPnLin64.dll";

        /// <summary>
        /// Set only after the library and all five entry points resolved; later
        /// LoadFunctions(string) calls return true at once without touching the library.
        /// </summary>
        private static bool loaded = false;

        /// <summary>
        /// Module handle from LoadLibrary; IntPtr.Zero until SetFunctions stores a loaded handle.
        /// </summary>
        private static IntPtr _fplPtr = IntPtr.Zero;

        /// <summary>
        /// This and the next four fields hold exported addresses resolved by LoadFunctions(); each
        /// stays IntPtr.Zero until then.
        /// </summary>
        private static IntPtr _fitting_iso_visco_elasticPtr = IntPtr.Zero;

        private static IntPtr _get_number_state_valuePtr = IntPtr.Zero;

        private static IntPtr _f_laminate_c_total_ortoPtr = IntPtr.Zero;

        private static IntPtr _f_laminate_sigma_unitPtr = IntPtr.Zero;

        private static IntPtr _f_laminate_sigma_unit_IP_Ptr = IntPtr.Zero;

        /// <summary>
        /// Holds the handle list passed to the last SetFunctions call.
        /// </summary>
        private static List<IntPtr> _ptrList = new List<IntPtr>();

        /// <summary>
        /// Returns true or throws; it never returns false. Any failure frees the handles collected
        /// so far and rethrows wrapped in an exception with an empty message, so the real cause is
        /// in InnerException. Handles are released only on failure.
        /// </summary>
        public static bool LoadFunctions(string programFolder)
        {
            if (loaded) return true;

            bool retVal = false;
            List<IntPtr> ptr_list = new List<IntPtr>();
            try
            {
                // Dll path
                string dll_in_app_folder = Path.Combine(programFolder, DLL);

                // Read dll from app folder
                IntPtr fplPtr = SolverM.NativeMethods.LoadLibrary(dll_in_app_folder);

                // Check dll in system path
                if (fplPtr == IntPtr.Zero)
                {
                    // Fallback when the program folder has no copy or that copy failed to load.
                    fplPtr = SolverM.NativeMethods.LoadLibrary(DLL);
                }

                // Add pointer to pointer list
                ptr_list.Add(fplPtr);

                // Check ptr
                if (fplPtr == IntPtr.Zero)
                {
                    throw new Exception("Unable to load dll " + dll_in_app_folder + ".");
                }

                // Class variables
                SetFunctions(fplPtr, ptr_list);

                // Load functions from dll
                if (!LoadFunctions())
                {
                    throw new Exception("Unable to load functions from dll " + dll_in_app_folder + ".");
                }

                // Reached only when the handle and all five exports resolved.
                retVal = true;
            }
            catch (Exception e)
            {
                //Reset
                for (int i = 0; i < ptr_list.Count; i++)
                {
                    // Zeroing the entry after FreeLibrary keeps this loop from releasing the same
                    // slot twice.
                    if (ptr_list[i] != IntPtr.Zero)
                    {
                        SolverM.NativeMethods.FreeLibrary(ptr_list[i]);
                        ptr_list[i] = IntPtr.Zero;
                    }
                }
                // The original exception, including the ones thrown above, becomes InnerException.
                throw new Exception("", e);
            }

            loaded = retVal;
            return retVal;
        }

        /// <summary>
        /// Resolves the five exports by their upper-case names and stores each address. The first
        /// missing name throws, leaving later fields as they were. Requires SetFunctions to have
        /// stored the module handle first.
        /// </summary>
        private static bool LoadFunctions()
        {
            bool retVal = false;

            // Guards against being called before SetFunctions.
            if (_fplPtr == IntPtr.Zero)
            {
                throw new Exception(DLL + "is not loaded.");
            }

            // Functions
            _fitting_iso_visco_elasticPtr = SolverM.NativeMethods.GetProcAddress(_fplPtr, "FITTING_ISO_VISCO_ELASTIC");
            // Each export is checked right after lookup, so a partial set of addresses is never
            // reported as success.
            if (_fitting_iso_visco_elasticPtr == IntPtr.Zero)
            {
                throw new Exception("Unable to load function FITTING_ISO_VISCO_ELASTIC from " + DLL);
            }

            // Used by NumberStateValue.
            _get_number_state_valuePtr = SolverM.NativeMethods.GetProcAddress(_fplPtr, "GET_NUMBER_STATE_VALUE_BY_MATERIAL_TYPE");
            if (_get_number_state_valuePtr == IntPtr.Zero)
            {
                throw new Exception("Unable to load function GET_NUMBER_STATE_VALUE_BY_MATERIAL_TYPE from " + DLL);
            }

            // Used by Laminate_C_total_orto.
            _f_laminate_c_total_ortoPtr = SolverM.NativeMethods.GetProcAddress(_fplPtr, "F_LAMINATE_C_TOTAL_ORTHO");
            if (_f_laminate_c_total_ortoPtr == IntPtr.Zero)
            {
                throw new Exception("Unable to load function F_LAMINATE_C_TOTAL_ORTHO from " + DLL);
            }

            // Used by LaminateSigmaUnit.
            _f_laminate_sigma_unitPtr = SolverM.NativeMethods.GetProcAddress(_fplPtr, "F_LAMINATE_SIGMA_UNIT");
            if (_f_laminate_sigma_unitPtr == IntPtr.Zero)
            {
                throw new Exception("Unable to load function F_LAMINATE_SIGMA_UNIT from " + DLL);
            }

            // Used by LaminateSigmaUnit_IP.
            _f_laminate_sigma_unit_IP_Ptr = SolverM.NativeMethods.GetProcAddress(_fplPtr, "F_LAMINATE_SIGMA_UNIT_IP");
            if (_f_laminate_sigma_unit_IP_Ptr == IntPtr.Zero)
            {
                throw new Exception("Unable to load function F_LAMINATE_SIGMA_UNIT_IP from " + DLL);
            }

            retVal = true;

            return retVal;
        }

        /// <summary>
        /// Must run before LoadFunctions(), which reads _fplPtr.
        /// </summary>
        private static void SetFunctions(IntPtr fplPtr, List<IntPtr> ptrList)
        {
            _fplPtr = fplPtr;

            _ptrList = ptrList;
        }
        /*
        MEZ ELASTICKO-VISKO DEFORM. CHOVANI MAT HODNOT  
         */

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void FittinfIsoViscoElastic
        (ref Int32 interface_id,
        IntPtr material_type,
        ref Int32 size,
        ref Int32 diagram_type,
        ref Int32 number_chain_elements,
        ref Int32 number_diagram_nodes,
        IntPtr diagram_x,
        IntPtr diagram_y,
        IntPtr viscoelastic_parameters,
        ref bool persistence,
        ref bool const_retardation
        );

        /// <summary>
        /// Throws unless LoadFunctions(string) succeeded. viscoelastic_parameters is allocated here
        /// with two entries per chain element and filled by the native call; 3 chain elements give
        /// 6 entries. diagram_x and diagram_y must be non-empty, and number_chain_elements at least
        /// 1, because pinning &amp;array[0] of an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static unsafe void FittingIsoViscoElastic(
        string material_type,
        int diagram_type,
        int number_chain_elements,
        int number_diagram_nodes,
        double[] diagram_x,
        double[] diagram_y,
        bool persistence,
        out double[] viscoelastic_parameters,
        bool const_retardation = false)
        {
            // Input variables
            Int32 interfaceId = 20260612;           // Input: Input data interface version
            // Length of the character buffer built for material_type; it is passed by reference
            // next to the buffer.
            int size = 512;

            if (!loaded)
            {
                throw new Exception("FortranFunctions are not loaded!");
            }

            // Wraps the stored export address as a callable delegate on each call.
            FittinfIsoViscoElastic delegateFittingIsoViscoElastic = (FittinfIsoViscoElastic)Marshal.GetDelegateForFunctionPointer(_fitting_iso_visco_elasticPtr, typeof(FittinfIsoViscoElastic));

            viscoelastic_parameters = new double[2 * number_chain_elements];

            // https://www.atmarkit.co.jp/ait/articles/1711/16/news034.html
            fixed (double* vpDiagramX = &diagram_x[0])
            fixed (double* vpDiagramY = &diagram_y[0])
            fixed (double* vpViscoelasticParameters = &viscoelastic_parameters[0])
            fixed (byte* ipc_material_type = &(Encoding.ASCII.GetBytes(material_type.PadRight(size).Substring(0, size)))[0])
            {
                // The bytes come from material_type padded with spaces or cut to exactly 512
                // characters, so the native side receives 512 bytes with no terminator; non-ASCII
                // characters become '?'.
                IntPtr pointer_material_type = new IntPtr(ipc_material_type);

                IntPtr pointer_diagram_x = new IntPtr(vpDiagramX);
                IntPtr pointer_diagram_y = new IntPtr(vpDiagramY);
                IntPtr pointer_constant_parameters = new IntPtr(vpViscoelasticParameters);


                // persistence and const_retardation go by reference to the local parameter copies,
                // so native writes to them do not reach the caller.
                delegateFittingIsoViscoElastic(ref interfaceId, pointer_material_type, ref size, ref diagram_type, ref number_chain_elements, ref number_diagram_nodes, pointer_diagram_x, pointer_diagram_y, pointer_constant_parameters,
                    ref persistence, ref const_retardation);

            }
        }

        /// <summary>
        /// Two string buffers, each followed by its own length reference, then the parameter array
        /// and three count outputs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void GetNumberStateValue
        (ref Int32 interface_id,
        IntPtr material_type,
        ref Int32 size,
        IntPtr visco_type,
        ref Int32 sizee,
        ref Int32 number_material_parameters,
        IntPtr material_patameters,
        ref Int32 number_state_value_fiber,
        ref Int32 number_state_value_surface,
        ref Int32 number_state_value_solid
        );
        /// <summary>
        /// Returns the state-value count the library reports for one element kind. element_type 1
        /// selects the fiber count, 2 the surface count and 3 the solid count. Any other value
        /// throws, but only after the native call has run. There is no loaded check here, so
        /// LoadFunctions(string) must have succeeded first. material_parameters must be non-empty
        /// for pinning.
        /// </summary>
        public static unsafe int NumberStateValue(
            string material_type,
            string visco_type,
            int[] material_parameters,
            int element_type
            )
        {
            // With _get_number_state_valuePtr still IntPtr.Zero this throws rather than calling
            // native code.
            GetNumberStateValue delegateGetNumberStateValue = (GetNumberStateValue)Marshal.GetDelegateForFunctionPointer(_get_number_state_valuePtr, typeof(GetNumberStateValue));
            IntPtr pointer_material_parameters, pointer_material_type, pointer_visco_type;


            int number_parameters = -1;
            int interfaceId = 20200325;           // Input: Input data interface version

            // Output counts; each stays 0 unless the native call writes it.
            Int32 number_state_value_fiber = 0;
            Int32 number_state_value_surface = 0;
            Int32 number_state_value_solid = 0;


            // The same 512 length is passed by reference for both string buffers.
            int sizee = 512;

            // For an array, Count() equals Length.
            Int32 number_material_parameters = material_parameters.Count();

            // Both strings become exactly 512 characters, matching sizee.
            material_type = material_type.PadRight(sizee).Substring(0, sizee);
            visco_type = visco_type.PadRight(sizee).Substring(0, sizee);

            // The encoded byte arrays are temporaries that stay pinned only for this block, which
            // covers the native call.
            fixed (int* pMaterialParameters = &material_parameters[0])
            fixed (byte* pAryment_type = &(Encoding.ASCII.GetBytes(material_type))[0])
            fixed (byte* pAryshort_beam_viscoelasticity_type = &(Encoding.ASCII.GetBytes(visco_type))[0])
            {
                pointer_material_parameters = new IntPtr(pMaterialParameters);

                pointer_material_type = new IntPtr(pAryment_type);
                pointer_visco_type = new IntPtr(pAryshort_beam_viscoelasticity_type);

                delegateGetNumberStateValue(
                    ref interfaceId,
                    pointer_material_type,
                    ref sizee,
                    pointer_visco_type,
                    ref sizee,
                    ref number_material_parameters,
                    pointer_material_parameters,
                    ref number_state_value_fiber,
                    ref number_state_value_surface,
                    ref number_state_value_solid
                    );

                // The choice is made after the call, so every element kind costs one native call.
                switch (element_type)
                {
                    case 1:
                        number_parameters = number_state_value_fiber;
                        break;
                    case 2:
                        number_parameters = number_state_value_surface;
                        break;
                    case 3:
                        number_parameters = number_state_value_solid;
                        break;
                    default:
                        throw new Exception("Unknow element type!");
                }
            }
            return number_parameters;
        }

        /// <summary>
        /// Signature of the total-stiffness export; dir_main_stiffness is a double written back by
        /// the native routine.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void f_laminate_c_total_orto(
            ref int type_bending_membrane,
            ref int type_shear,
            ref int number_layers,
            ref double length_beam,
            IntPtr height_layer,
            IntPtr z_ordinate_layer,
            IntPtr c_layer_compress,
            IntPtr g_layer_compress,
            IntPtr alfa_c,
            ref int dmp,
            IntPtr c_total_compress,
            ref double dir_main_stiffness);

        /// <summary>
        /// Returns false instead of throwing: any exception is swallowed, including a failed load
        /// or a stiffness array shorter than the 22 native results. The caller must pass
        /// dir_main_stiffness with at least one element and stiffness with at least 22. Angles
        /// arrive in radians and go to the native call in degrees. The main stiffness direction
        /// comes back in degrees and is stored in radians.
        /// </summary>
        public static bool Laminate_C_total_orto_modif(
             int type_bending_membrane,             // Input(0) = Uzaviraci koefficient vzpeti NxBending / D11
                                                    //          = (0,1)
                                                    // Input(1) = Uzaviraci koefficient vzpeti NxMembrane / A11
                                                    //          = (0)
             int type_shear,                        // Input(0) = 0 Gxy a Gxz nahrazena podmineckou (normal - underformace plate)
                                                    //              plate: Gxz = 3*Dxz/(I-s^2)*(h/2)^2
                                                    //              beam: Gxz = 3*Dxz*h^2/(I+s^2)
                                                    //              Mene generujici vyjimky
                                                    // Input(1) = 1 Gxy a Gxz vstupni parametry (for composition)
                                                    //              Zadani Gxy ve vstupnich datech predpoklada reziduum delky vlakna na delce < 0.01 mm!!!
                                                    //              Muze generovat vyjimky
             double length_beam,
             int number_layers,
             double[] height_layer,
             double[] z_ordinate_layer,
            double[] alfa_c,
                                                      // Vstup v orthotropnim materialovem systemu. Cast pro bar a beam, kde je potreba podelna tuhost
            double[] Mi_xy, double[] Mi_yx,
            double[] Ex, double[] Ey, double[] Gxy, double[] Gyz, double[] Gxz,
            int dmp,
            ref double[] dir_main_stiffness,
            ref double[] stiffness)
        { 
            try
            {
                // _in
                double[] c_layer_compress = new double[number_layers * 6];
                // Three shear entries per layer, laid out by component as in c_layer_compress:
                // Gxz, Gyz, then 0.
                double[] g_layer_compress = new double[number_layers * 3];
                double[] alfa_c_deg = new double[number_layers];

                for (int i = 0; i < number_layers; i++)
                {
                    double[] constants = new double[6];

                    // Plane-stress reduced stiffness of an orthotropic layer. Example: Ex 100, Ey
                    // 10, Mi_xy 0.3, Mi_yx 0.03 gives Delta 0.991, constants[0] about 100.91,
                    // constants[3] about 10.09 and constants[1] about 3.03.
                    double Delta = 1.0 - Mi_xy[i] * Mi_yx[i];
                    constants[0] = Ex[i] / Delta;
                    constants[3] = Ey[i] / Delta;
                    constants[5] = Gxy[i];

                    constants[1] = Mi_xy[i] * Ey[i] / Delta;
                    constants[2] = 0.0;
                    constants[4] = 0.0;

                    // Entry k of layer i sits at i + k * number_layers. The blocks hold Ex/Delta,
                    // Ey/Delta, Gxy, Mi_xy*Ey/Delta, 0, 0, so with 2 layers layer 1's Ey/Delta is
                    // at index 3.
                    c_layer_compress[i] = constants[0];
                    c_layer_compress[i + number_layers] = constants[3];
                    c_layer_compress[i + 2 * number_layers] = constants[5];

                    c_layer_compress[i + 3 * number_layers] = constants[1];
                    c_layer_compress[i + 4 * number_layers] = constants[2];
                    c_layer_compress[i + 5 * number_layers] = constants[4];

                    g_layer_compress[i] = Gxz[i];
                    g_layer_compress[i + number_layers] = Gyz[i];
                    g_layer_compress[i + 2 * number_layers] = 0.0;


                    // Radians to degrees: pi/2 becomes 90.
                    alfa_c_deg[i] = (alfa_c[i] * 180.0) / Math.PI;

                }

                // Loads the library if needed; a load failure throws into the catch below, and the
                // method then returns false.
                LoadFunctions(OwnLocation.Directory);

                double dmaxis_len = 0.0;
                var value = FemPnLin.Laminate_C_total_orto(type_bending_membrane, type_shear,
                    length_beam, number_layers, height_layer, z_ordinate_layer, c_layer_compress, g_layer_compress, alfa_c_deg,
                    dmp, out dmaxis_len);

                // Copies all 22 native totals; a shorter stiffness array throws here and ends in
                // the false return.
                for (int i = 0; i < (value.Length); i++)
                {
                    stiffness[i] = value[i];
                }

                // Degrees back to radians: 90 becomes pi/2.
                dir_main_stiffness[0] = (dmaxis_len / 180.0) * Math.PI;

                return true;
            }
            catch
            {
            }


            return false;
        }



        /// <summary>
        /// Passes prepared per-layer arrays straight to the native routine and returns its 22
        /// totals. Angles in alfa_c are passed unchanged; Laminate_C_total_orto_modif supplies them
        /// in degrees. There is no loaded check here, and every input array must be non-empty for
        /// pinning.
        /// </summary>
        public static unsafe double[] Laminate_C_total_orto(
            int type_bending_membrane,             // Input(0) = Uzaviraci koefficient vzpeti NxBending / D11
                                                   //          = (0,1)
                                                   // Input(1) = Uzaviraci koefficient vzpeti NxMembrane / A11
                                                   //          = (0)
            int type_shear,                        // Input(0) = 0 Gxy a Gxz nahrazena podmineckou (normal - underformace plate)
                                                   //              plate: Gxz = 3*Dxz/(I-s^2)*(h/2)^2
                                                   //              beam: Gxz = 3*Dxz*h^2/(I+s^2)
                                                   //              Mene generujici vyjimky
                                                   // Input(1) = 1 Gxy a Gxz vstupni parametry (for composition)
                                                   //              Zadani Gxy ve vstupnich datech predpoklada reziduum delky vlakna na delce < 0.01 mm!!!
                                                   //              Muze generovat vyjimky
            double length_beam,
            int number_layers,
            double[] height_layer,
            double[] z_ordinate_layer,
           double[] c_layer_compress,
           double[] g_layer_compress,
           double[] alfa_c,
           int dmp,
            out double dir_main_stiffness)
        {
            f_laminate_c_total_orto delegateF_laminate_c_total_orto = (f_laminate_c_total_orto)
                Marshal.GetDelegateForFunctionPointer(_f_laminate_c_total_ortoPtr, typeof(f_laminate_c_total_orto));

            // The native routine writes its totals into this buffer; the size is fixed at 22 and
            // does not depend on number_layers.
            double[] c_total_compress = new double[22];
            // An out parameter must be assigned before it can be passed by ref to the delegate.
            dir_main_stiffness = 0.0;
            // All six arrays stay pinned for the single native call, so the raw pointers below
            // remain valid during it.
            fixed (double* h = &height_layer[0],
                z = &z_ordinate_layer[0],
                c = &c_layer_compress[0],
                g = &g_layer_compress[0],
                a = &alfa_c[0],
                s = &c_total_compress[0])
            {
                IntPtr _height_layer = (IntPtr)h;
                IntPtr _z_ordinate_layer = (IntPtr)z;
                IntPtr _c_layer_compress = (IntPtr)c;
                IntPtr _g_layer_compress = (IntPtr)g;
                IntPtr _alfa_c = (IntPtr)a;
                IntPtr _c_total_compress = (IntPtr)s;

                delegateF_laminate_c_total_orto(ref type_bending_membrane, ref type_shear, ref number_layers, ref length_beam,
                    _height_layer, _z_ordinate_layer, _c_layer_compress, _g_layer_compress, _alfa_c, ref dmp, _c_total_compress, ref dir_main_stiffness);
            }

            return c_total_compress;
        }

        /// <summary>
        /// Signature of the unit-stress export; the last pointer is the output buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void f_laminate_sigma_unit(
            ref int elem_id,
            ref int number_layers,
            IntPtr height_layer,
            IntPtr z_ordinate_layer,
            IntPtr c_layer_compress,
            IntPtr g_layer_compress,
            IntPtr c_total_compress,
            IntPtr alfa_c,
            ref int type_coupling,
            ref int dmp,
            IntPtr sigma_layer_unit);

        /// <summary>
        /// Returns a buffer that the native routine fills with unit stress results. Its size is 22
        /// values times 3 times number_layers. There is no loaded check here, so
        /// _f_laminate_sigma_unitPtr must already hold the resolved address.
        /// </summary>
        public static unsafe double[] LaminateSigmaUnit(
            int elem_id,
            int number_layers,               // Input = Pocet vrstev (neighlodek), muze byt i 1 
            double[] height_layer,           // Input = Tloustky vrstev = [t1, t2, ..., tn] The order of layers is from bottom fiber to up fiber 
            double[] z_ordinate_layer,       // Input = z-ordinates of centers of layers. Konstantni mezi hranami jako printed structures
            double[] c_layer_compress,       // Input = []
            double[] g_layer_compress,       // Input = Gxz, Gyz, Gyx
            double[] c_total_compress,       // Input = Celkove vystupy z PN_laminaConT
            double[] alfa_c,                 // Input(rad) = Uhly osy vrstev (materialovych os vlaken) v radianech od ke kladne ose x orientovane kladne k ose y  
            int type_coupling,               // Input = Typ vazani
                                             //       = 0: rozvazane iteracni systemem konecnych prvku
                                             //       = 1: svazane
            int dmp                          // Input = Tiskove vystupy
            )
        {
            // For 2 layers this is 22 * 3 * 2 = 132 doubles, zero-filled until the native call
            // writes them.
            double[] sigma_layer_unit = new double[(6 + 6 + 3 + 6 + 1) * 3 * number_layers];


            f_laminate_sigma_unit delegateF_laminate_sigma_unit = (f_laminate_sigma_unit)
                Marshal.GetDelegateForFunctionPointer(_f_laminate_sigma_unitPtr, typeof(f_laminate_sigma_unit));


            fixed (


                double* h = &height_layer[0],
                z = &z_ordinate_layer[0],
                c = &c_layer_compress[0],
                g = &g_layer_compress[0],
                s = &c_total_compress[0],
                a = &alfa_c[0],
                un = &sigma_layer_unit[0]
                )
            {

                IntPtr _height_layer = (IntPtr)h;
                IntPtr _z_ordinate_layer = (IntPtr)z;
                IntPtr _c_layer_compress = (IntPtr)c;
                IntPtr _g_layer_compress = (IntPtr)g;
                IntPtr _c_total_compress = (IntPtr)s;
                IntPtr _alfa_c = (IntPtr)a;

                IntPtr _sigma_layer_unit = (IntPtr)un;


                // Native code writes into sigma_layer_unit through the pinned pointer, so the
                // returned array holds its results.
                delegateF_laminate_sigma_unit(
                    ref elem_id,
                    ref number_layers,
                    _height_layer,
                    _z_ordinate_layer,
                    _c_layer_compress,
                    _g_layer_compress,
                    _c_total_compress,
                    _alfa_c,
                    ref type_coupling,
                    ref dmp,
                    _sigma_layer_unit);
            }

            return sigma_layer_unit;
        }

        /// <summary>
        /// Signature of the integration-point export; the last two pointers are output buffers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void f_laminate_sigma_unit_ip(
            ref int elem_id,
            ref int number_layers,
            ref int number_int_points_cross_section,
            IntPtr type_quadrature,
            IntPtr number_int_points_layer,
            IntPtr height_layer,
            IntPtr z_ordinate_layer,
            IntPtr c_layer_compress,
            IntPtr g_layer_compress,
            IntPtr c_total_compress,
            IntPtr alfa_c,
            ref int type_coupling,
            ref int dmp,
            IntPtr z_ordinate_int_point,
            IntPtr sigma_layer_unit);

        /// <summary>
        /// Same inputs as LaminateSigmaUnit plus per-layer quadrature settings. Output is sized by
        /// the total integration-point count: 22 values per point in sigma_layer_unit and one z
        /// ordinate per point. For 10 points that is 220 and 10 doubles.
        /// number_int_points_cross_section must be at least 1 for pinning to succeed.
        /// </summary>
        public static unsafe bool LaminateSigmaUnit_IP(
        int elem_id,
        int number_layers,               // Input = Pocet neighlodku, muze byt i 1 
        int number_int_points_cross_section,           // Input = Pocet integracnich bodu na kruzici elementu = suma number_int_points_layer
        int[] type_quadrature,           // Input = Typ integrace (na kruznici) po vrstvach = [i1, i2, ..., in] where i1, i2, ..., in = (0,1). Current version remains only the Gauss (v the extended Gauss version = 1)
        int[] number_int_points_layer,   // Input = Pocet integracnich bodu po vrstvach = [p1, p2, ..., pn] where p1, p2, ..., pn = (0, ..., 5) %element types BEAM14, MASS21, SHELL181, PLANE82, SOLID45
        double[] height_layer,           // Input = Tloustky vrstev = [t1, t2, ..., tn] The order of layers is from bottom fiber to up fiber 
        double[] z_ordinate_layer,       // Input = z-ordinates of centers of layers. Konstantni mezi hranami jako printed structures
        double[] c_layer_compress,       // Input = [] 
        double[] g_layer_compress,       // Input = Gxz, Gyz, Gyx 
        double[] c_total_compress,       // Input = Celkove vystupy z PN_laminaConT
        double[] alfa_c,                 // Input(rad) = Uhly osy vrstev (materialovych os vlaken) v radianech od say kladne k ose y orientovane kladne k ose x 
        int type_coupling,               // Input = Typ vazani
                                         //       = 0: rozvazane iteracni systemem konecnych prvku
                                         //       = 1: svazane
        int dmp,                          // Input = Tiskove vystupy
        out double[] z_ordinate_int_point,
        out double[] sigma_layer_unit)
        {
            f_laminate_sigma_unit_ip delegateF_laminate_sigma_unit_ip = (f_laminate_sigma_unit_ip)
              Marshal.GetDelegateForFunctionPointer(_f_laminate_sigma_unit_IP_Ptr, typeof(f_laminate_sigma_unit_ip));

            IntPtr _type_quadrature,
                    _number_int_points_layer,
                    _height_layer,
                    _z_ordinate_layer,
                    _c_layer_compress,
                    _g_layer_compress,
                    _c_total_compress,
                    _alfa_c,
                    _z_ordinate_int_point,
                    _sigma_layer_unit;

            // retval is never changed afterwards, so a normal return is always true; failures
            // surface as exceptions.
            bool retval = true;

            sigma_layer_unit = new double[(6 + 6 + 3 + 6 + 1) * number_int_points_cross_section];
            z_ordinate_int_point = new double[number_int_points_cross_section];

            // The int arrays and the double arrays are pinned in two nested fixed statements,
            // keeping every pointer valid through the single native call.
            fixed (
             int* itq = &type_quadrature[0],
             nipl = &number_int_points_layer[0]
             )

            fixed (double* h = &height_layer[0],
                z = &z_ordinate_layer[0],
                c = &c_layer_compress[0],
                g = &g_layer_compress[0],
                s = &c_total_compress[0],
                a = &alfa_c[0],
                zipt = &z_ordinate_int_point[0],
                un = &sigma_layer_unit[0]
                )
            {
                _type_quadrature = (IntPtr)itq;
                _number_int_points_layer = (IntPtr)nipl;
                _height_layer = (IntPtr)h;
                _z_ordinate_layer = (IntPtr)z;
                _c_layer_compress = (IntPtr)c;
                _g_layer_compress = (IntPtr)g;
                _c_total_compress = (IntPtr)s;
                _alfa_c = (IntPtr)a;
                _z_ordinate_int_point = (IntPtr)zipt;
                _sigma_layer_unit = (IntPtr)un;

                // Native code fills both output arrays in place; they were allocated above, so the
                // out parameters are already assigned.
                delegateF_laminate_sigma_unit_ip(
                    ref elem_id,
                    ref number_layers,
                    ref number_int_points_cross_section,
                    _type_quadrature,
                    _number_int_points_layer,
                    _height_layer,
                    _z_ordinate_layer,
                    _c_layer_compress,
                    _g_layer_compress,
                    _c_total_compress,
                    _alfa_c,
                    ref type_coupling,
                    ref dmp,
                    _z_ordinate_int_point,
                    _sigma_layer_unit);
            }

            return retval;
        }
    }
}
