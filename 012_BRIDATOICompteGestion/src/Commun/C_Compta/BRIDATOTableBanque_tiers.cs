using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{

    /// <summary>
    /// Permet de gérer la table BANQUE_TIERS.
    /// </summary>
    public class BRIDATOTableBanque_tiers : BRIDATOTable<BRIDATOEnrBanque_tiers>
    {

        #region Constructeurs

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données.</param>
        public BRIDATOTableBanque_tiers(BRIDATOBddCnx bddcnx)
        : base(bddcnx, false) { }

        #endregion

        #region Redéfinitions

        /// <summary>
        /// Retourne le type de l'enregistrement d'un objet de type Table.
        /// </summary>
        /// <returns>Le type de l'enregistrement.</returns>
        protected override Type getTypeEnregistrement()
        {
            // The base table relies on this type to build records; it must stay in step with
            // getTypeBRIDATOTable in the record class.
            return typeof(BRIDATOEnrBanque_tiers);
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Retourne les entités issues des enregistrements courants de la table.
        /// </summary>
        public Banque_tiers[] Entites
        {
            // Each read converts the records currently loaded into new entities, so changes to the
            // returned array are not written back to the records.
            get
            {
                // The array follows whatever the last select or recupAll loaded into the table,
                // and a null record gives a null entry at the same position.
                return EnrsToEntites(this.enregistrements);
            }
        }

        /// <summary>
        /// Permet de copier les propriétés d'une entité dans un enregistrement correspondant.
        /// </summary>
        /// <param name="entite">Entité source à copier.</param>
        /// <param name="enr">Enregistrement à compléter.</param>
        private void CopieEntiteToEnr(Banque_tiers entite, ref BRIDATOEnrBanque_tiers enr)
        {
            // Each assignment passes through the record setter, which truncates long strings and
            // logs only the fields that change. An update therefore sends only the fields that
            // actually differ.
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
        /// Permet de copier les propriétés d'un enregistrement dans une entité correspondante.
        /// </summary>
        /// <param name="enr">Enregistrement à copier.</param>
        /// <param name="entite">Entité à compléter.</param>
        private static void CopieEnrToEntite(BRIDATOEnrBanque_tiers enr, ref Banque_tiers entite)
        {
            // A straight copy with no truncation. Strings come back exactly as stored, which means
            // already cut to the column lengths.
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
        /// Initialise un enregistrement à partir d'une entité.
        /// </summary>
        /// <param name="entite">Entité à transformer.</param>
        /// <returns>L'enregistrement renseigné.</returns>
        public BRIDATOEnrBanque_tiers EntiteToEnr(Banque_tiers entite)
        {
            if (entite == null)
                return null;

            // Id 0 means a new record to insert; any other id loads the existing record so that
            // only real differences are marked as modified.
            BRIDATOEnrBanque_tiers result = (entite.Id == 0 ? new BRIDATOEnrBanque_tiers() : this.SelectUnEnregistrement(entite.Id));
            if (result == null)
            {
                // A positive id that cannot be found is an error, because the entity refers to a
                // record that no longer exists. A negative id that is not found falls through and
                // is treated as new.
                if (entite.Id > 0) throw new Exception(string.Format("Impossible de trouver de Banque_tiers avec l'id : {0}", entite.Id));
                result = new BRIDATOEnrBanque_tiers();
            }
            // CopieEntiteToEnr fills the record that result already points to, so the same object
            // is returned after the copy.
            CopieEntiteToEnr(entite, ref result);  // pas la peine de return car il travaille par référence 
            return result;
        }

        /// <summary>
        /// Initialise un tableau d'enregistrements à partir d'un ensemble d'entités.
        /// </summary>
        /// <param name="entites">Entités à transformer.</param>
        /// <returns>Les enregistrements renseignés.</returns>
        public BRIDATOEnrBanque_tiers[] EntiteToEnr(IEnumerable<Banque_tiers> entites)
        {
            // All records are loaded once up front, presumably so that the SelectUnEnregistrement
            // calls made by each EntiteToEnr can draw on that loaded set.
            this.recupAll();
            List<BRIDATOEnrBanque_tiers> result = new List<BRIDATOEnrBanque_tiers>();

            // A null collection throws here; null entries are skipped, so the result can be
            // shorter than the input.
            foreach (Banque_tiers sc in entites)
            {
                if (sc == null)
                    continue;

                // A positive id that matches no record throws here and stops the whole batch; any
                // records already converted are simply discarded.
                result.Add(EntiteToEnr(sc));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Initialise une entité à partir d'un enregistrement.
        /// </summary>
        /// <param name="enr">Enregistrement à transformer.</param>
        /// <returns>L'entité renseignée.</returns>
        public static Banque_tiers EnrToEntite(BRIDATOEnrBanque_tiers enr)
        {
            // A null record gives a null entity rather than an exception, which lets
            // SelectUneEntite return null when the key is not found.
            if (enr == null)
                return null;

            Banque_tiers result = new Banque_tiers();
            CopieEnrToEntite(enr, ref result);  // pas la peine de return car il travaille par référence 
            return result;
        }

        /// <summary>
        /// Initialise un tableau d'entités à partir d'un ensemble d'enregistrements.
        /// </summary>
        /// <param name="enrs">Enregistrements à transformer.</param>
        /// <returns>Les entités renseignées.</returns>
        public static Banque_tiers[] EnrsToEntites(IEnumerable<BRIDATOEnrBanque_tiers> enrs)
        {
            // Unlike the batch EntiteToEnr, this keeps nulls as null entries, so input and output
            // positions line up one to one.
            List<Banque_tiers> result = new List<Banque_tiers>();
            foreach (BRIDATOEnrBanque_tiers sc in enrs)
            {
                if (sc == null)
                {
                    result.Add(null);
                    continue;
                }
                Banque_tiers scEntite = new Banque_tiers();
                CopieEnrToEntite(sc, ref scEntite);
                result.Add(scEntite);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Permet de sauvegarder l'entité en base. Mise à jour ou insertion selon la clé primaire.
        /// </summary>
        /// <param name="entite">Entité à sauvegarder.</param>
        /// <returns>L'entité sauvegardée.</returns>
        public Banque_tiers SauvegardeEnregistrement(Banque_tiers entite)
        {
            if (entite == null)
            {
                // Unlike EntiteToEnr, which returns null for a null entity, saving requires an
                // entity and rejects null with an exception.
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The order matters: build or load the record, let the base class insert or update it,
            // then convert the saved record back. The returned entity therefore carries whatever
            // the base save puts into the record.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde un ensemble d'entités.
        /// </summary>
        /// <param name="entites">Ensemble d'entités à sauvegarder en base.</param>
        /// <returns>Les entités sauvegardées.</returns>
        public Banque_tiers[] SauvegardeEnregistrements(IEnumerable<Banque_tiers> entites)
        {
            // Null entities are dropped at this step, so the returned array covers only the
            // non-null inputs.
            BRIDATOEnrBanque_tiers[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Retourne l'entité qui a la clé primaire spécifiée.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire à rechercher.</param>
        /// <returns>L'entité recherchée.</returns>
        public Banque_tiers SelectUneEntite(object clePrimaire)
        {
            // Returns null if no record has this key.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
		
		/// <summary>
        ///  Retourne les enregistrements qui ont l'idTiers spécifiée en paramètre
        /// </summary>
        /// <param name="idLie">Identification de la liaison.</param>
        /// <returns>la liste des enregistrements</returns>
        public BRIDATOEnrBanque_tiers[] SelectEnrsParTierCode(int idLie)
        {
            // The tier code is an int, so inserting it into the condition text cannot add any SQL
            // beyond a number. The results replace whatever records the table had loaded.
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrBanque_tiers).ChampPourRequete("iTierCode")}={idLie})");	
			// This returns the table's own loaded array rather than a copy, so the next select on
			// this table replaces its contents.
			return base.enregistrements;
        }
		
		/// <summary>
        ///  Retourne les enregistrements qui ont les idTiers spécifiées en paramètre
        /// </summary>
        /// <param name="idsLies">Identifications des liaisons.</param>
        /// <returns>la liste des enregistrements</returns>
        public BRIDATOEnrBanque_tiers[] SelectEnrsParTierCode(IEnumerable<int> idsLies)
        {
            // Without this guard, Substring(1) on an empty listeIds would throw. An empty list
            // therefore returns an empty array without querying the database.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrBanque_tiers[0];
            }

            // Builds ",3,7" for the ids {3, 7}; Substring(1) then drops the leading comma to give
            // "3,7" for the IN list. Duplicate ids are passed through unchanged.
            string listeIds = "";
            foreach (int id in idsLies)
            {
                listeIds += "," + id.ToString();
            }

            // No chunking is done, so a very large id list produces one long IN clause.
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrBanque_tiers).ChampPourRequete("iTierCode")} IN ({listeIds.Substring(1)}))");
            return base.enregistrements;
        }
		
		/// <summary>
        ///  Retourne les banques tiers par le paramètre code tier
        /// </summary>
        /// <param name="idLies">Identifications des liaisons.</param>
        /// <returns>la liste des entités</returns>
        public Banque_tiers[] SelectEntitesParTierCode(IEnumerable<int> idLies)
        {
            // An empty or null id list gives an empty array without a query.
            return EnrsToEntites(SelectEnrsParTierCode(idLies));
        }
		
		/// <summary>
        ///  Retourne les banques tiers par le paramètre code tier
        /// </summary>
        /// <param name="idLie">Identification de la liaison.</param>
        /// <returns>la liste des entités</returns>
        public Banque_tiers[] SelectEntitesParTierCode(int idLie)
        {
            // Converts the records loaded by the select; an unknown tier code gives an empty
            // array.
            return EnrsToEntites(SelectEnrsParTierCode(idLie));
        }

        /// <summary>
        /// Supprime l'enregistrement spécifié.
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrBanque_tiers enregistrement)
        {
            // Delegates directly to the base class and adds no behaviour.
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime l'enregistrement qui a la clé primaire spécifiée.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A non-int key is first looked up with a select, which loads the matching record into
            // the table before the base delete runs. An int key goes straight to the delete.
            if (!(clePrimaire is int))
            {
                // The result is ignored; only the loading side effect is used.
                this.SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime les enregistrements qui répondent à la condition.
        /// </summary>
        /// <param name="condition">Condition de sélection.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the matching records first, so the table holds what is about to be deleted
            // before the base delete runs on the same condition.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime les enregistrements spécifiés.
        /// </summary>
        /// <param name="enregistrements">Enregistrements à supprimer.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrBanque_tiers[] enregistrements)
        {
            // An empty or null array counts as a successful delete with nothing to do.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'enregistrement correspondant à l'entité.
        /// </summary>
        /// <param name="entite">Entité à supprimer.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public bool DeleteEnregistrement(Banque_tiers entite)
        {
            // A null entity throws NullReferenceException here. Id 0 matches no saved record.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime l'enregistrement qui a l'id spécifié.
        /// </summary>
        /// <param name="id">Id de l'enregistrement à supprimer.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public bool DeleteEnregistrement(int id)
        {
            // The delete goes through the condition overload, so the matching record is loaded
            // first and then deleted.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrBanque_tiers).ChampPourRequete("iId")}={id})");
        }

        /// <summary>
        /// Supprime les enregistrements qui ont l'idTiers spécifié en paramètre
        /// </summary>
        /// <param name="idLie">Identification de la liaison.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public bool DeleteParTierCode(int idLie)
        {
            // Deletes every bank detail of the third party. With int formatting, the condition
            // text can only ever hold a number.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrBanque_tiers).ChampPourRequete("iTierCode")}={idLie})");
        }

        /// <summary>
        /// Supprime les enregistrements qui ont les idTiers spécifiés en paramètre
        /// </summary>
        /// <param name="idsLies">Identifications des liaisons.</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public bool DeleteParTierCode(IEnumerable<int> idsLies)
        {
            // Returns true without a query, matching the guard in the select, because an empty IN
            // list would be invalid.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }

            // The same comma building as the select: {3, 7} becomes "3,7".
            string listeIds = "";
            foreach (int id in idsLies)
            {
                listeIds += "," + id.ToString();
            }

            return DeleteEnregistrements($"({typeof(BRIDATOEnrBanque_tiers).ChampPourRequete("iTierCode")} IN ({listeIds.Substring(1)}))");
        }
        #endregion
    }
}
