/*
 * Data contract for one line of an invoice entry: a pre-tax amount, a VAT amount, a Poste, a
 * JsonCategorie and a JsonTva, each serialized under its DataMember name. Setters skip the write
 * when the new value compares equal to the stored one.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    [DataContract(Namespace = "BridatoICompte.Entites.IDepot")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EcrHtTva : IEcrHtTva
    {

        /// <summary>
        /// The field is named _mtHt but the serialized name is montantHt; the contract name comes
        /// from the attribute, so renaming the field does not change the data format.
        /// </summary>
        private double _mtHt;
        [DataMember(Name = "montantHt")]
        public double montantHt
        {
            get
            {
                return _mtHt;
            }

            set
            {
                if (_mtHt == value)
                {
                    return;
                }

                _mtHt = value;
            }
        }

        /// <summary>
        /// Exact double comparison as for montantHt, so a value differing only in the last bits
        /// still counts as a change.
        /// </summary>
        private double _mtTva;
        [DataMember(Name = "montantTva")]
        public double montantTva
        {
            get
            {
                return _mtTva;
            }

            set
            {
                if (_mtTva == value)
                {
                    return;
                }

                _mtTva = value;
            }
        }

        /// <summary>
        /// For Poste, JsonCategorie and JsonTva the guard uses whatever == those types define,
        /// reference equality unless overloaded.
        /// </summary>
        private Poste _poste;
        [DataMember(Name = "poste")]
        public Poste poste
        {
            get
            {
                return _poste;
            }
            set
            {
                if (_poste == value)
                    return;
                _poste = value;
            }
        }

        private JsonCategorie _categ;
        [DataMember(Name = "categorie")]
        public JsonCategorie categorie
        {
            get
            {
                return _categ;
            }
            set
            {
                if (_categ == value)
                    return;
                _categ = value;
            }
        }

        private JsonTva _tva;
        [DataMember(Name = "tva")]
        public JsonTva tva
        {
            get
            {
                return _tva;
            }
            set
            {
                if (_tva == value)
                    return;
                _tva = value;
            }
        }
    }
}
