/*
 * Serves ECRITURE_TYPE rows: it converts between EcritureType entities and BRIDATOEnrEcriture_type
 * records, saves entities through the inherited record save, and loads them by primary key.
 * Entities are matched to stored records by code, so saving reuses an existing record and only
 * changed fields reach its history. Each delete override first removes the linked
 * BRIDATOTableLigne_type rows by their ET_CODE, then runs the inherited delete. The linked table
 * is created lazily and rebuilt whenever this table's connection changes.
 */
using System;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using System.Collections.Generic;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Contient les données en rapport avec la table ECRITURE_TYPE de la base de données.
	/// </summary>
	public class BRIDATOTableEcriture_type : BRIDATOTable<BRIDATOEnrEcriture_type>
	{
		/// <summary>
		/// Initialisation et fait référence à la base de données se trouvant dans le fichier de configuration.
		/// </summary>
		/// <param name="bddcnx">Connecteur à la base de données.</param>
		public BRIDATOTableEcriture_type(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

		/// <summary>
		/// Initialisation de la table.
		/// </summary>
		/// <param name="bddcnx">Connecteur à la base de donnée.</param>
        public BRIDATOTableEcriture_type(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Donne le type de la table.
		/// </summary>
		/// <returns>Type de l'enregistrement</returns>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrEcriture_type);
		}

        BRIDATOTableLigne_type tableLigne_typeLiee = null;
        BRIDATOTableLigne_type TableLigne_typeLiee
        {
            get
            {
                // Rebuilt when missing or when this table now uses another connection, so linked
                // deletions run on the same connection as the parent delete.
                if (tableLigne_typeLiee == null || tableLigne_typeLiee.getCnx() != this.cnx)
                {
                    tableLigne_typeLiee = new BRIDATOTableLigne_type(this.cnx);
                }

                return tableLigne_typeLiee;
            }
        }

        /// <summary>
        /// Converts whatever records the table currently holds in enregistrements; it runs no query
        /// itself, so its content depends on the last load.
        /// </summary>
        public Entites.Dossier.D_Compta.EcritureType[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.EcritureType entite, ref BRIDATOEnrEcriture_type enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.bMasqueSaisie = entite.MasqueSaisie;
        }

        private static void CopieEnrToEntite(BRIDATOEnrEcriture_type enr, ref Entites.Dossier.D_Compta.EcritureType entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.MasqueSaisie = enr.bMasqueSaisie;
        }

        /// <summary>
        /// Looks the code up first. When a record is found, it is overwritten field by field, so
        /// only values that really change are logged; otherwise a blank record receives the values.
        /// A null entity gives null.
        /// </summary>
        public BRIDATOEnrEcriture_type EntiteToEnr (Entites.Dossier.D_Compta.EcritureType entite)
        {
            if (entite == null)
            {
                return null;
            }

            BRIDATOEnrEcriture_type enr = SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                enr = new BRIDATOEnrEcriture_type();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrEcriture_type[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.EcritureType> entites)
        {
            recupAll();
            List<BRIDATOEnrEcriture_type> enrs = new List<BRIDATOEnrEcriture_type>();
            foreach (Entites.Dossier.D_Compta.EcritureType entite in entites)
            {
                // Null entities are dropped, so for [a, null, b] the result holds two records and
                // positions no longer match the input.
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }

            return enrs.ToArray();
        }

        public static Entites.Dossier.D_Compta.EcritureType EnrToEntite(BRIDATOEnrEcriture_type enr)
        {
            if (enr == null)
            {
                return null;
            }

            Entites.Dossier.D_Compta.EcritureType entite = new Entites.Dossier.D_Compta.EcritureType();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Entites.Dossier.D_Compta.EcritureType[] EnrsToEntites(IEnumerable<BRIDATOEnrEcriture_type> enrs)
        {
            List<Entites.Dossier.D_Compta.EcritureType> entites = new List<Entites.Dossier.D_Compta.EcritureType>();
            foreach (BRIDATOEnrEcriture_type enr in enrs)
            {
                Entites.Dossier.D_Compta.EcritureType entite = null;

                // Unlike EntiteToEnr, nulls are kept as null entries, so the output has exactly
                // one element per input record.
                if (enr != null)
                {
                    entite = new Entites.Dossier.D_Compta.EcritureType();
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public Entites.Dossier.D_Compta.EcritureType SauvegardeEnregistrement(Entites.Dossier.D_Compta.EcritureType entite)
        {
            // Throws on null instead of returning null as the converters do.
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            // Round trip: entity to record, inherited save, then record back to a new entity, so
            // the caller gets the state the save returned rather than its own object.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Entites.Dossier.D_Compta.EcritureType[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.EcritureType> entites)
        {
            BRIDATOEnrEcriture_type[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public Entites.Dossier.D_Compta.EcritureType SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

        private void SupprimerEnregistrementsLies(string id)
        {
            TableLigne_typeLiee.DeleteParEtCode(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<string> ids)
        {
            TableLigne_typeLiee.DeleteParEtCode(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrEcriture_type enregistrement)
        {
            SupprimerEnregistrementsLies(enregistrement.sId);

            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key is taken as the code itself; any other key type is resolved by loading
            // the record, and when none is found no linked rows are deleted.
            if (clePrimaire is String)
            {
                SupprimerEnregistrementsLies((String)clePrimaire);
            }
            else
            {
                BRIDATOEnrEcriture_type enregistrement = SelectUnEnregistrement(clePrimaire);
                if (enregistrement != null)
                {
                    SupprimerEnregistrementsLies(enregistrement.sId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the rows matching the condition into enregistrements so their codes are known,
            // deletes their linked lines, then deletes by the same condition; with no match only
            // the inherited delete runs.
            if (SQLSelectEnregistrements(condition) > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            }

            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrEcriture_type[] enregistrements)
        {
            // Null or empty input returns true without touching the database or the linked table.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.EcritureType entite)
        {
            // A null entity throws NullReferenceException here; otherwise deletion goes through
            // the code overload below.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// A string argument binds to this overload rather than the object override, so deleting by
        /// code runs through DeleteEnregistrements(string) and its cascade.
        /// </summary>
        public bool DeleteEnregistrement(string id)
        {
            // Quotes are doubled and null becomes "": code O'K gives the condition (col='O''K'),
            // with col the column name ChampPourRequete returns for sId.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrEcriture_type).ChampPourRequete("sId"), (id ?? "").Replace("'", "''")));
        }
    }
}
