/*
 * Groups msgErreur, the account compteClient, a CompteHtTva array, montantHt, montantTva and a
 * ModeReglement into one data contract. No COM class interface is generated, so COM clients use
 * IJsonClient. Its members match JsonFournisseur's one for one except that the account member is
 * compteClient, so the two serialize alike apart from that name and their contract types.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    [DataContract(Namespace = "BridatoICompte.Entites.IDepot")]
    [ClassInterface(ClassInterfaceType.None)]
    public class JsonClient : IJsonClient
    {
        private string _msgErreur;
        [DataMember(Name = "msgErreur")]
        public string msgErreur
        {
            get
            {
                return this._msgErreur;
            }
            set
            {
                if ((this._msgErreur == value))
                {
                    return;
                }
                this._msgErreur = value;
            }
        }
        private string _compteClient;
        [DataMember(Name = "compteClient")]
        public string compteClient
        {
            get
            {
                return this._compteClient;
            }
            set
            {
                if ((this._compteClient == value))
                {
                    return;
                }
                this._compteClient = value;
            }
        }
        /// <summary>
        /// The setter keeps the caller's array and compares by reference. Editing that array after
        /// assignment therefore changes what this object holds and what it serializes.
        /// </summary>
        private CompteHtTva[] _compteHtTva;
        [DataMember(Name = "compteHtTva")]
        public CompteHtTva[] compteHtTva
        {
            get
            {
                return this._compteHtTva;
            }
            set
            {
                if ((this._compteHtTva == value))
                {
                    return;
                }
                this._compteHtTva = value;
            }
        }
        /// <summary>
        /// montantHt and montantTva are independent doubles; no code here checks them against the
        /// compteHtTva entries.
        /// </summary>
        private double _montantHt;
        [DataMember(Name = "montantHt")]
        public double montantHt
        {
            get
            {
                return this._montantHt;
            }
            set
            {
                if ((this._montantHt == value))
                {
                    return;
                }
                this._montantHt = value;
            }
        }
        private double _montantTva;
        [DataMember(Name = "montantTva")]
        public double montantTva
        {
            get
            {
                return this._montantTva;
            }
            set
            {
                if ((this._montantTva == value))
                {
                    return;
                }
                this._montantTva = value;
            }
        }
        /// <summary>
        /// ModeReglement defines no == operator, so this check compares references. An equal but
        /// distinct instance therefore replaces the stored one.
        /// </summary>
        private BRIDATO.ICompte.Gestion.Entites.Dossier.ModeReglement _modeReglement;
        [DataMember(Name = "modeReglement")]
        public BRIDATO.ICompte.Gestion.Entites.Dossier.ModeReglement modeReglement
        {
            get
            {
                return this._modeReglement;
            }
            set
            {
                if ((this._modeReglement == value))
                {
                    return;
                }
                this._modeReglement = value;
            }
        }
    }
}
