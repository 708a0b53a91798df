/*
 * Describes a category with an integer Id, a label Lib, and two further strings Racines and
 * PrCode, all serialized under lower-camel-case keys and exposed to COM only through ICategorie.
 * ToJsonCategorie derives the reduced JsonCategorie form from it.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Categorie : ICategorie
    {
        #region DataMember
        private Int32 _Id;
        private String _Lib;
        private String _Racines;
        private String _PrCode;
        #endregion DataMember

        /// <summary>
        /// Builds a new JsonCategorie from Id and Lib only, dropping Racines and PrCode; each call
        /// returns a fresh object. Lib is copied by reference, but setting Lib on either object
        /// later replaces its reference and does not affect the other.
        /// </summary>
        public JsonCategorie ToJsonCategorie() => new JsonCategorie()
        {
            Id = Id,
            Lib = Lib
        };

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

        [DataMember (Name="racines")]
        public String Racines
        {
            get { return _Racines; }
            set
            {
                if ( _Racines == value ) return;
                _Racines = value;
            }
        }

        [DataMember (Name="prCode")]
        public String PrCode
        {
            get { return _PrCode; }
            set
            {
                if ( _PrCode == value ) return;
                _PrCode = value;
            }
        }
    }
}
