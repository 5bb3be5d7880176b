// Stand-in for the activation web service (a licence server that cannot be had here).
// It always refuses: SetKey answers false and GetAllKey an empty DataSet, so no key is ever
// accepted.
using System.Data;

namespace BarcodeGen
{
    /// <summary>
    /// Client of the activation service.
    /// </summary>
    public class Service
    {
        /// <summary>
        /// Gets every key the service holds; the stand-in holds none.
        /// </summary>
        public DataSet GetAllKey()
        {
            return new DataSet();
        }

        /// <summary>
        /// Registers a key with the service; the stand-in refuses every key.
        /// </summary>
        public bool SetKey(string store, string userName, string server, string password, string machineId)
        {
            return false;
        }
    }
}
