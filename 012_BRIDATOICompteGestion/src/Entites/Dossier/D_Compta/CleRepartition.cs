/*
 * Carries one record made of a string Id, a string Lib and one bool flag as a serializable data
 * contract. Each property wraps one private field under a camelCase DataMember. Setters return
 * early on an unchanged value.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The XML namespace is the literal string, and the contract name defaults to the class name.
    /// Only ICleRepartition is exposed to COM, since no class interface is generated.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CleRepartition : ICleRepartition
    {
        #region Attributs
        private string _Id;
        private string _Lib;
        private bool _Auto;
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

        [DataMember(Name = "auto")]
        public bool Auto
        {
            set
            {
                if (_Auto == value)
                    return;
                _Auto = value;
            }
            get
            {
                return _Auto;
            }
        }
        #endregion
    }
}
