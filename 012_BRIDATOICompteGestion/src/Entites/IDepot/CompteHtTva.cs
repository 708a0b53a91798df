/*
 * Data contract carrying a Poste, a JsonTva, a JsonCategorie and an AutoLiquidation flag, each
 * serialized under the name given in its DataMember attribute. The three object setters skip the
 * write when the incoming value compares equal with ==, which is reference equality unless those
 * types overload the operator.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach this object only through ICompteHtTva, not
    /// through a generated class interface.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.IDepot")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CompteHtTva : ICompteHtTva
    {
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

        private JsonCategorie _categorie;
        [DataMember(Name = "categorie")]
        public JsonCategorie categorie
        {
            get
            {
                return _categorie;
            }
            set
            {
                if (_categorie == value)
                    return;
                _categorie = value;
            }
        }

        /// <summary>
        /// Unlike the other setters this one has no equality guard, and the value is serialized as
        /// autoLiquidation with a lowercase first letter.
        /// </summary>
        private bool _AutoLiquidation;
        [DataMember(Name = "autoLiquidation")]
        public bool AutoLiquidation
        {
            get
            {
                return _AutoLiquidation;
            }
            set
            {
                _AutoLiquidation = value;
            }
        }
    }
}
