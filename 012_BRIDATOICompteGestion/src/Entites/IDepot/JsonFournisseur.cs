/*
 * Groups msgErreur, the account compteFournisseur, a CompteHtTva array, montantHt, montantTva and
 * a ModeReglement into one data contract. No COM class interface is generated, so COM clients use
 * IJsonFournisseur. It mirrors JsonClient member for member, differing only in the name of the
 * account member.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    [DataContract(Namespace = "BridatoICompte.Entites.IDepot")]
    [ClassInterface(ClassInterfaceType.None)]
    public class JsonFournisseur : IJsonFournisseur
    {
        /// <summary>
        /// msgErreur is null until set. Nothing in this class ties it to the other members, so a
        /// message and amounts may be present together.
        /// </summary>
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
        private string _compteFournisseur;
        [DataMember(Name = "compteFournisseur")]
        public string compteFournisseur
        {
            get
            {
                return this._compteFournisseur;
            }
            set
            {
                if ((this._compteFournisseur == value))
                {
                    return;
                }
                this._compteFournisseur = value;
            }
        }
        /// <summary>
        /// Stored by reference after a reference comparison, and a null array is accepted like any
        /// other value.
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
        /// A double, so 0.0 and -0.0 count as equal in the setter and NaN is always stored;
        /// montantTva behaves the same way.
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
        /// The ModeReglement instance is shared, not copied, so later changes to its id or lib show
        /// through this object too.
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
