/*
 * Maps rows of the CYCLE table (code, label, "autres" flag) to and from Cycle entities, and
 * removes linked Racine_cycle rows whenever cycles are deleted. The record class checks values in
 * its setters: null strings become empty, the code is cut to one character and the label to 60,
 * and only real changes are logged. Entity-to-record conversion updates an existing record found
 * by Id or creates a new one, and saves go through the base class and come back as entities. Every
 * delete path first resolves the cycle codes involved, asks the linked Racine_cycle table to
 * delete by those codes, and only then runs the base delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("CYCLE", false, false)]
    public class BRIDATOEnrCycle : BRIDATOEnr
    {
        public BRIDATOEnrCycle() : base()
        { }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCycle);
        }

        public override string ToString()
        {
            return private_sId.ToString();
        }

        /// <summary>
        /// Id du cycle
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CYC_CODE", true, (BRIDATOAttributRubriqueBdd.ACDSQLConst)0, true, false, 1, 0)]
        private string private_sId = "";
        public string sId
        {
            get { return private_sId; }
            set
            {
                // Null and empty are both stored as empty, so sId never returns null.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sId)
                {
                    // Only the first character is kept: "AB" is stored as "A". Since this runs
                    // after the change test, assigning "AB" over a stored "A" is still logged.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); }
                    private_sId = value;
                    AjouteHistoriqueModification(nameof(private_sId));
                }
            }
        }

        /// <summary>
        /// libellé
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CYC_LIB", false, (BRIDATOAttributRubriqueBdd.ACDSQLConst)0, true, false, 1, 0)]
        private string private_sLib = "";
        public string sLib
        {
            get { return private_sLib; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLib)
                {
                    // Labels longer than 60 characters keep their first 60; the change is logged
                    // even when the cut value equals the stored one.
                    if (!string.IsNullOrEmpty(value) && value.Length > 60) { value = value.Substring(0, 60); }
                    private_sLib = value;
                    AjouteHistoriqueModification(nameof(private_sLib));
                }
            }
        }

        /// <summary>
        /// cycle autre
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CYC_AUTRES", false, "false", true, false, 1, 0)]
        private bool private_bAutres;
        public bool bAutres
        {
            get { return private_bAutres; }
            set
            {
                // A bool needs no normalization; history is recorded only when the value flips.
                if (value != private_bAutres)
                {
                    private_bAutres = value;
                    AjouteHistoriqueModification(nameof(private_bAutres));
                }
            }
        }
    }

    public class BRIDATOTableCycle : BRIDATOTable<BRIDATOEnrCycle>
    {
        public BRIDATOTableCycle(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCycle);
        }

        /// <summary>
        /// Cached instance of the linked table, created on first use by the property below.
        /// </summary>
        private BRIDATOTableRacine_cycle tableRacineCycleLiee;
        private BRIDATOTableRacine_cycle TableRacineCycleLiee
        {
            get
            {
                // The linked table is rebuilt whenever its connection is not the same as this
                // table's cnx, so linked deletes always run on the current connection.
                if (tableRacineCycleLiee == null || tableRacineCycleLiee.getCnx() != cnx) { tableRacineCycleLiee = new BRIDATOTableRacine_cycle(cnx); }
                return tableRacineCycleLiee;
            }
        }

        public Cycle[] Entites
        {
            get { return EnrsToEntites(base.enregistrements); }
        }

        private void CopieEntiteToEnr(Cycle entite, ref BRIDATOEnrCycle enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.bAutres = entite.Autres;
        }

        private static void CopieEnrToEntite(BRIDATOEnrCycle enr, ref Cycle entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.Autres = enr.bAutres;
        }

        public BRIDATOEnrCycle EntiteToEnr(Cycle entite)
        {
            if (entite == null) { return null; }
            BRIDATOEnrCycle enr;
            // An existing record is updated in place; an unknown Id gives a new record filled from
            // the entity.
            enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) { enr = new BRIDATOEnrCycle(); }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrCycle[] EntiteToEnr(IEnumerable<Cycle> entites)
        {
            // recupAll runs once before the per-entity lookups; null entities are then skipped, so
            // the result can be shorter than the input.
            recupAll();
            List<BRIDATOEnrCycle> retour = new List<BRIDATOEnrCycle>();
            foreach (Cycle entite in entites) { if (entite != null) { retour.Add(EntiteToEnr(entite)); } }
            return retour.ToArray();
        }

        public static Cycle EnrToEntite(BRIDATOEnrCycle enr)
        {
            if (enr == null) { return null; }
            Cycle Entite = new Cycle();
            CopieEnrToEntite(enr, ref Entite);
            return Entite;
        }

        public static Cycle[] EnrsToEntites(IEnumerable<BRIDATOEnrCycle> enrs)
        {
            List<Cycle> Entites = new List<Cycle>();
            // Null records stay as null entries, keeping the output aligned with the input.
            foreach (BRIDATOEnrCycle enr in enrs) { Cycle Entite; if (enr == null) { Entite = null; } else { Entite = new Cycle(); CopieEnrToEntite(enr, ref Entite); } Entites.Add(Entite); }
            return Entites.ToArray();
        }

        public new Cycle SauvegardeEnregistrement(Cycle entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // Converts, saves through the base class, and converts the returned record into a new
            // entity.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public new Cycle[] SauvegardeEnregistrements(IEnumerable<Cycle> entites)
        {
            BRIDATOEnrCycle[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public Cycle SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        private void SupprimerEnregistrementsLies(string id)
        {
            // Linked Racine_cycle rows are deleted by cycle code; the list overload below handles
            // several codes in one call.
            TableRacineCycleLiee.DeleteParCycCode(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<string> ids)
        {
            TableRacineCycleLiee.DeleteParCycCode(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrCycle enregistrement)
        {
            // Linked rows go first, before the cycle record itself is deleted.
            SupprimerEnregistrementsLies(enregistrement.sId);
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key is used directly as the cycle code; any other key type is first
            // resolved to a record, and linked rows are deleted only if that record exists.
            if (clePrimaire is String) { SupprimerEnregistrementsLies((string)clePrimaire); } else { BRIDATOEnrCycle enr = SelectUnEnregistrement(clePrimaire); if (enr != null) { SupprimerEnregistrementsLies(enr.sId); } }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching cycles are selected first, and their codes are read from
            // enregistrements, which this code expects the select to have filled. Linked deletes
            // happen only when the select returns more than zero; the base delete runs either way.
            if (SQLSelectEnregistrements(condition, "", "") > 0) { SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId)); }
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrCycle[] enregistrements)
        {
            // A null or empty array returns true without touching either table.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// With a string Id this binds to the string overload, so the delete goes through the
        /// condition path, which also removes linked rows.
        /// </summary>
        public bool DeleteEnregistrement(Cycle entite) { return DeleteEnregistrement(entite.Id); }
        /// <summary>
        /// Builds "(column='id')" from the column that ChampPourRequete gives for sId, with quotes
        /// doubled; e.g. id "A" gives "(column='A')", which then goes through the select, linked
        /// delete and base delete in DeleteEnregistrements.
        /// </summary>
        public bool DeleteEnregistrement(string id) { return DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCycle), "sId"), id?.Replace("'", "''"))); }
    }
}
