/*
 * Holds an Id, an optional DateCreation, the strings Sujet and Note and an int EcrCode as one data
 * contract. No COM class interface is generated, so COM clients use ITacheEcriture.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The contract namespace is the D_Compta one while the class sits in IDepot. Serialized data
    /// uses that namespace and must keep it to stay readable.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TacheEcriture : ITacheEcriture
    {
        private int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id == value))
                {
                    return;
                }
                this._Id = value;
            }
        }
        /// <summary>
        /// Nullable, so an unknown creation date can be told apart from DateTime.MinValue.
        /// </summary>
        private Nullable<DateTime> _DateCreation;
        [DataMember(Name = "dateCreation")]
        public Nullable<DateTime> DateCreation
        {
            get
            {
                return this._DateCreation;
            }
            set
            {
                // Returns early when both values are null, or both are set with equal ticks. Null
                // over a value, a value over null, or different ticks are stored. Because DateTime
                // == ignores Kind, a Utc value with the same ticks as a stored Local one is not
                // stored.
                Nullable<DateTime> _ancienneValeur = this._DateCreation;
                Nullable<DateTime> _nouvelleValeur = value;
                if (((_ancienneValeur.HasValue == _nouvelleValeur.HasValue)
                            && (!_ancienneValeur.HasValue
                                || (_ancienneValeur.GetValueOrDefault() == _nouvelleValeur.GetValueOrDefault()))))
                {
                    return;
                }
                this._DateCreation = value;
            }
        }
        private string _Sujet;
        [DataMember(Name = "sujet")]
        public string Sujet
        {
            get
            {
                return this._Sujet;
            }
            set
            {
                if ((this._Sujet == value))
                {
                    return;
                }
                this._Sujet = value;
            }
        }
        private string _Note;
        [DataMember(Name = "note")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                if ((this._Note == value))
                {
                    return;
                }
                this._Note = value;
            }
        }
        /// <summary>
        /// EcrCode is a plain int with no range check and is 0 when absent from incoming data.
        /// </summary>
        private int _EcrCode;
        [DataMember(Name = "ecrCode")]
        public int EcrCode
        {
            get
            {
                return this._EcrCode;
            }
            set
            {
                if ((this._EcrCode == value))
                {
                    return;
                }
                this._EcrCode = value;
            }
        }
    }
}
