/*
 * Exception that the copy and reverse methods above wrap their failures in, keeping the caught
 * exception as the inner exception.
 */
using System;

namespace Dormebex.BimPlus.CSG
{
    public class PPAttribPictureType7Exception : Exception
    {
        public PPAttribPictureType7Exception() { }
        public PPAttribPictureType7Exception(string info) : base(info) { }
        public PPAttribPictureType7Exception(string info, Exception ex) : base(info, ex) { }
    }
}
