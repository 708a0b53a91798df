// Stand-in for BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalaire_de_base /
// BRIDATOTableSalaire_de_base of the payroll engine (vendor assembly): the base salary of an
// employment contract from a date (table SALAIRE_DE_BASE, date AAAAMMJJ).
using System;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Gestion.Dossier
{
    public class BRIDATOTableSalaire_de_base : BRIDATOTable<BRIDATOEnrSalaire_de_base>
    {
        public BRIDATOTableSalaire_de_base(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrSalaire_de_base);

        /// <summary>
        /// Salaire de base du contrat en vigueur le dernier jour du mois (null s'il n'y en a pas).
        /// </summary>
        public BRIDATOEnrSalaire_de_base RecupererSalaireEnVigueur(long idContrat, DateTime mois)
        {
            string finMois = new DateTime(mois.Year, mois.Month, 1).AddMonths(1).AddDays(-1).ToString("yyyyMMdd");
            SQLSelectEnregistrements("CTT_ID=" + idContrat + " AND SDB_DATE_EFFET<=" + outilSQL.Quote(finMois), "SDB_DATE_EFFET DESC", "LIMIT 1");
            return premierEnregistrementExist(out var enr) ? enr : null;
        }
    }

    [BRIDATOAttributTableBdd("SALAIRE_DE_BASE", false)]
    public class BRIDATOEnrSalaire_de_base : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd(sBrut: "SDB_ID", bClef: true, iLongueur: 5)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "CTT_ID", iLongueur: 5)]
        private long private_idContrat = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "SDB_DATE_EFFET", iLongueur: 1)]
        private string private_dDateEffet = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "SDB_MONTANT", iLongueur: 5)]
        private double private_dMontant = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "SDB_HEURES", iLongueur: 5)]
        private double private_dHeures = 0;

        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableSalaire_de_base);

        public long idId { get => private_idId; set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public long idContrat { get => private_idContrat; set { if (value != private_idContrat) { private_idContrat = value; AjouteHistoriqueModification("private_idContrat"); } } }
        public string dDateEffet { get => private_dDateEffet; set { value = value ?? ""; if (value != private_dDateEffet) { private_dDateEffet = value; AjouteHistoriqueModification("private_dDateEffet"); } } }
        /// <summary>Montant mensuel ; pour une paie à l'envers, le net à payer visé.</summary>
        public double dMontant { get => private_dMontant; set { if (value != private_dMontant) { private_dMontant = value; AjouteHistoriqueModification("private_dMontant"); } } }
        /// <summary>Heures mensuelles du contrat.</summary>
        public double dHeures { get => private_dHeures; set { if (value != private_dHeures) { private_dHeures = value; AjouteHistoriqueModification("private_dHeures"); } } }
    }
}
