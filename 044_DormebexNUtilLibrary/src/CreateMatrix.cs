using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Dormebex.NUtilLibrary
{
    public class CreateMatrix
    {
        public static SqlBinary DefineMatrixByTranslation(SqlDouble dx, SqlDouble dy, SqlDouble dz)
        {
            // Row-major identity matrix. The offsets go in the last column at 3, 7 and 11, where
            // MultiplyWithMatrix reads its translation. Casting a null SqlDouble throws.
            double[] m = new double[16] {1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1};
            m[3] = (double)dx;
            m[7] = (double)dy;
            m[11] = (double)dz;
            return new SqlBinary(Dormebex.NUtilLibrary.DeserializeVarbinaryMax.SerializeMatrix(m));
        }

        /// <summary>
        /// Получить значение i-го элемента матрицы
        /// </summary>
        /// <param name="index">находится в диапазоне от 0 до 15 и содержит индекс элемента в матрице. Матрица хранится по строкам</param>
        /// <returns>значение i-го элемента матрицы </returns>
        public static SqlDouble GetMatrixValue(SqlBinary matrix, SqlInt32 index)
        {
            if (matrix.IsNull)
                return SqlDouble.Null;

            double[] m = Dormebex.NUtilLibrary.DeserializeVarbinaryMax.DeserializeMatrix(matrix.Value);
            // A null index, or one outside the array, throws.
            return m[index.Value];
        }
    }
}
