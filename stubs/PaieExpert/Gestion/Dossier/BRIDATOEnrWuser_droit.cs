// Stand-in for BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrWuser_droit / BRIDATOTableWuser_droit
// of the payroll engine (vendor assembly): a web user's rights in a file's payroll base
// (table WUSER_DROIT).
using System;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Gestion.Dossier
{
    public class BRIDATOTableWuser_droit : BRIDATOTable<BRIDATOEnrWuser_droit>
    {
        public BRIDATOTableWuser_droit(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrWuser_droit);
    }

    [BRIDATOAttributTableBdd("WUSER_DROIT", false)]
    public class BRIDATOEnrWuser_droit : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd(sBrut: "WUSERDRT_ID", bClef: true, iLongueur: 5)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "WUSER_ID", iLongueur: 5)]
        private long private_idWuser = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "WUSERDRT_I_TYPE", iLongueur: 13)]
        private int private_iType = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "WUSERDRT_CODE", iLongueur: 1)]
        private string private_sCode = "";

        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableWuser_droit);

        public long idId { get => private_idId; set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public long idWuser { get => private_idWuser; set { if (value != private_idWuser) { private_idWuser = value; AjouteHistoriqueModification("private_idWuser"); } } }
        public int iType { get => private_iType; set { if (value != private_iType) { private_iType = value; AjouteHistoriqueModification("private_iType"); } } }
        public string sCode { get => private_sCode; set { value = value ?? ""; if (value != private_sCode) { private_sCode = value; AjouteHistoriqueModification("private_sCode"); } } }
    }
}
