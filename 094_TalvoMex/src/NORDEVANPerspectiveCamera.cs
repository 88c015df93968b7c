/*
 * Calls the native perspective camera getter and setter in NORDEVAN_NET_Wraper.dll with the cdecl
 * convention, through managed wrappers that return the native success flag.
 */
using System;
using System.Runtime.InteropServices;

namespace TalvoMex
{
    public class NORDEVANPerspectiveCamera
    {
        #region DLL Imports

        [DllImport("NORDEVAN_NET_Wraper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean NORDEVANPerspectiveCamera_Get(ref Nordevan3DPoint cameraDirection, ref Nordevan3DPoint cameraUpVector, ref Nordevan3DPoint cameraViewPoint, ref double FieldOfView);
        [DllImport("NORDEVAN_NET_Wraper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean NORDEVANPerspectiveCamera_Set(Nordevan3DPoint cameraDirection, Nordevan3DPoint cameraUpVector, Nordevan3DPoint cameraViewPoint, double FieldOfView);
        #endregion
        /// <summary>
        /// The outputs are zero-initialized because ref arguments must be definitely assigned
        /// before the native call fills them in.
        /// </summary>
        public static Boolean GetPerspectiveCamera(out Nordevan3DPoint cameraDirection, out Nordevan3DPoint cameraUpVector,
            out Nordevan3DPoint cameraViewPoint, out double fieldOfView)
        {
            cameraDirection = new Nordevan3DPoint();
            cameraUpVector = new Nordevan3DPoint();
            cameraViewPoint = new Nordevan3DPoint();
            fieldOfView = 0;

            return NORDEVANPerspectiveCamera_Get(ref cameraDirection, ref cameraUpVector, ref cameraViewPoint, ref fieldOfView);
        }

        /// <summary>
        /// The points and field of view are passed by value, and the native result is returned
        /// unchanged.
        /// </summary>
        public static Boolean SetPerspectiveCamera(Nordevan3DPoint cameraDirection, Nordevan3DPoint cameraUpVector,
            Nordevan3DPoint cameraViewPoint, double fieldOfView)
        {
            return NORDEVANPerspectiveCamera_Set(cameraDirection, cameraUpVector, cameraViewPoint, fieldOfView);

        }
    }
}
