/*
 * Holds information linked to a model: a sequence id, an optional numeric model code and a text.
 * The nullable code is serialized only in its string form, so ModCode and ModCodeStr share one
 * field and a write through either is seen by both.
 */
using System;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Informations ligues sur les modèles
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class InfosModele : IInfosModele
    {
        /// <summary>
        /// N° de séquence
        /// </summary>
        private int _Id;
        /// <summary>
        /// Code modèle
        /// </summary>
        private int? _ModCode;

        /// <summary>
        /// Informations
        /// </summary>
        private string _Info;

        /// <summary>
        /// N° de séquence
        /// </summary>
        [DataMember(Name = "id")]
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
                    this._Id = value;
                }
            }
        }

        /// <summary>
        /// Code modèle
        /// </summary>
        public int? ModCode
        {
            // ModCode has no DataMember, so the serializer skips it and the code is carried only
            // as "modCodeStr".
            get
            {
                return this._ModCode;
            }
            set
            {
                // Nullable Equals treats two nulls as equal and otherwise compares values, so
                // assigning null over null or 5 over 5 is skipped.
                if ((this._ModCode.Equals(value) != true))
                {
                    this._ModCode = value;
                }
            }
        }

        /// <summary>
        /// Code modèle
        /// </summary>
        [DataMember(Name = "modCodeStr")]
        public string ModCodeStr
        {
            get
            {
                // Converts the code to text: null gives "" and 42 gives "42".
                return this._ModCode.HasValue ? _ModCode.ToString() : "";
            }
            set
            {
                // Null or empty text clears the code; anything else goes through int.Parse, so
                // "42" gives 42 and " 7 " gives 7, while "abc" throws FormatException and
                // "9999999999" throws OverflowException, including during deserialization. A round
                // trip from null to "" and back returns null.
                _ModCode = !string.IsNullOrEmpty(value) ? int.Parse(value) : (int?)null;
            }
        }

        /// <summary>
        /// Informations
        /// </summary>
        [DataMember(Name = "info")]
        public string Info
        {
            get
            {
                return this._Info;
            }
            set
            {
                if ((this._Info == value) != true)
                {
                    this._Info = value;
                }
            }
        }
    }
}
