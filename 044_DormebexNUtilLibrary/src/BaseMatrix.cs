/*
 * Multiplies two 4x4 matrices stored row by row in 16-element double arrays and returns the
 * product in a new array, leaving both inputs unchanged. The layout matches
 * CBaseElementPolyeder.MultiplyWithMatrix, which applies a matrix to points as column vectors, so
 * a point transformed by the product gets right applied first, then left.
 */
namespace Dormebex.NUtilLibrary
{
    public class BaseMatrix
    {
        /// <summary>
        /// Both arrays need at least 16 entries; any further entries are ignored.
        /// </summary>
        public static double[] Multiply(double[] left, double[] right)
        {
            double[] rez = new double[16];
            // Each entry is rez[4r+c] = sum over k of left[4r+k]·right[4k+c]. For example, a
            // translation by (1,0,0) as left and by (0,2,0) as right gives rez[3] = 1 and rez[7] =
            // 2.
            rez[0] = left[0] * right[0] + left[1] * right[4] + left[2] * right[8] + left[3] * right[12];
            rez[4] = left[4] * right[0] + left[5] * right[4] + left[6] * right[8] + left[7] * right[12];
            rez[8] = left[8] * right[0] + left[9] * right[4] + left[10] * right[8] + left[11] * right[12];
            rez[12] = left[12] * right[0] + left[13] * right[4] + left[14] * right[8] + left[15] * right[12];
            rez[1] = left[0] * right[1] + left[1] * right[5] + left[2] * right[9] + left[3] * right[13];
            rez[5] = left[4] * right[1] + left[5] * right[5] + left[6] * right[9] + left[7] * right[13];
            rez[9] = left[8] * right[1] + left[9] * right[5] + left[10] * right[9] + left[11] * right[13];
            rez[13] = left[12] * right[1] + left[13] * right[5] + left[14] * right[9] + left[15] * right[13];
            rez[2] = left[0] * right[2] + left[1] * right[6] + left[2] * right[10] + left[3] * right[14];
            rez[6] = left[4] * right[2] + left[5] * right[6] + left[6] * right[10] + left[7] * right[14];
            rez[10] = left[8] * right[2] + left[9] * right[6] + left[10] * right[10] + left[11] * right[14];
            rez[14] = left[12] * right[2] + left[13] * right[6] + left[14] * right[10] + left[15] * right[14];
            rez[3] = left[0] * right[3] + left[1] * right[7] + left[2] * right[11] + left[3] * right[15];
            rez[7] = left[4] * right[3] + left[5] * right[7] + left[6] * right[11] + left[7] * right[15];
            rez[11] = left[8] * right[3] + left[9] * right[7] + left[10] * right[11] + left[11] * right[15];
            rez[15] = left[12] * right[3] + left[13] * right[7] + left[14] * right[11] + left[15] * right[15];
            return rez;
        }
    }
}
