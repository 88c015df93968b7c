/*
 * Holds one request: numeric ID, owning session, command name and parameters; sID gives the ID as
 * nine zero-padded digits.
 */
namespace CalcExe
{
    class TRequest
    {
        public int ID;
        public TSession Session;
        public string CMD;
        public string[] Params;

        public string sID { get { return ID.ToString("000000000"); } }

        public TRequest(TSession _Session, int _ID, string _CMD, string[] _Params)
        {
            ID = _ID;
            Session = _Session;
            CMD = _CMD;
            Params = _Params;
        }
    }
}
