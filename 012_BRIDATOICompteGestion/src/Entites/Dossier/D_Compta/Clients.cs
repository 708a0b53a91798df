/*
 * Carries a string Id and a string Lib as a serializable data contract. Each setter skips the
 * write when the value is unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The contract name defaults to "Clients", and the XML namespace is this literal. COM callers
    /// see IClients only.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Clients : IClients
    {
        #region Attributs
        private string _Id;
        private string _Lib;
        #endregion

        #region Propriétés
        [DataMember(Name = "id")]
        public string Id
        {
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
            get
            {
                return _Id;
            }
        }

        [DataMember(Name = "lib")]
        public string Lib
        {
            set
            {
                if (_Lib == value)
                    return;
                _Lib = value;
            }
            get
            {
                return _Lib;
            }
        }
        #endregion
    }
}
