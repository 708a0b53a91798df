/*
 * Maps rows of the CORRESP_EIC table, a COR_EIC key and an EC_CODE value, both held as strings, to
 * and from CorrespEic entities. The record class validates values on assignment: null becomes
 * empty, values are cut to 13 characters, and a change is logged through
 * AjouteHistoriqueModification. The table class turns entities into records by looking the Id up
 * with SelectUnEnregistrement, or making a new record if none is found, then copying the fields
 * onto it. Saves pass through the base class and are converted back to entities. Deletes by id
 * build a SQL condition string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("CORRESP_EIC", false, false)]
    public class BRIDATOEnrCorresp_eic : BRIDATOEnr
    {
        public BRIDATOEnrCorresp_eic() : base()
        { }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCorresp_eic);
        }

        public override string ToString()
        {
            // The record's text form is its COR_EIC key alone.
            return private_sId.ToString();
        }

        [BRIDATOAttributRubriqueBdd("COR_EIC", true, (BRIDATOAttributRubriqueBdd.ACDSQLConst)0, true, false, 1, 0)]
        private string private_sId = "";
        public string sId
        {
            get { return private_sId; }
            set
            {
                // Null and empty are treated alike and stored as empty, so the property never
                // returns null.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sId)
                {
                    // Truncation happens after the change test, so a 14-character value whose
                    // first 13 characters equal the stored value still counts as a change and is
                    // logged, though the stored text stays the same.
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) { value = value.Substring(0, 13); }
                    private_sId = value;
                    // The history entry is keyed by the private field name, not the property name.
                    AjouteHistoriqueModification(nameof(private_sId));
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("EC_CODE", false, (BRIDATOAttributRubriqueBdd.ACDSQLConst)0, true, false, 1, 0)]
        private string private_sEcCode = "";
        public string sEcCode
        {
            get { return private_sEcCode; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sEcCode)
                {
                    // Same rules as the key: null becomes empty, and anything past 13 characters
                    // is dropped, e.g. a 20-character code keeps characters 1 to 13.
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) { value = value.Substring(0, 13); }
                    private_sEcCode = value;
                    AjouteHistoriqueModification(nameof(private_sEcCode));
                }
            }
        }
    }

    public class BRIDATOTableCorresp_eic : BRIDATOTable<BRIDATOEnrCorresp_eic>
    {
        public BRIDATOTableCorresp_eic(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCorresp_eic);
        }

        public CorrespEic[] Entites
        {
            get { return EnrsToEntites(base.enregistrements); }
        }

        private void CopieEntiteToEnr(CorrespEic entite, ref BRIDATOEnrCorresp_eic enr)
        {
            enr.sId = entite.Id;
            enr.sEcCode = entite.EcCode;
        }

        private static void CopieEnrToEntite(BRIDATOEnrCorresp_eic enr, ref CorrespEic entite)
        {
            entite.Id = enr.sId;
            entite.EcCode = enr.sEcCode;
        }

        public BRIDATOEnrCorresp_eic EntiteToEnr(CorrespEic entite)
        {
            // A null entity gives a null record rather than an exception.
            if (entite == null) { return null; }
            BRIDATOEnrCorresp_eic enr;
            // An existing row is updated in place; an unknown or empty Id gives a fresh record
            // that carries the entity's values.
            enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) { enr = new BRIDATOEnrCorresp_eic(); }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrCorresp_eic[] EntiteToEnr(IEnumerable<CorrespEic> entites)
        {
            // recupAll runs once before the per-entity lookups that EntiteToEnr makes.
            recupAll();
            List<BRIDATOEnrCorresp_eic> retour = new List<BRIDATOEnrCorresp_eic>();
            // Null entities are skipped, so the result can be shorter than the input while keeping
            // the order of the non-null items.
            foreach (CorrespEic entite in entites) { if (entite != null) { retour.Add(EntiteToEnr(entite)); } }
            return retour.ToArray();
        }

        public static CorrespEic EnrToEntite(BRIDATOEnrCorresp_eic enr)
        {
            if (enr == null) { return null; }
            CorrespEic Entite = new CorrespEic();
            CopieEnrToEntite(enr, ref Entite);
            return Entite;
        }

        public static CorrespEic[] EnrsToEntites(IEnumerable<BRIDATOEnrCorresp_eic> enrs)
        {
            List<CorrespEic> Entites = new List<CorrespEic>();
            // Unlike EntiteToEnr, null records are kept as null entries, so the output has the
            // same length and positions as the input.
            foreach (BRIDATOEnrCorresp_eic enr in enrs) { CorrespEic Entite; if (enr == null) { Entite = null; } else { Entite = new CorrespEic(); CopieEnrToEntite(enr, ref Entite); } Entites.Add(Entite); }
            return Entites.ToArray();
        }

        public new CorrespEic SauvegardeEnregistrement(CorrespEic entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The entity is turned into a record, saved by the base class, and the record the base
            // returns is turned back into a new entity.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public new CorrespEic[] SauvegardeEnregistrements(IEnumerable<CorrespEic> entites)
        {
            BRIDATOEnrCorresp_eic[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public CorrespEic SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrCorresp_eic enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // For non-string keys SelectUnEnregistrement is called before the base delete; its
            // return value is not used here.
            if (!(clePrimaire is String)) { SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are selected before the base delete runs with the same condition.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrCorresp_eic[] enregistrements)
        {
            // A null or empty array returns true without reaching the base class.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// With a string Id this binds to the string overload below, so it deletes through a
        /// condition and not by primary key.
        /// </summary>
        public bool DeleteEnregistrement(CorrespEic entite) { return DeleteEnregistrement(entite.Id); }
        /// <summary>
        /// Builds "(column='id')" with the column name that ChampPourRequete gives for sId,
        /// doubling single quotes: id O'B becomes 'O''B'. A null id is formatted as an empty
        /// string, giving "(column='')".
        /// </summary>
        public bool DeleteEnregistrement(string id) { return DeleteEnregistrements(string.Format("({0}='{1}')", Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCorresp_eic), "sId"), id?.Replace("'", "''"))); }
    }
}
