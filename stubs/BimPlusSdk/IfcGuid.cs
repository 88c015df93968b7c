// Stand-in for the BIM+ SDK's IFC id helper (BimPlus.Client.Integration.IfcGuid): a GUID as an IFC GlobalId,
// the 128-bit number written in 22 digits of base 64 (the first digit holding the 2 highest bits), and back.
using System;
using System.Linq;

namespace BimPlus.Client.Integration
{
    public static class IfcGuid
    {
        private const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

        public static string ToIfcGuid(Guid guid)
        {
            // The GUID's 32 hex digits, most significant first, as 128 bits; two zero bits in front make 130 = 22 x 6.
            var bits = "00" + string.Concat(guid.ToString("N").Select(c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
            return string.Concat(Enumerable.Range(0, 22).Select(i => Digits[Convert.ToInt32(bits.Substring(i * 6, 6), 2)]));
        }

        public static Guid FromIfcGUID(string ifcGuid)
        {
            if (ifcGuid == null || ifcGuid.Length != 22 || ifcGuid.Any(c => Digits.IndexOf(c) < 0) || Digits.IndexOf(ifcGuid[0]) > 3)
                throw new FormatException("Not an IFC GlobalId: " + ifcGuid);
            var bits = string.Concat(ifcGuid.Select(c => Convert.ToString(Digits.IndexOf(c), 2).PadLeft(6, '0'))).Substring(2);
            return new Guid(string.Concat(Enumerable.Range(0, 32).Select(i => Convert.ToInt32(bits.Substring(i * 4, 4), 2).ToString("x"))));
        }
    }
}
