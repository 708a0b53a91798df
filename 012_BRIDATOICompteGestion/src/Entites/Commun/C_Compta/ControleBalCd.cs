/*
 * Describes one named control as string Id, Formule and Libelle plus a Boolean Bloque, serialized
 * under lower-camel-case keys and exposed to COM only through IControleBalCd. Each setter assigns
 * only when the value differs from the stored one.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class ControleBalCd : IControleBalCd
    {
        #region DataMember
        private String _Id;
        private String _Formule;
        private String _Libelle;
        /// <summary>
        /// Defaults to false when never assigned or when a payload omits bloque.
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

        /// <summary>
        /// The wire key bloque is fixed by Name; renaming the property keeps it.
        /// </summary>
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
