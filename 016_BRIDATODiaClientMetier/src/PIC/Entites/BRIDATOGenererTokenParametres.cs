/*
 * Holds a grant type, client id and client secret as settable properties, without validation.
 */
using System.Runtime.Serialization.Json;

namespace PIC.Entites
{
    public class BRIDATOGenererTokenParametres
    {

        public string GrantType { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }

    }
}
