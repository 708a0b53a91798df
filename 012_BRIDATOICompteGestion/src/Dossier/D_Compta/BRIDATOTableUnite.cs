/*
 * Gives the UNITE table an entity API. It converts Unite entities to BRIDATOEnrUnite records and
 * back, saves and selects through the base table, and deletes units together with the UNITE_COMPTE
 * rows that carry their code. Converting an entity to a record starts from the stored row with the
 * same Id when one exists. Each delete override removes linked rows through
 * SupprimerEnregistrementsLies before calling the base delete, using a BRIDATOTableUnite_compte
 * created lazily on the same connection.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
    using BRIDATO.ICompte.Gestion.Extension;
    using BRIDATO.SQL;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class BRIDATOTableUnite : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrUnite>
    {
        /// <summary>
        /// Cache for the linked-row table; read it only through TableLigneUniteCompteLiee, so that
        /// it follows the current connection.
        /// </summary>
        private BRIDATOTableUnite_compte tableLigneUniteCompteLiee;

        public BRIDATOTableUnite(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        public BRIDATOTableUnite(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement() => 
            typeof(BRIDATOEnrUnite);

        private BRIDATOTableUnite_compte TableLigneUniteCompteLiee
        {
            get
            {
                // The linked table is rebuilt when it is missing or when it was built on a
                // connection other than base.cnx, so linked deletes run on the same connection as
                // this table's own operations.
                if ((this.tableLigneUniteCompteLiee == null) || (this.tableLigneUniteCompteLiee.getCnx() != base.cnx))
                {
                    this.tableLigneUniteCompteLiee = new BRIDATOTableUnite_compte(base.cnx);
                }
                return this.tableLigneUniteCompteLiee;
            }
        }

        /// <summary>
        /// Converts whatever records the latest select loaded, including the select that
        /// DeleteEnregistrements(string) runs internally.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite[] Entites =>
            EnrsToEntites(this.enregistrements);

        /// <summary>
        /// Doubles single quotes for SQL string literals, so l'heure becomes l''heure. A null value
        /// stays null and therefore becomes an empty literal '' inside an interpolated condition.
        /// </summary>
        private static string EchappeTexte(string valeur) =>
            valeur?.Replace("'", "''");

        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite, ref BRIDATOEnrUnite enr)
        {
            // Assigning through the properties applies their null-to-"" rule, the 5- and
            // 50-character cuts, and change tracking.
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.iDec = entite.Dec;
            enr.rMinqte = entite.Minqte;
            enr.rMaxqte = entite.Maxqte;
            enr.rMinprixuni = entite.Minprixuni;
            enr.rMaxprixuni = entite.Maxprixuni;
        }

        private static void CopieEnrToEntite(BRIDATOEnrUnite enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.Dec = enr.iDec;
            entite.Minqte = enr.rMinqte;
            entite.Maxqte = enr.rMaxqte;
            entite.Minprixuni = enr.rMinprixuni;
            entite.Maxprixuni = enr.rMaxprixuni;
        }

        public BRIDATOEnrUnite EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite)
        {
            if (entite == null)
            {
                return null;
            }
            // When no stored row has this Id, a new record is filled instead.
            BRIDATOEnrUnite enregistrement = this.SelectUnEnregistrement(entite.Id, null);
            if (enregistrement == null)
            {
                enregistrement = new BRIDATOEnrUnite();
            }
            this.CopieEntiteToEnr(entite, ref enregistrement);
            return enregistrement;
        }

        public BRIDATOEnrUnite[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite> entites)
        {
            base.recupAll();
            List<BRIDATOEnrUnite> list = new List<BRIDATOEnrUnite>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and lose
                // index alignment with it.
                if (entite != null)
                {
                    list.Add(this.EntiteToEnr(entite));
                }
            }
            return list.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite EnrToEntite(BRIDATOEnrUnite enr)
        {
            if (enr == null)
            {
                return null;
            }
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite[] EnrsToEntites(IEnumerable<BRIDATOEnrUnite> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite> list = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite>();
            foreach (BRIDATOEnrUnite enr in enrs)
            {
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite;
                // Unlike EntiteToEnr, this keeps nulls as null entries, so output index i always
                // matches input index i.
                if (enr == null)
                {
                    entite = null;
                }
                else
                {
                    entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite();
                    CopieEnrToEntite(enr, ref entite);
                }
                list.Add(entite);
            }
            return list.ToArray();
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite)
        {
            if (entite == null)
            {
                // A null entity is rejected with an exception here, whereas EntiteToEnr on its own
                // would return null.
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The chain runs from entity to record (existing or new), through the base save, to a
            // fresh entity built from the returned record; the caller's entity is only read, never
            // changed.
            return EnrToEntite(base.SauvegardeEnregistrement(this.EntiteToEnr(entite)));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite> entites)
        {
            // EntiteToEnr drops null entities, so the returned array can be shorter than entites.
            BRIDATOEnrUnite[] enrs = this.EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite SelectUneEntite(object clePrimaire) => 
            EnrToEntite(this.SelectUnEnregistrement(clePrimaire, null));

        private void SupprimerEnregistrementsLies(string id)
        {
            this.TableLigneUniteCompteLiee.DeleteParUnCode(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<string> ids)
        {
            this.TableLigneUniteCompteLiee.DeleteParUnCode(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrUnite enregistrement)
        {
            // Linked UNITE_COMPTE rows are deleted first, keyed on the record's code; a null
            // enregistrement throws here before the base delete runs.
            this.SupprimerEnregistrementsLies(enregistrement.sId);
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key is taken to be the unit code itself. Any other key type is resolved
            // through a select, and if no row is found, no linked rows are deleted.
            if (clePrimaire is string)
            {
                this.SupprimerEnregistrementsLies((string) clePrimaire);
            }
            else
            {
                BRIDATOEnrUnite enregistrement = this.SelectUnEnregistrement(clePrimaire, null);
                if (enregistrement != null)
                {
                    this.SupprimerEnregistrementsLies(enregistrement.sId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The select loads the matching units so their codes can drive the linked delete; with
            // zero matches that step is skipped. The select also replaces the records that Entites
            // returns.
            if (base.SQLSelectEnregistrements(condition, "", "") > 0)
            {
                this.SupprimerEnregistrementsLies(from e in (IEnumerable<BRIDATOEnrUnite>) this.enregistrements select e.sId);
            }
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrUnite[] enregistrements)
        {
            // Null or empty input returns true without touching either table.
            if ((enregistrements == null) || (enregistrements.Count<BRIDATOEnrUnite>() == 0))
            {
                return true;
            }
            // All the codes go into one IN list, so deleting units KG and L issues a single delete
            // on UNITE_COMPTE covering both.
            this.SupprimerEnregistrementsLies(from e in enregistrements select e.sId);
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite.Id is a string, so this call binds to DeleteEnregistrement(string); a null entite
        /// throws.
        /// </summary>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Unite entite) => 
            this.DeleteEnregistrement(entite.Id);

        /// <summary>
        /// For id KG the condition is (&lt;column&gt;='KG'), with the column name taken from
        /// ChampPourRequete on sId. Routing through DeleteEnregistrements(string) means the linked
        /// rows are deleted too.
        /// </summary>
        public bool DeleteEnregistrement(string id) => 
            this.DeleteEnregistrements($"({typeof(BRIDATOEnrUnite).ChampPourRequete("sId")}='{EchappeTexte(id)}')");
    }
}
