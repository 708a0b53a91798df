/*
 * Holds a string key, a string Lib and a bool MasqueSaisie as a data contract whose three
 * properties assign their fields only when == reports a change.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EcritureType : IEcritureType
    {

        private String _Id; //$
        private String _Lib; //$
        private bool _MasqueSaisie; //$

        /// <summary>
        /// Unlike the Int32 keys of most other entities here, Id is a string. It defaults to null,
        /// two nulls compare equal in the guard, and an empty string counts as a different value.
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
        
        [DataMember(Name = "masqueSaisie")]
        public bool MasqueSaisie
        {
            get { return _MasqueSaisie; }
            set
            {
                if (_MasqueSaisie == value) return;

                _MasqueSaisie = value;

            }
        }
    }
}
