/*
 * Holds a string Id and a string Lib as a two-member data contract. Each setter assigns its field
 * only when the new string differs by value, so null and an empty string count as different.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Fonction : IFonction
    {

        private String _Id; //$
        private String _Lib; //$

        /// <summary>
        /// Both Names are lowercase, id and lib, and the serializer writes them in that order.
        /// </summary>
        [DataMember(Name = "id")]
        public String Id                                              // cle primaire
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;

                _Id = value;

            }
        }
        
        [DataMember(Name = "lib")]
        public String Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value) return;

                _Lib = value;

            }
        }
    }
}
