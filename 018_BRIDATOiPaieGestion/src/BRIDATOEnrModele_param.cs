using BRIDATO.SQL;
using BRIDATO.Util.Parametres;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Paramétrage spécifique du modèle. le paramétre s'applique a toutes les sociétés du propriétaire
    /// </summary>
    [BRIDATOAttributTableBdd("MODELE_PARAM", false, false)]
    public class BRIDATOEnrModele_param : BRIDATOEnr, IACDEnrParametre
    {
        /// <summary>
        /// N° id primary key 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_ID", true, csStringLength = 1)]
        long private_idId;

        /// <summary>
        /// indique si le paramètre peut etre redéfini au niveau inférieur (intra modele)
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_B_MODIF", false, csStringLength = 1)]
        bool private_bModif;

        /// <summary>
        /// indique que le paramétre s'applique a tous les paramètres du modèle
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_B_COMMUN", false, csStringLength = 1)]
        bool private_bCommun;

        /// <summary>
        /// Section du paramétre
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_SECTION", false, csStringLength = 1)]
        string private_sSection = "";

        /// <summary>
        /// Identifiant du paramètre
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_ENTREE", false, csStringLength = 1)]
        string private_sEntree = "";

        /// <summary>
        /// type du paramettre
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_TYPE", false, csStringLength = 1)]
        string private_sType = "";

        /// <summary>
        /// valeur du paramètre
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_VALDEF", false, csStringLength = 1)]
        string private_sValdef = "";

        /// <summary>
        /// Texte d'aide pour inscription du paramétre dans la boite de dialogue
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_AIDE", false, csStringLength = 1)]
        string private_sAide = "";

        /// <summary>
        /// constructeur
        /// </summary>
        public BRIDATOEnrModele_param() { }
        /// <summary>
        /// Model parameter exposed through the generic parameter interface. sValeur reads and
        /// writes sValdef, so a written value goes through the same null-to-empty rule,
        /// 100-character cut and change history. sSocCode, sColCode and sMemo always return an
        /// empty string and discard anything assigned, because a model parameter is shared across
        /// the whole model. Every string setter turns null into an empty string and cuts values to
        /// 100 characters. A change is recorded only when the value differs.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableModele_param));
        }
        /// <summary>
        /// Shows the record as its id.
        /// </summary>
        public override string ToString()
        {
            return (private_idId.ToString());
        }

        /// <summary>
        /// N° ID de l'enregistrement
        /// </summary>
        public long idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }

        /// <summary>
        /// Section du paramétre
        /// </summary>
        public string sSection { get { return private_sSection; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sSection) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 100)) value = value.Substring(0, 100); private_sSection = value; AjouteHistoriqueModification("private_sSection"); } } }

        /// <summary>
        /// Identifiant du paramètre
        /// </summary>
        public string sEntree { get { return private_sEntree; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sEntree) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 100)) value = value.Substring(0, 100); private_sEntree = value; AjouteHistoriqueModification("private_sEntree"); } } }

        /// <summary>
        /// type du paramettre
        /// </summary>
        public string sType { get { return private_sType; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sType) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 100)) value = value.Substring(0, 100); private_sType = value; AjouteHistoriqueModification("private_sType"); } } }

        /// <summary>
        /// valeur du paramètre
        /// </summary>
        public string sValdef { get { return private_sValdef; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sValdef) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 100)) value = value.Substring(0, 100); private_sValdef = value; AjouteHistoriqueModification("private_sValdef"); } } }

        /// <summary>
        /// Texte d'aide pour inscription du paramétre dans la boite de dialogue
        /// </summary>
        public string sAide { get { return private_sAide; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sAide) { if (!(String.IsNullOrEmpty(value)) && (value.Length > 100)) value = value.Substring(0, 100); private_sAide = value; AjouteHistoriqueModification("private_sAide"); } } }

        /// <summary>
        /// indique si le paramètre peut etre redéfini au niveau inférieur (intra modele)
        /// </summary>
        public bool bModif { get { return private_bModif; } set { if (value != private_bModif) { private_bModif = value; AjouteHistoriqueModification("private_bModif"); } } }

        /// <summary>
        /// indique que le paramétre s'applique a tous les paramètres du modèle
        /// </summary>
        public bool bCommun { get { return private_bCommun; } set { if (value != private_bCommun) { private_bCommun = value; AjouteHistoriqueModification("private_bCommun"); } } }


        /// <summary>
        /// valeur du paramètre
        /// </summary>
        public string sValeur { get { return (sValdef); } set { sValdef = value; } }

        /// <summary>
        /// getter/setter du champ sSocCode, ignore, car le ppuaramétre du modèle est considéré comme commun a tous les paramètres du modèle
        /// </summary>
        public string sSocCode { get { return ("") ; } set { } }
        /// <summary>
        /// getter/setter du champ sColCode, ignore, car le ppuaramétre du modèle est considéré comme commun a tous les paramètres du modèle
        /// </summary>
        public string sColCode { get { return ("") ; } set { } }
        /// <summary>
        /// getter/setter du champ sMemo, ignore, car le ppuaramétre du modèle est considéré comme commun a tous les paramètres du modèle
        /// </summary>
        public string sMemo { get { return ("") ; } set { } }
    }
}
