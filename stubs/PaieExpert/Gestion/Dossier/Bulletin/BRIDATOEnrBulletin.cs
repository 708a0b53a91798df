// Stand-in for BRIDATO.PaieExpert.Gestion.Dossier.Bulletin.BRIDATOEnrBulletin /
// BRIDATOTableBulletin of the payroll engine (vendor assembly): the payslip of an employment
// contract for a month (table BULLETIN, period AAAAMM) with its totals and state.
using System;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Gestion.Dossier.Bulletin
{
    public class BRIDATOTableBulletin : BRIDATOTable<BRIDATOEnrBulletin>
    {
        public BRIDATOTableBulletin(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrBulletin);

        /// <summary>Bulletins dans l'état donné, au plus nbMax (0 : tous).</summary>
        public BRIDATOEnrBulletin[] RecupererBulletins(BRIDATOEnrBulletin.Etat etat, int nbMax = 0)
        {
            SQLSelectEnregistrements("BUL_I_ETAT=" + (int)etat, "BUL_ID", nbMax > 0 ? "LIMIT " + nbMax : "");
            return enregistrements;
        }

        /// <summary>Bulletins calculés d'une période (AAAAMM).</summary>
        public BRIDATOEnrBulletin[] RecupererBulletinsCalcules(string periode)
        {
            SQLSelectEnregistrements("BUL_I_ETAT=" + (int)BRIDATOEnrBulletin.Etat.Calcule + " AND BUL_PERIODE=" + outilSQL.Quote(periode), "BUL_ID", "");
            return enregistrements;
        }

        /// <summary>Bulletins calculés d'un contrat, du plus récent au plus ancien, avant une période.</summary>
        public BRIDATOEnrBulletin[] RecupererBulletinsCalculesAvant(long idContrat, string periode, int nbMax)
        {
            SQLSelectEnregistrements("BUL_I_ETAT=" + (int)BRIDATOEnrBulletin.Etat.Calcule + " AND CTT_ID=" + idContrat + " AND BUL_PERIODE<" + outilSQL.Quote(periode), "BUL_PERIODE DESC", "LIMIT " + nbMax);
            return enregistrements;
        }

        /// <summary>Remet à calculer les bulletins de la période des contrats donnés.</summary>
        public void DemanderCalcul(long[] idsContrat, string periode)
        {
            if (idsContrat.Length > 0)
                UpdateEnregistrements("BUL_I_ETAT", ((int)BRIDATOEnrBulletin.Etat.ACalculer).ToString(),
                    "CTT_ID IN (" + string.Join(",", idsContrat) + ") AND BUL_PERIODE=" + outilSQL.Quote(periode));
        }
    }

    [BRIDATOAttributTableBdd("BULLETIN", false)]
    public class BRIDATOEnrBulletin : BRIDATOEnr
    {
        public enum Etat
        {
            ACalculer = 0,
            Calcule = 1,
            Erreur = 2
        }

        [BRIDATOAttributRubriqueBdd(sBrut: "BUL_ID", bClef: true, iLongueur: 5)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "CTT_ID", iLongueur: 5)]
        private long private_idContrat = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "BUL_PERIODE", iLongueur: 1)]
        private string private_sPeriode = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "BUL_I_ETAT", iLongueur: 13)]
        private int private_iEtat = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "BUL_BRUT", iLongueur: 5)]
        private double private_dBrut = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "BUL_COTISATIONS", iLongueur: 5)]
        private double private_dCotisations = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "BUL_NET", iLongueur: 5)]
        private double private_dNet = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "BUL_COMMENTAIRE", iLongueur: 1)]
        private string private_sCommentaire = "";

        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableBulletin);

        public long idId { get => private_idId; set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public long idContrat { get => private_idContrat; set { if (value != private_idContrat) { private_idContrat = value; AjouteHistoriqueModification("private_idContrat"); } } }
        /// <summary>Mois de paie (AAAAMM).</summary>
        public string sPeriode { get => private_sPeriode; set { value = value ?? ""; if (value != private_sPeriode) { private_sPeriode = value; AjouteHistoriqueModification("private_sPeriode"); } } }
        public int iEtat { get => private_iEtat; set { if (value != private_iEtat) { private_iEtat = value; AjouteHistoriqueModification("private_iEtat"); } } }
        public double dBrut { get => private_dBrut; set { if (value != private_dBrut) { private_dBrut = value; AjouteHistoriqueModification("private_dBrut"); } } }
        /// <summary>Total des cotisations salariales.</summary>
        public double dCotisations { get => private_dCotisations; set { if (value != private_dCotisations) { private_dCotisations = value; AjouteHistoriqueModification("private_dCotisations"); } } }
        public double dNet { get => private_dNet; set { if (value != private_dNet) { private_dNet = value; AjouteHistoriqueModification("private_dNet"); } } }
        public string sCommentaire { get => private_sCommentaire; set { value = value ?? ""; if (value != private_sCommentaire) { private_sCommentaire = value; AjouteHistoriqueModification("private_sCommentaire"); } } }
    }
}
