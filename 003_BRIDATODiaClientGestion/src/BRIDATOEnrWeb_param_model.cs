using System;
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Valeur par défaut d'un paramètre du portail web (WEB_PARAM_MODEL), comme MODELE_PARAM :
    /// commune à toutes les sociétés et à tous les collaborateurs.
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_PARAM_MODEL", false)]
    public class BRIDATOEnrWeb_param_model : BRIDATOEnr, IACDEnrParametre
    {
        [BRIDATOAttributRubriqueBdd("WPMOD_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 0)]
        private Int64 private_idId;
        [BRIDATOAttributRubriqueBdd("WPMOD_SECTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sSection = "";
        [BRIDATOAttributRubriqueBdd("WPMOD_ENTREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 100)]
        private String private_sEntree = "";
        [BRIDATOAttributRubriqueBdd("WPMOD_VALDEF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PAS_DE_DEFAUT, true, false, 1, 255)]
        private String private_sValdef = "";

        public BRIDATOEnrWeb_param_model() : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableWeb_param_model);
        }

        public override String ToString()
        {
            return private_idId.ToString();
        }

        public Int64 idId
        {
            get { return private_idId; }
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public String sSection
        {
            get { return private_sSection; }
            // Null becomes "". The change test then runs on the full value, which is cut to 100
            // characters, the width given in the column attribute.
            set { if (value == null) value = ""; if (value != private_sSection) { if (value.Length > 100) value = value.Substring(0, 100); private_sSection = value; AjouteHistoriqueModification("private_sSection"); } }
        }

        public String sEntree
        {
            get { return private_sEntree; }
            set { if (value == null) value = ""; if (value != private_sEntree) { if (value.Length > 100) value = value.Substring(0, 100); private_sEntree = value; AjouteHistoriqueModification("private_sEntree"); } }
        }

        public String sValdef
        {
            get { return private_sValdef; }
            // The default value gets the same treatment with a 255-character cut.
            set { if (value == null) value = ""; if (value != private_sValdef) { if (value.Length > 255) value = value.Substring(0, 255); private_sValdef = value; AjouteHistoriqueModification("private_sValdef"); } }
        }

        //IACDEnrParametre : un modèle n'appartient à aucune société ni à aucun collaborateur.
        public string sValeur { get => sValdef; set => sValdef = value; }
        /// <summary>
        /// sValeur above reads and writes sValdef, so it shares its null and 255-character
        /// handling. A model belongs to no company or collaborator, so these two always read "" and
        /// ignore assignments; no column backs them.
        /// </summary>
        public string sSocCode { get => ""; set { } }
        public string sColCode { get => ""; set { } }
    }
}
