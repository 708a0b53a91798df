/*
 * Holds one piece of information attached to a window: a sequence id, the window key, and a main
 * and a supplementary text. It is a data contract whose properties serialize as "id", "fenetre",
 * "info" and "infoSup". Each setter stores the value only when it differs from the current one,
 * and no member depends on another.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Classe des information des fenêtres
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class InfosFenetre : IInfosFenetre
    {
        /// <summary>
        /// N° de séquence de l'information
        /// </summary>
        private int _Id;
        /// <summary>
        /// N° de fenêtre
        /// </summary>
        private string _Fenetre;

        /// <summary>
        /// Information 
        /// </summary>
        private string _Info;

        /// <summary>
        /// Information complémentaire
        /// </summary>
        private string _InfoSup;

        /// <summary>
        /// N° de séquence de l'information
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id.Equals(value) != true))
                {
                    // Any int is stored; a new instance reads 0 until an id is assigned.
                    this._Id = value;
                }
            }
        }

        /// <summary>
        /// N° de fenêtre
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "fenetre")]
        public string Fenetre
        {
            get
            {
                return this._Fenetre;
            }
            set
            {
                // The window number is kept as a string, so "01" and "1" are different keys under
                // the ordinal comparison used here.
                if ((this._Fenetre == value) != true)
                {
                    this._Fenetre = value;
                }
            }
        }

        /// <summary>
        /// Information 
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "info")]
        public string Info
        {
            get
            {
                return this._Info;
            }
            set
            {
                // Info and InfoSup are independent, so setting one never touches the other; null
                // and "" are stored as different values.
                if ((this._Info == value) != true)
                {
                    this._Info = value;
                }
            }
        }

        /// <summary>
        /// Information complémentaire
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "infoSup")]
        public string InfoSup
        {
            get
            {
                return this._InfoSup;
            }
            set
            {
                if ((this._InfoSup == value) != true)
                {
                    this._InfoSup = value;
                }
            }
        }
    }
}
