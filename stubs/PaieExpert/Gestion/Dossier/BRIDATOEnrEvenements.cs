// Stand-in for BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrEvenements / BRIDATOTableEvenements
// of the payroll engine (vendor assembly): an event (absence, sick leave...) of an employment
// contract in a file's payroll base (table EVENEMENTS); dates AAAAMMJJ, hours HHMM.
using System;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Gestion.Dossier
{
    public class BRIDATOTableEvenements : BRIDATOTable<BRIDATOEnrEvenements>
    {
        public BRIDATOTableEvenements(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrEvenements);
    }

    [BRIDATOAttributTableBdd("EVENEMENTS", false)]
    public class BRIDATOEnrEvenements : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_ID", bClef: true, iLongueur: 5)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "CTT_ID", iLongueur: 5)]
        private long private_idContrat = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_DATE_DEB", iLongueur: 1)]
        private string private_dDateDeb = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_HEURE_DEB", iLongueur: 1)]
        private string private_hHeureDeb = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_DATE_FIN", iLongueur: 1)]
        private string private_dDateFin = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_COMMENT", iLongueur: 1)]
        private string private_sComment = "";

        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableEvenements);

        public long idId { get => private_idId; set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public long idContrat { get => private_idContrat; set { if (value != private_idContrat) { private_idContrat = value; AjouteHistoriqueModification("private_idContrat"); } } }
        public string dDateDeb { get => private_dDateDeb; set { value = value ?? ""; if (value != private_dDateDeb) { private_dDateDeb = value; AjouteHistoriqueModification("private_dDateDeb"); } } }
        public string hHeureDeb { get => private_hHeureDeb; set { value = value ?? ""; if (value != private_hHeureDeb) { private_hHeureDeb = value; AjouteHistoriqueModification("private_hHeureDeb"); } } }
        public string dDateFin { get => private_dDateFin; set { value = value ?? ""; if (value != private_dDateFin) { private_dDateFin = value; AjouteHistoriqueModification("private_dDateFin"); } } }
        public string sComment { get => private_sComment; set { value = value ?? ""; if (value != private_sComment) { private_sComment = value; AjouteHistoriqueModification("private_sComment"); } } }
    }
}
