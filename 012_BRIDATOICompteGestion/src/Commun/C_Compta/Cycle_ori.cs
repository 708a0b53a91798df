/*
 * Maps rows of the CYCLE_ORI table, which pair a one-character cycle code with a short ORI_CODE
 * value under an integer key, to and from CycleOri entities. The record setters log a change
 * through AjouteHistoriqueModification only when the value actually differs, and they cut the
 * cycle code to one character. Unlike the string-keyed tables, entity-to-record conversion treats
 * Id 0 as "new" and throws when a positive Id has no stored row. Deletes have no linked tables:
 * they pass to the base class after an optional lookup, and the int-id delete builds a condition
 * without quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("CYCLE_ORI", false, false)]
    public class BRIDATOEnrCycle_ori : BRIDATOEnr
    {
        public BRIDATOEnrCycle_ori() : base()
        { }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCycle_ori);
        }

        /// <summary>
        /// ORI_CODE is held as a short, and CYC_ORI_ID as an int that serves as the record's key.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ORI_CODE", false, (BRIDATOAttributRubriqueBdd.ACDSQLConst)0, true, false, 1, 0)]
        private short private_iOrcode;
        [BRIDATOAttributRubriqueBdd("CYC_ORI_ID", true, (BRIDATOAttributRubriqueBdd.ACDSQLConst)0, true, false, 1, 0)]
        private int private_iId;
        /// <summary>
        /// Id du cycle
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CYC_CODE", false, (BRIDATOAttributRubriqueBdd.ACDSQLConst)0, true, false, 1, 0)]
        private string private_sCode = "";
        /// <summary>
        /// Id du cycle
        /// </summary>
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCode)
                {
                    // Null becomes empty, and only the first character is kept: "XY" is stored as
                    // "X". The cut comes after the change test, so "XY" over a stored "X" is still
                    // logged.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); }
                    private_sCode = value;
                    AjouteHistoriqueModification(nameof(private_sCode));
                }
            }
        }
        public short iOrcode
        {
            get { return private_iOrcode; }
            set
            {
                // Number fields need no normalization; history is recorded only on a real change.
                if (value != private_iOrcode)
                {
                    private_iOrcode = value;
                    AjouteHistoriqueModification(nameof(private_iOrcode));
                }
            }
        }


        public override string ToString()
        {
            // The record's text form is its integer key.
            return private_iId.ToString();
        }

        public int iId
        {
            get { return private_iId; }
            set
            {
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification(nameof(private_iId));
                }
            }
        }
    }

    public class BRIDATOTableCycle_ori  : BRIDATOTable<BRIDATOEnrCycle_ori>
    {
        public BRIDATOTableCycle_ori(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCycle_ori);
        }

        public CycleOri[] Entites
        {
            get { return EnrsToEntites(base.enregistrements); }
        }

        private void CopieEntiteToEnr(CycleOri entite, ref BRIDATOEnrCycle_ori enr)
        {
            enr.sCode = entite.Code;
            enr.iOrcode = entite.Orcode;
            enr.iId = entite.Id;
        }

        private static void CopieEnrToEntite(BRIDATOEnrCycle_ori enr, ref CycleOri entite)
        {
            entite.Code = enr.sCode;
            entite.Orcode = enr.iOrcode;
            entite.Id = enr.iId;
        }

        public BRIDATOEnrCycle_ori EntiteToEnr(CycleOri entite)
        {
            if (entite == null) { return null; }
            BRIDATOEnrCycle_ori enr;
            // Id 0 skips the lookup and starts a new record; any other Id is looked up.
            enr = entite.Id == 0 ? new BRIDATOEnrCycle_ori() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A positive Id with no stored row throws; a negative Id with no row falls through
                // to a new record, and that negative Id is then copied onto it. E.g. Id 0 gives a
                // new record, Id 5 with no row throws, and Id -3 with no row gives a new record
                // with iId -3.
                if (entite.Id > 0) { throw new Exception(string.Format("Impossible de trouver de CycleOri avec l'id : {0}", entite.Id)); }
                enr = new BRIDATOEnrCycle_ori();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrCycle_ori[] EntiteToEnr(IEnumerable<CycleOri> entites)
        {
            // recupAll runs once before the loop. Because EntiteToEnr can throw, one positive Id
            // with no row stops the whole batch and returns nothing; null entities are skipped.
            recupAll();
            List<BRIDATOEnrCycle_ori> retour = new List<BRIDATOEnrCycle_ori>();
            foreach (CycleOri entite in entites) { if (entite != null) { retour.Add(EntiteToEnr(entite)); } }
            return retour.ToArray();
        }

        public static CycleOri EnrToEntite(BRIDATOEnrCycle_ori enr)
        {
            if (enr == null) { return null; }
            CycleOri Entite = new CycleOri();
            CopieEnrToEntite(enr, ref Entite);
            return Entite;
        }

        public static CycleOri[] EnrsToEntites(IEnumerable<BRIDATOEnrCycle_ori> enrs)
        {
            List<CycleOri> Entites = new List<CycleOri>();
            // Null records become null entries, so the output keeps the input's length and order.
            foreach (BRIDATOEnrCycle_ori enr in enrs) { CycleOri Entite; if (enr == null) { Entite = null; } else { Entite = new CycleOri(); CopieEnrToEntite(enr, ref Entite); } Entites.Add(Entite); }
            return Entites.ToArray();
        }

        public new CycleOri SauvegardeEnregistrement(CycleOri entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // Null entities throw before conversion; otherwise the record the base returns from
            // its save is converted back into a new entity.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public new CycleOri[] SauvegardeEnregistrements(IEnumerable<CycleOri> entites)
        {
            BRIDATOEnrCycle_ori[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public CycleOri SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrCycle_ori enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Non-Int32 keys are passed to SelectUnEnregistrement before the base delete; its
            // return value is not used here.
            if (!(clePrimaire is Int32)) { SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are selected before the base delete runs with the same condition.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrCycle_ori[] enregistrements)
        {
            // A null or empty array returns true without calling the base class.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// The entity's Id is an int, so this binds to the int overload and deletes through a
        /// condition.
        /// </summary>
        public bool DeleteEnregistrement(CycleOri entite) { return DeleteEnregistrement(entite.Id); }
        /// <summary>
        /// The condition has no quotes because the id is an integer: id 7 gives "(column=7)", using
        /// the column that ChampPourRequete gives for iId.
        /// </summary>
        public bool DeleteEnregistrement(int id) { return DeleteEnregistrements(string.Format("({0}={1})", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCycle_ori), "iId"), id)); }
    }
}
