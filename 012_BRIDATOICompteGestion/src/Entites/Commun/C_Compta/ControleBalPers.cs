/*
 * Holds the same four members as ControleBalCd, string Id, Formule and Libelle plus a Boolean
 * Bloque, with identical JSON keys, but as a distinct type reached from COM through
 * IControleBalPers. Setters store only changed values, and unset strings are null.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class ControleBalPers : IControleBalPers
    {
        #region DataMember
        private String _Id;
        private String _Formule;
        private String _Libelle;
        /// <summary>
        /// False until assigned or until a payload containing bloque supplies a value.
        /// </summary>
        private Boolean _Bloque;
        #endregion DataMember

        [DataMember (Name="id")]
        public String Id
        {
            get { return _Id; }
            set
            {
                if ( _Id == value ) return;
                _Id = value;
            }
        }

        [DataMember (Name="formule")]
        public String Formule
        {
            get { return _Formule; }
            set
            {
                if ( _Formule == value ) return;
                _Formule = value;
            }
        }

        [DataMember (Name="libelle")]
        public String Libelle
        {
            get { return _Libelle; }
            set
            {
                if ( _Libelle == value ) return;
                _Libelle = value;
            }
        }

        [DataMember (Name="bloque")]
        public Boolean Bloque
        {
            get { return _Bloque; }
            set
            {
                if ( _Bloque == value ) return;
                _Bloque = value;
            }
        }
    }
}
