/*
 * Table class for ARCHIVAGE records, keyed by int Id. It converts between BRIDATOEnrArchivage
 * records and Archivage entities and saves by mapping an entity onto a new or loaded record,
 * handing it to the base save and converting the result back. Lookups and deletes go by sCptCode,
 * a text column, so each condition quotes every value and doubles any single quote inside it.
 * Deletes by condition first run the same condition as a select, then call the base delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableArchivage : BRIDATOTable<BRIDATOEnrArchivage>
    {
        /// <summary>
        /// A one-argument call binds here and is forwarded with barchive false.
        /// </summary>
        public BRIDATOTableArchivage(BRIDATOBddCnx bddcnx)
            : this(bddcnx, false)
        {

        }

        public BRIDATOTableArchivage(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {

        }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrArchivage);
        }


        #region Partie entites

        /// <summary>
        /// Converts the current contents of enregistrements on every read.
        /// </summary>
        public Archivage[] Entites { get { return EnrsToEntites(enregistrements); } }

        /// <summary>
        /// CptCode passes through the sCptCode setter, so null becomes "" and text over 20
        /// characters is cut. Reading the record back then gives the shortened value, not the
        /// entity's original.
        /// </summary>
        private void CopieEntiteToEnr(Archivage entite, ref BRIDATOEnrArchivage enr)
        {
            enr.iId = entite.Id;
            enr.iMois = entite.Mois;
            enr.iAnnee = entite.Annee;
            enr.rDeb = entite.Deb;
            enr.rCre = entite.Cre;
            enr.rDebCum = entite.DebCum;
            enr.rCreCum = entite.CreCum;
            enr.sCptCode = entite.CptCode;
        }
        private static void CopieEnrToEntite(BRIDATOEnrArchivage enr, ref Archivage entite)
        {
            entite.Id = enr.iId;
            entite.Mois = enr.iMois;
            entite.Annee = enr.iAnnee;
            entite.Deb = enr.rDeb;
            entite.Cre = enr.rCre;
            entite.DebCum = enr.rDebCum;
            entite.CreCum = enr.rCreCum;
            entite.CptCode = enr.sCptCode;
        }

        public BRIDATOEnrArchivage EntiteToEnr(Archivage entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Id 0 gives a fresh record, and any other Id is loaded. For example, Id 12 with no
            // row throws, while a negative Id with no row becomes a fresh record carrying that
            // negative iId.
            BRIDATOEnrArchivage enr = entite.Id == 0 ? new BRIDATOEnrArchivage() : SelectUnEnregistrement(entite.Id);
            if ((enr == null))
            {
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de Archivage avec l'id : {entite.Id}");
                }
                enr = new BRIDATOEnrArchivage();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;

        }
        public BRIDATOEnrArchivage[] EntiteToEnr(IEnumerable<Archivage> entites)
        {
            // recupAll runs once before the loop, and null entities are skipped, so the output can
            // be shorter than the input.
            recupAll();
            var res = new List<BRIDATOEnrArchivage>();
            foreach (Archivage entite in entites)
            {
                if (entite != null)
                {
                    res.Add(EntiteToEnr(entite));
                }
            }
            return res.ToArray();
        }
        public static Archivage EnrToEntite(BRIDATOEnrArchivage enr)
        {
            if (enr == null)
            {
                return null;
            }
            var entite = new Archivage();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Archivage[] EnrsToEntites(IEnumerable<BRIDATOEnrArchivage> enrs)
        {
            var res = new List<Archivage>();
            foreach (BRIDATOEnrArchivage enr in enrs)
            {
                // A null record maps to a null entry at the same position.
                res.Add(enr == null ? null : new Archivage() { Id = enr.iId, Mois = enr.iMois, Annee = enr.iAnnee, Deb = enr.rDeb, Cre = enr.rCre, DebCum = enr.rDebCum, CreCum = enr.rCreCum, CptCode = enr.sCptCode });
            }
            return res.ToArray();
        }

        public Archivage SauvegardeEnregistrement(Archivage entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The returned entity comes from the saved record, so a CptCode longer than 20
            // characters comes back truncated.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Archivage[] SauvegardeEnregistrements(IEnumerable<Archivage> entites)
        {
            var enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public Archivage SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrArchivage[] SelectEnrsParCptCode(string idLie)
        {
            // The value "O'B" gives "(column='O''B')". A null idLie makes ?. yield null, which
            // interpolates as empty text, so the condition matches ''.
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage), "sCptCode")}='{idLie?.Replace("'", "''")}')", "", "");
            return enregistrements;
        }

        public BRIDATOEnrArchivage[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
        {
            // Null or empty input returns an empty array without running a query.
            if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrArchivage[0]; }
            string ids = "";
            foreach (string id in idsLies)
            {
                // Each value adds ", 'x'" with its quotes doubled. A null element throws
                // NullReferenceException at ToString.
                ids += ", '" + id.ToString().Replace("'", "''") + "'";
            }

            // For "A" and "B", ids is ", 'A', 'B'". Substring(1) removes only the comma, leaving "
            // 'A', 'B'", so the condition is "(column IN ( 'A', 'B'))".
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage), "sCptCode")} IN ({ids.Substring(1)}))", "", "");
            return enregistrements;
        }

        public Archivage[] SelectEntitesParCptCode(IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParCptCode(idLies));
        }

        public Archivage[] SelectEntitesParCptCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParCptCode(idLie));
        }


        public override bool DeleteEnregistrement(BRIDATOEnrArchivage enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A non-int key is looked up first, and the result is not used. A key typed int binds
            // to DeleteEnregistrement(int) instead.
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

        public override bool DeleteEnregistrements(BRIDATOEnrArchivage[] enregistrements)
        {
            // A null or empty array returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Archivage entite)
        {
            // Reading Id on a null entity throws NullReferenceException.
            return this.DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // This runs through the DeleteEnregistrements(string) override, so it selects and then
            // deletes.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage), "iId")}={id})");
        }

        public bool DeleteParCptCode(string idLie)
        {
            // Quoting works as in SelectEnrsParCptCode, so a null code deletes the rows whose code
            // is ''.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage), "sCptCode")}='{idLie?.Replace("'", "''")}')");
        }

        public bool DeleteParCptCode(IEnumerable<string> idsLies)
        {
            // Null or empty input returns true with nothing deleted.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string ids = "";
            foreach (string id in idsLies)
            {
                ids += ", '" + id.ToString().Replace("'", "''") + "'";
            }

            // Every row whose sCptCode appears in the quoted list is deleted.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage), "sCptCode")} IN ({ids.Substring(1)}))");
        }
        #endregion
    }
}
