/*
 * Data contract bundling the journauxAchat and journauxVente JsonJournal arrays, Fournisseurs and
 * Clients arrays, JsonTva and ModeReglement arrays, and an echeancier flag, each serialized under
 * its camelCase DataMember name. Every setter writes only when the new value differs from the
 * stored one.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.IDepot
{
    [DataContract(Namespace = "BridatoICompte.Entites.IDepot")]
    [ClassInterface(ClassInterfaceType.None)]
    public class JsonSaisieFacture : IJsonSaisieFacture
    {
        /// <summary>
        /// Arrays compare by reference with !=, so a different array with the same contents still
        /// replaces the field; the getter hands out the stored array itself, letting callers change
        /// its elements without passing through the setter.
        /// </summary>
        private JsonJournal[] _JournauxAchat;
        [DataMember(Name = "journauxAchat")]
        public JsonJournal[] journauxAchat
        {
            get
            {
                return _JournauxAchat;
            }
            set
            {
                if (_JournauxAchat != value)
                    _JournauxAchat = value;
            }
        }

        private JsonJournal[] _JournauxVente;
        [DataMember(Name = "journauxVente")]
        public JsonJournal[] journauxVente
        {
            get
            {
                return _JournauxVente;
            }
            set
            {
                if (_JournauxVente != value)
                    _JournauxVente = value;
            }
        }

        /// <summary>
        /// Same reference-based guard as the journal arrays; the same rule holds for clients, tvas
        /// and modeReglements.
        /// </summary>
        private Fournisseurs[] _Fournisseurs;
        [DataMember(Name = "fournisseurs")]
        public Fournisseurs[] fournisseurs
        {
            get
            {
                return _Fournisseurs;
            }
            set
            {
                if (_Fournisseurs != value)
                    _Fournisseurs = value;
            }
        }

        private Clients[] _Clients;
        [DataMember(Name = "clients")]
        public Clients[] clients
        {
            get
            {
                return _Clients;
            }
            set
            {
                if (_Clients != value)
                    _Clients = value;
            }
        }

        private JsonTva[] _Tvas;
        [DataMember(Name = "tvas")]
        public JsonTva[] tvas
        {
            get
            {
                return _Tvas;
            }
            set
            {
                if (_Tvas != value)
                    _Tvas = value;
            }
        }

        private bool _Echeancier;
        [DataMember(Name = "echeancier")]
        public bool echeancier
        {
            get
            {
                return _Echeancier;
            }
            set
            {
                if (_Echeancier != value)
                    _Echeancier = value;
            }
        }

        /// <summary>
        /// Null is accepted for every array property, and a member missing from the serialized data
        /// leaves its field null, so readers must check before iterating.
        /// </summary>
        private ModeReglement[] _ModeReglements;
        [DataMember(Name = "modeReglements")]
        public ModeReglement[] modeReglements
        {
            get
            {
                return _ModeReglements;
            }

            set
            {
                if (_ModeReglements != value)
                {
                    _ModeReglements = value;
                }
            }
        }
    }
}
