/*
 * Table class for ANALYTIQUE records, built on the generic BRIDATOTable base, whose
 * enregistrements field these methods read after each query. It converts between
 * BRIDATOEnrAnalytique records and Analytique entities in both directions, so callers can save,
 * select and delete through entities. A save runs from the entity to a record (new, or loaded by
 * Id), through the base save, and back to an entity. Lookups and deletes by iLeCode build
 * condition text from ChampPourRequete and the ids. Each delete by condition first runs that same
 * condition as a select.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableAnalytique : BRIDATOTable<BRIDATOEnrAnalytique>
    {
        /// <summary>
        /// A one-argument call binds here rather than to the overload with the optional parameter,
        /// and is forwarded with barchive false.
        /// </summary>
        public BRIDATOTableAnalytique(BRIDATOBddCnx bddcnx)
            : this(bddcnx, false)
        {

        }

        public BRIDATOTableAnalytique(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {

        }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAnalytique);
        }


        #region Partie entites

        /// <summary>
        /// Converts the current contents of enregistrements on every read; nothing is cached.
        /// </summary>
        public Analytique[] Entites { get { return EnrsToEntites(enregistrements); } }

        /// <summary>
        /// Copies every column, iId included, so the record's key takes the entity's Id. Adding a
        /// column means updating this method, CopieEnrToEntite and the initializer in
        /// EnrsToEntites.
        /// </summary>
        private void CopieEntiteToEnr(Analytique entite, ref BRIDATOEnrAnalytique enr)
        {
            enr.iId = entite.Id;
            enr.sN1 = entite.N1;
            enr.sN2 = entite.N2;
            enr.sN3 = entite.N3;
            enr.rDebOrg = entite.DebOrg;
            enr.rDebPiv = entite.DebPiv;
            enr.rCreOrg = entite.CreOrg;
            enr.rCrePiv = entite.CrePiv;
            enr.iLeCode = entite.LeCode;
            enr.rQte = entite.Qte;
        }
        private static void CopieEnrToEntite(BRIDATOEnrAnalytique enr, ref Analytique entite)
        {
            entite.Id = enr.iId;
            entite.N1 = enr.sN1;
            entite.N2 = enr.sN2;
            entite.N3 = enr.sN3;
            entite.DebOrg = enr.rDebOrg;
            entite.DebPiv = enr.rDebPiv;
            entite.CreOrg = enr.rCreOrg;
            entite.CrePiv = enr.rCrePiv;
            entite.LeCode = enr.iLeCode;
            entite.Qte = enr.rQte;
        }

        public BRIDATOEnrAnalytique EntiteToEnr(Analytique entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Id 0 gives a fresh record, and any other Id is loaded first so the copy overwrites
            // the existing values. For example, Id 7 with no row throws, while Id -3 with no row
            // falls through to a fresh record that then gets iId -3.
            BRIDATOEnrAnalytique enr = entite.Id == 0 ? new BRIDATOEnrAnalytique() : SelectUnEnregistrement(entite.Id);
            if ((enr == null))
            {
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de Analytique avec l'id : {entite.Id}");
                }
                enr = new BRIDATOEnrAnalytique();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;

        }
        public BRIDATOEnrAnalytique[] EntiteToEnr(IEnumerable<Analytique> entites)
        {
            // recupAll runs once before the loop, and each entity is still looked up by Id inside
            // EntiteToEnr. Null entities are skipped, so the result can be shorter than the input.
            recupAll();
            var res = new List<BRIDATOEnrAnalytique>();
            foreach (Analytique entite in entites)
            {
                if (entite != null)
                {
                    res.Add(EntiteToEnr(entite));
                }
            }
            return res.ToArray();
        }
        public static Analytique EnrToEntite(BRIDATOEnrAnalytique enr)
        {
            if (enr == null)
            {
                return null;
            }
            var entite = new Analytique();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Analytique[] EnrsToEntites(IEnumerable<BRIDATOEnrAnalytique> enrs)
        {
            var res = new List<Analytique>();
            foreach (BRIDATOEnrAnalytique enr in enrs)
            {
                // Nulls are kept in place, so the output matches the input in length and order.
                res.Add(enr == null ? null : new Analytique() { Id = enr.iId, N1 = enr.sN1, N2 = enr.sN2, N3 = enr.sN3, DebOrg = enr.rDebOrg, DebPiv = enr.rDebPiv, CreOrg = enr.rCreOrg, CrePiv = enr.rCrePiv, LeCode = enr.iLeCode, Qte = enr.rQte });
            }
            return res.ToArray();
        }

        public Analytique SauvegardeEnregistrement(Analytique entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // Null is rejected here, because EntiteToEnr would turn it into null instead of
            // failing.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Analytique[] SauvegardeEnregistrements(IEnumerable<Analytique> entites)
        {
            var enrs = EntiteToEnr(entites);
            // Entities dropped as null during conversion do not appear in the result.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public Analytique SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrAnalytique[] SelectEnrsParLeCode(int idLie)
        {
            // The condition reads "(column=id)", using the column text that ChampPourRequete gives
            // for iLeCode, and enregistrements is returned after the query.
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnalytique), "iLeCode")}={idLie})", "", "");
            return enregistrements;
        }

        public BRIDATOEnrAnalytique[] SelectEnrsParLeCode(IEnumerable<int> idsLies)
        {
            // Null or empty input returns an empty array without running a query.
            if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrAnalytique[0]; }
            string ids = "";
            foreach (int id in idsLies)
            {
                ids += "," + id.ToString();
            }

            // For ids 3 and 8 the loop builds ",3,8", Substring(1) drops the leading comma, and
            // the condition becomes "(column IN (3,8))". Duplicate ids are kept as given.
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnalytique), "iLeCode")} IN ({ids.Substring(1)}))", "", "");
            return enregistrements;
        }

        public Analytique[] SelectEntitesParLeCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(SelectEnrsParLeCode(idLies));
        }

        public Analytique[] SelectEntitesParLeCode(int idLie)
        {
            return EnrsToEntites(SelectEnrsParLeCode(idLie));
        }


        public override bool DeleteEnregistrement(BRIDATOEnrAnalytique enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A non-int key is first looked up with SelectUnEnregistrement, whose result is not
            // used. An argument typed int binds to DeleteEnregistrement(int) instead, so ints
            // reach this overload only when passed as object.
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The same condition runs first as a select, and then goes unchanged to the base
            // delete.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrAnalytique[] enregistrements)
        {
            // A null or empty array returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Analytique entite)
        {
            // Reading Id on a null entity throws NullReferenceException.
            return this.DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // This goes through the DeleteEnregistrements(string) override, so the row is selected
            // before it is deleted.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnalytique), "iId")}={id})");
        }

        public bool DeleteParLeCode(int idLie)
        {
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnalytique), "iLeCode")}={idLie})");
        }

        public bool DeleteParLeCode(IEnumerable<int> idsLies)
        {
            // Null or empty input counts as success with nothing deleted.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string ids = "";
            foreach (int id in idsLies)
            {
                ids += "," + id.ToString();
            }

            // The id list is built as in SelectEnrsParLeCode, and every row whose iLeCode is in
            // the list is deleted.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrAnalytique), "iLeCode")} IN ({ids.Substring(1)}))");
        }
        #endregion
    }
}
