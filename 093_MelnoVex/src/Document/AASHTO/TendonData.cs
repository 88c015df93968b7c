/*
 * Identifies one tendon by id, owner id, name, position X and diameter Db; only Db can be changed
 * after construction.
 */
namespace MelnoVex.Document.AASHTO
{
    public class TendonData
    {
        public TendonData(int id, int idOwner, string tendonName, double x, double db)
        {
            TendonName = tendonName;
            X = x;
            Db = db;
            Id = id;
            IdOwner = idOwner;
        }

        public int Id { get; private set; }

        public int IdOwner { get; private set; }

        public string TendonName { get; private set; }

        public double X { get; private set; }

        public double Db { get; set; }
    }
}
