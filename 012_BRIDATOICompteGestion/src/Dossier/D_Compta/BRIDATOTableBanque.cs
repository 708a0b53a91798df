using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;

using E = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    ///  couche d'accès a la table data de la classe metier : Banque
    ///  </summary>
    public class BRIDATOTableBanque : BRIDATOTable<BRIDATOEnrBanque>
    {
        /// <summary>
        ///  Banque table
        /// </summary>
        /// <param name="bddcnx">Base de données de l'enregistrement</param>
        public BRIDATOTableBanque(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Passing barchive selects the archive variant of the table; the one-argument constructor
        /// above always passes false.
        /// </summary>
        public BRIDATOTableBanque(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBanque);
        }

        /// <summary>
        ///  Banque entites
        /// </summary>
        public E.Banque[] Entites
        {
            get
            {
                // Built from whatever the last select loaded into enregistrements, so the result
                // changes after each SelectEnrsParTierCode or delete-by-condition call.
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        ///  copie une Banque vers un enregistrement sql
        ///
        /// </summary>
        /// <param name="entite">Banque à copier</param>
        /// <param name="enr">enregistrement sql</param>
        private void CopieEntiteToEnr(E.Banque entite, ref BRIDATOEnrBanque enr)
        {
            // Every mapped field is copied; the record setters then trim each string to its column
            // width and turn null into "", so an over-long entity value is stored cut short.
            enr.iId = entite.Id;
            enr.sLib = entite.Lib;
            enr.sDom = entite.Dom;
            enr.sEtab = entite.Etab;
            enr.sGuichet = entite.Guichet;
            enr.sCpt = entite.Cpt;
            enr.sRegl = entite.Regl;
            enr.iTierCode = entite.TierCode;
            enr.sNumVoie = entite.NumVoie;
            enr.sNatVoie = entite.NatVoie;
            enr.sHameau = entite.Hameau;
            enr.sCplt = entite.Cplt;
            enr.sPostal = entite.Postal;
            enr.sBureau = entite.Bureau;
            enr.sIban = entite.Iban;
            enr.sSwift = entite.Swift;
            enr.sRum = entite.Rum;
            enr.dDateRum = entite.DateRum;
            enr.dDateFrst = entite.DateFrst;
        }

        /// <summary>
        ///  copie une Banque depuis un enregistrement sql
        ///
        /// </summary>
        /// <param name="enr">enregistrement sql</param>
        /// <param name="entite">Banque à remplir</param>
        private static void CopieEnrToEntite(BRIDATOEnrBanque enr, ref E.Banque entite)
        {
            // Strings come back already trimmed and never null because the record setters enforce
            // that; the two dates may be DateTime.MinValue when never set.
            entite.Id = enr.iId;
            entite.Lib = enr.sLib;
            entite.Dom = enr.sDom;
            entite.Etab = enr.sEtab;
            entite.Guichet = enr.sGuichet;
            entite.Cpt = enr.sCpt;
            entite.Regl = enr.sRegl;
            entite.TierCode = enr.iTierCode;
            entite.NumVoie = enr.sNumVoie;
            entite.NatVoie = enr.sNatVoie;
            entite.Hameau = enr.sHameau;
            entite.Cplt = enr.sCplt;
            entite.Postal = enr.sPostal;
            entite.Bureau = enr.sBureau;
            entite.Iban = enr.sIban;
            entite.Swift = enr.sSwift;
            entite.Rum = enr.sRum;
            entite.DateRum = enr.dDateRum;
            entite.DateFrst = enr.dDateFrst;
        }

        /// <summary>
        /// Maps an entity onto the stored record so that only changed fields register in the
        /// modification history; returns null for a null entity.
        /// </summary>
        public BRIDATOEnrBanque EntiteToEnr(E.Banque entite)
        {
            if (entite == null)
            {
                return null;
            }
            /// On récupère l'enregistrement si il existe
            BRIDATOEnrBanque enrResult = entite.Id == 0 ? new BRIDATOEnrBanque() : SelectUnEnregistrement(entite.Id);

            if (enrResult == null)
            {
                // A positive Id that matches no row is an error rather than a silent insert; a
                // negative Id with no row falls through and gets a fresh record.
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de Banque avec l'id : {0}", entite.Id));
                }
                enrResult = new BRIDATOEnrBanque();
            }
            CopieEntiteToEnr(entite, ref enrResult);
            return enrResult;
        }

        /// <summary>
        /// Null entities are skipped, so the returned array can be shorter than the input and its
        /// positions need not match it.
        /// </summary>
        public BRIDATOEnrBanque[] EntiteToEnr(IEnumerable<E.Banque> entites)
        {
            //On recupère de toute la table pour une raison de gestion de l'historique.
            this.recupAll();

            // The whole table is loaded first so each per-entity lookup in EntiteToEnr finds its
            // record among the loaded ones.
            List<BRIDATOEnrBanque> listEnrs = new List<BRIDATOEnrBanque>();
            foreach (E.Banque entite in entites)
            {
                if (entite != null)
                {
                    listEnrs.Add(EntiteToEnr(entite));
                }
            }
            return listEnrs.ToArray();
        }

        /// <summary>
        /// Methode Statique pour permettre de récupérér une B_banque à partir
        /// d'un BRIDATOEnrBanque et ce, peu importe si l'on dispose ou non d'une table BRIDATOTableBanque
        /// </summary>
        /// <param name="enr">
        /// L'enregistrement à partir duquel créer l'entité
        /// </param>
        /// <returns>
        /// Une entité à partir d'un enregistrement
        /// Null si l'enregistrement passé en argument est null
        /// </returns>
        public static E.Banque EnrToEntite(BRIDATOEnrBanque enr)
        {
            if (enr == null)
            {
                return null;
            }
            E.Banque entite = new E.Banque();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        ///  Convert collection enregistrement objets to array of Banque dto
        /// </summary>
        /// <param name="enrs">enregistrements array</param>
        /// <returns>object of Banque dto</returns>
        public static E.Banque[] EnrsToEntites(IEnumerable<BRIDATOEnrBanque> enrs)
        {
            List<E.Banque> listBanque = new List<E.Banque>();
            foreach (BRIDATOEnrBanque enr in enrs)
            {
                // A null record gives a null slot, so the output keeps the same length and order
                // as the input.
                listBanque.Add(enr == null ? null : EnrToEntite(enr));
            }
            return listBanque.ToArray();
        }

        /// <summary>
        ///  Enregistre ou met à jour un enregistrement dans la table data.
        ///
        /// </summary>
        /// <param name="entite">entité à enregistrer</param>
        /// <returns></returns>
        public E.Banque SauvegardeEnregistrement(E.Banque entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The record goes through the base save, and the returned entity is rebuilt from what
            // that save gave back, including any key it assigned.
            BRIDATOEnrBanque enrResult = SauvegardeEnregistrement(EntiteToEnr(entite));
            return EnrToEntite(enrResult);
        }

        public E.Banque[] SauvegardeEnregistrements(IEnumerable<E.Banque> entites)
        {
            BRIDATOEnrBanque[] enrs = EntiteToEnr(entites);
            // Sent as one batch; the result order follows what the base save returns.
            BRIDATOEnrBanque[] enrsResult = SauvegardeEnregistrements(enrs);

            return EnrsToEntites(enrsResult);
        }

        public E.Banque SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrBanque enr = SelectUnEnregistrement(clePrimaire);
            // Returns null when no row has that key.
            return   EnrToEntite(enr);
        }

        public BRIDATOEnrBanque[] SelectEnrsParTierCode(int idLie)
        {
            // The int is formatted straight into the condition, e.g. idLie 12 gives
            // "(<column>=12)". The result is also left in enregistrements, so it replaces what
            // Entites shows.
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBanque).ChampPourRequete("iTierCode"), idLie));
            return enregistrements;
        }

        /// <summary>
        /// Méthode permettant de récupérer les enregistrement dont l'id est contenu
        /// dans la liste passée en argument
        /// </summary>
        /// <param name="idsLies">
        /// La liste des ID à récupérer
        /// </param>
        /// <returns>
        /// Le tableau d'enregistrement 
        /// </returns>
        public BRIDATOEnrBanque[] SelectEnrsParTierCode(IEnumerable<int> idsLies)
        {
            // An empty list returns early because "IN ()" would not be valid SQL.
            if(idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrBanque[0];
            }
            string ids = "";
            foreach(int id in idsLies)
            {
                // Each id gets a leading comma and Substring(1) removes the first one, e.g. ids 3,
                // 7 give ",3,7" then "3,7". Only ints are formatted here, so nothing needs
                // quoting.
                ids += "," + id;
            }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBanque).ChampPourRequete("iTierCode"), ids.Substring(1)));
            return enregistrements;
        }

        /// <summary>
        /// Méthode permettant de récupérer les entites dont l'id est contenu
        /// dans la liste passée en argument
        /// </summary>
        /// <param name="idLies">
        /// La liste des ID
        /// </param>
        /// <returns>
        /// Le tableau d'entités
        /// </returns>
        public E.Banque[] SelectEntitesParTierCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(SelectEnrsParTierCode(idLies));
        }

        public E.Banque[] SelectEntitesParTierCode(int idLie)
        {
            return EnrsToEntites(SelectEnrsParTierCode(idLie));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrBanque enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Keys that are not an int are looked up first, so the record is loaded before the
            // base delete runs.
            if(!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are loaded before deletion, so enregistrements holds what is about
            // to be removed when the base delete runs.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBanque[] enregistrements)
        {
            // An empty or null array counts as success and never reaches the base delete.
            if(enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(E.Banque entite)
        {
            // Throws if entite is null. Only the Id is used, and the delete goes through the
            // condition-based path below.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Deletes by a formatted condition on the key column rather than by record, so the
            // load-then-delete step in DeleteEnregistrements(string) applies.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBanque).ChampPourRequete("iId"), id));
        }

        public bool DeleteParTierCode(int idLie)
        {
            // Removes every bank row of that third party, which may be several rows or none.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBanque).ChampPourRequete("iTierCode"), idLie));
        }

        /// <summary>
        /// Méthode permettant de supprimer en base les entités dont l'id se situe dans
        /// la liste passée en argument
        /// </summary>
        /// <param name="idsLies">
        /// La liste des id à supprimer
        /// </param>
        /// <returns>
        /// Vrai si tout s'est bien passé, faux sinon
        /// </returns>
        public bool DeleteParTierCode(IEnumerable<int> idsLies)
        {
            // An empty list is treated as success, which also avoids sending an empty IN clause.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string ids = "";
            foreach (int id in idsLies)
            {
                ids += "," + id;
            }
            // Uses the same comma-joined list as the select, e.g. 3, 7 give "(<column> IN (3,7))".
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBanque).ChampPourRequete("iTierCode"), ids.Substring(1)));
        }
    }
}
