// Stand-in for BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie / BRIDATOTableSalarie of the
// payroll engine (vendor assembly): an employee of a file's payroll base (table SALARIE).
using System;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Gestion.Dossier
{
    public class BRIDATOTableSalarie : BRIDATOTable<BRIDATOEnrSalarie>
    {
        public BRIDATOTableSalarie(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrSalarie);
    }

    [BRIDATOAttributTableBdd("SALARIE", false)]
    public class BRIDATOEnrSalarie : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd(sBrut: "SAL_ID", bClef: true, iLongueur: 5)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "SAL_NOM", iLongueur: 1)]
        private string private_sNom = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "SAL_PRENOM", iLongueur: 1)]
        private string private_sPrenom = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "SAL_EMAIL", iLongueur: 1)]
        private string private_sEmail = "";

        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableSalarie);

        public long idId { get => private_idId; set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public string sNom { get => private_sNom; set { value = value ?? ""; if (value != private_sNom) { private_sNom = value; AjouteHistoriqueModification("private_sNom"); } } }
        public string sPrenom { get => private_sPrenom; set { value = value ?? ""; if (value != private_sPrenom) { private_sPrenom = value; AjouteHistoriqueModification("private_sPrenom"); } } }
        public string sEmail { get => private_sEmail; set { value = value ?? ""; if (value != private_sEmail) { private_sEmail = value; AjouteHistoriqueModification("private_sEmail"); } } }

        /// <summary>Nom affiché de l'employé (son nom).</summary>
        public string NomAffichage => sNom;
        public string NomPrenom => (sNom + " " + sPrenom).Trim();
    }
}
