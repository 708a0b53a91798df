/*
 * Contract with one operation, through which clients deliver message text.
 */
using System.ServiceModel;

namespace TelreRa
{
    [ServiceContract]
    public interface IBridatoErrorService
    {
        [OperationContract]
        void NouveauMessage(string message);
    }
}
