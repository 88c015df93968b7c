/*
 * Identifies one tendon by id, owner id and name, and holds its position X and the factors Alpha1,
 * Alpha2 and Fi. The tables print TendonName, with an empty cell when it is null or empty, and
 * Alpha2. An extreme takes its Position from the X of its first tendon.
 */
namespace MelnoVex.Document
{
    public class TendonData
    {
        /// <summary>
        /// This constructor sets Alpha2 to 0.0, and the stress tables then print 0.0 in their
        /// Alpha2 column.
        /// </summary>
        public TendonData(int id, int idOwner, string tendonName, double x, double alpha1, double fi)
        {
            TendonName = tendonName;
            X = x;
            Alpha1 = alpha1;
            Alpha2 = 0.0;
            Fi = fi;
            Id = id;
            IdOwner = idOwner;
        }

        public TendonData(int id, int idOwner, string tendonName, double x, double alpha1, double alpha2, double fi)
        {
            TendonName = tendonName;
            X = x;
            Alpha1 = alpha1;
            Alpha2 = alpha2;
            Fi = fi;
            Id = id;
            IdOwner = idOwner;
        }

        public int Id { get; private set; }

        public int IdOwner { get; private set; }

        public string TendonName { get; private set; }

        public double X { get; private set; }

        public double Alpha1 { get; private set; }

        public double Alpha2 { get; private set; }

        public double Fi { get; private set; }
    }
}
