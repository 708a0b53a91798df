/*
 * Table class for COMPTE_TIERS. It converts between BRIDATOEnrCompte_tiers records and CompteTiers
 * entities and passes saves, selects and deletes to the BRIDATOTable base. Saving an entity looks
 * up the stored record by Id (or uses a new one), copies the entity onto it, saves it and rebuilds
 * an entity from the result. Queries and deletes by tiers code build a SQL condition on the
 * iTiersCode column, either "=" for one value or "IN (...)" for a list. The results of those
 * queries come back through the enregistrements field. Deletes by account code match the sCptCode
 * column with single quotes doubled.
 */
using System;
using System.Collections.Generic;
using BRIDATO;
using BRIDATO.SQL;
using System.Linq;
using System.Collections;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableCompte_tiers : BRIDATOTable<BRIDATOEnrCompte_tiers>
    {
        public BRIDATOTableCompte_tiers(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        /// <summary>
        /// A call with only a connection binds to the one-parameter constructor. This overload is
        /// reached only when barchive is passed.
        /// </summary>
        public BRIDATOTableCompte_tiers(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCompte_tiers);
        }

        /// <summary>
        /// Converts the records currently held in enregistrements. Null slots stay null.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers[] Entites
        {
            get
            {
                return EnrsToEntites(this.enregistrements);
            }
        }

        #region

        /// <summary>
        /// Writes every column through the record setters, the key iId included. sCptCode is
        /// therefore cut to 100 characters and unchanged fields are not logged.
        /// </summary>
        void CopieEntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite, ref BRIDATOEnrCompte_tiers enr)
        {
            enr.sCptCode = entite.CptCode;
            enr.iTiersCode = entite.TierCode;
            enr.bTiersCommun = entite.TiersCommun;
            enr.bCptTiersDefaut = entite.CptTiersDefaut;
            enr.iId = entite.Id;
        }

        /// <summary>
        /// Reverse copy onto the entity, with no truncation or change tracking.
        /// </summary>
        static void CopieEnrToEntite(BRIDATOEnrCompte_tiers enr, ref ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite)
        {
            entite.CptCode = enr.sCptCode;
            entite.TierCode = enr.iTiersCode;
            entite.TiersCommun = enr.bTiersCommun;
            entite.CptTiersDefaut = enr.bCptTiersDefaut;
            entite.Id = enr.iId;
        }

        /// <summary>
        /// Every Id, including 0, is looked up. When SelectUnEnregistrement returns null, a fresh
        /// record is used and no error is raised. An Id with no stored row therefore becomes a new
        /// record that carries that Id after the copy.
        /// </summary>
        public BRIDATOEnrCompte_tiers EntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite)
        {
            if (entite == null)
            {
                return null;
            }
            //Il faut tester si la pk existe, s'il y a elle est valide
            BRIDATOEnrCompte_tiers enr = this.SelectUnEnregistrement(entite.Id);

            //Sinon on créé un nouvel enregistrement
            if (enr == null)
            {
                enr = new BRIDATOEnrCompte_tiers();
            }

            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// recupAll runs first. Null entities are skipped, so the returned array can be shorter
        /// than the input.
        /// </summary>
        public BRIDATOEnrCompte_tiers[] EntiteToEnr(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers> entites)
        {
            //On est obligé de tout recup pour le multilien
            this.recupAll();

            List<BRIDATOEnrCompte_tiers> enrsRetour = new List<BRIDATOEnrCompte_tiers>();
            foreach (ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite in entites)
            {
                if (entite != null)
                {
                    enrsRetour.Add(this.EntiteToEnr(entite));
                }
            }

            return enrsRetour.ToArray();
        }

        /// <summary>
        /// Returns a new entity per call, or null for a null record.
        /// </summary>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers EnrToEntite(BRIDATOEnrCompte_tiers enr)
        {
            if (enr == null)
            {
                return null;
            }

            ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite = new ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps positions, with null records mapped to null entities.
        /// </summary>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers[] EnrsToEntites(IEnumerable<BRIDATOEnrCompte_tiers> enrs)
        {
            List<ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers> entites = new List<ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers>();
            foreach (BRIDATOEnrCompte_tiers enr in enrs)
            {
                if (enr == null)
                {
                    entites.Add(null);
                }
                else
                {
                    ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite = new ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers();
                    CopieEnrToEntite(enr, ref entite);
                    entites.Add(entite);
                }
            }
            return entites.ToArray();
        }
        #endregion Passage Enregistrement en Entité

        #region SauvegardeEnregistrement

        /// <summary>
        /// A null entity throws before any lookup. The result is a new entity built from the record
        /// returned by the base save.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers SauvegardeEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Null entities are dropped in EntiteToEnr before saving, so the output follows the
        /// non-null inputs only.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers[] SauvegardeEnregistrements(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers> entites)
        {
            BRIDATOEnrCompte_tiers[] enrsEditer = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrsEditer));
        }
        #endregion SauvegardeEnregistrement

        #region Select
        /// <summary>
        /// A key with no stored row gives null.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(base.SelectUnEnregistrement(clePrimaire, null));
        }

        /// <summary>
        /// For idLie 12, the condition is "(&lt;column for iTiersCode&gt;=12)". After the query, it
        /// returns the enregistrements field as it then stands, not an array built here.
        /// </summary>
        public BRIDATOEnrCompte_tiers[] SelectEnrsParTierCode(int idLie)
        {
            this.SQLSelectEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCompte_tiers), "iTiersCode"), idLie), "", "");
            return this.enregistrements;
        }
        /// <summary>
        /// Null or empty input returns an empty array without querying. For [3, 8], the loop builds
        /// ",3,8", Substring(1) drops the leading comma, and the condition becomes "(&lt;column&gt;
        /// IN (3,8))".
        /// </summary>
        public BRIDATOEnrCompte_tiers[] SelectEnrsParTierCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrCompte_tiers[0];
            }
            string ids = "";
            foreach (int idLie in idsLies)
            {
                ids += "," + idLie.ToString();
            }
            this.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCompte_tiers), "iTiersCode"), ids.Substring(1)), "", "");
            return this.enregistrements;
        }

        /// <summary>
        /// Same path as SelectEnrsParTierCode(IEnumerable&lt;int&gt;), followed by conversion.
        /// Empty input gives an empty array.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers[] SelectEntitesParTierCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(this.SelectEnrsParTierCode(idLies));
        }
        /// <summary>
        /// Single-code form of the conversion above.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers[] SelectEntitesParTierCode(int idLie)
        {
            return EnrsToEntites(this.SelectEnrsParTierCode(idLie));
        }

        #endregion Select

        #region Delete

        public override bool DeleteEnregistrement(BRIDATOEnrCompte_tiers enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// A string key goes straight to the base delete. Any other type, including the int Id,
        /// first calls SelectUnEnregistrement, and its result is unused.
        /// </summary>
        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            if (clePrimaire is string) { }
            else
            {
                this.SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Selects with the same condition, then deletes through the base.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            this.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// A null or empty array returns true with nothing deleted.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrCompte_tiers[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// The cast makes the int Id use the object-key override, so the delete is by primary key
        /// and not by sCptCode.
        /// </summary>
        public bool DeleteEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.CompteTiers entite)
        {
            return this.DeleteEnregistrement((object)entite.Id);
        }

        /// <summary>
        /// This matches sCptCode, not the key. Single quotes are doubled, so "O'B" gives
        /// "(&lt;column&gt;='O''B')". A null id makes string.Format insert nothing, giving
        /// "(&lt;column&gt;='')".
        /// </summary>
        public bool DeleteEnregistrement(string id)
        {
            return this.DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCompte_tiers), "sCptCode"), id?.Replace("'", "''")));
        }

        /// <summary>
        /// Builds "(&lt;column for iTiersCode&gt;=idLie)" and deletes through the
        /// select-then-delete condition override.
        /// </summary>
        public bool DeleteParTierCode(int idLie)
        {
            return this.DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCompte_tiers), "iTiersCode"), idLie));
        }
        /// <summary>
        /// Null or empty input returns true without any delete. Otherwise the list is built as in
        /// SelectEnrsParTierCode, so [3, 8] deletes rows where the column is IN (3,8).
        /// </summary>
        public bool DeleteParTierCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string ids = "";
            foreach (int idLie in idsLies)
            {
                ids += "," + idLie.ToString();
            }
            return this.DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCompte_tiers), "iTiersCode"), ids.Substring(1)));
        }
        #endregion
    }
}
