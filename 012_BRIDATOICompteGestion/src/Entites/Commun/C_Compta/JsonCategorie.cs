/*
 * Carries only an integer Id and a string Lib, the reduced form that Categorie.ToJsonCategorie
 * produces. Its DataMember names id and lib match those on Categorie, so both types write the same
 * keys for these two values. Id defaults to 0 and Lib to null.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class JsonCategorie : IJSonCategorie
    {
        #region DataMember
        private Int32 _Id;
        private String _Lib;
        #endregion DataMember

        [DataMember (Name="id")]
        public Int32 Id
        {
            get { return _Id; }
            set
            {
                if ( _Id == value ) return;
                _Id = value;
            }
        }

        [DataMember (Name="lib")]
        public String Lib
        {
            get { return _Lib; }
            set
            {
                if ( _Lib == value ) return;
                _Lib = value;
            }
        }
    }
}
