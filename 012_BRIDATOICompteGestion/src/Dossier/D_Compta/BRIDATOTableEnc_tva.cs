/*
 * Serves ENC_TVA rows: it converts between EncTva entities and BRIDATOEnrEnc_tva records, saves
 * and loads them, and selects or deletes rows by TVA code or by TVA account number, one value or a
 * list at a time. The select helpers run SQLSelectEnregistrements with a condition built here and
 * return the table's enregistrements, so each call replaces what the previous one left there. List
 * variants build an SQL IN clause, doubling single quotes in string codes, and return early on
 * null or empty input. Unlike the ECRITURE_TYPE table, these delete overrides cascade to no linked
 * table.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using System.Collections.Generic;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Contient les données en rapport avec la table ENC_TVA de la base de données.
	/// </summary>
	public class BRIDATOTableEnc_tva : BRIDATOTable<BRIDATOEnrEnc_tva>
	{
		/// <summary>
		/// Initialisation et fait référence à la base de données se trouvant dans le fichier de configuration.
		/// </summary>
		/// <param name="bddcnx">Connecteur à la base de données.</param>
		public BRIDATOTableEnc_tva(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

		/// <summary>
		/// Initialisation de la table.
		/// </summary>
		/// <param name="bddcnx">Connecteur à la base de donnée.</param>
        public BRIDATOTableEnc_tva(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

		/// <summary>
		/// Donne le type de la table.
		/// </summary>
		/// <returns>Type de l'enregistrement</returns>
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrEnc_tva);
		}

        /// <summary>
        /// Converts the records currently held, for example those left by the last select by TVA
        /// code or account number; it runs no query.
        /// </summary>
        public Entites.Dossier.D_Compta.EncTva[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.EncTva entite, ref BRIDATOEnrEnc_tva enr)
        {
            enr.iId = entite.Id;
            enr.sOperation = entite.Operation;
            enr.sTvaCode = entite.TvaCode;
            enr.rTauxTva = entite.TauxTva;
            enr.bReportEx = entite.ReportEx;
            enr.iCtCode = entite.CtCode;
            enr.rMtTtc = entite.MtTtc;
            enr.rMtTtcCalc = entite.MtTtcCalc;
            enr.dDateTaux = entite.DateTaux;
        }

        private static void CopieEnrToEntite(BRIDATOEnrEnc_tva enr, ref Entites.Dossier.D_Compta.EncTva entite)
        {
            entite.Id = enr.iId;
            entite.Operation = enr.sOperation;
            entite.TvaCode = enr.sTvaCode;
            entite.TauxTva = enr.rTauxTva;
            entite.ReportEx = enr.bReportEx;
            entite.CtCode = enr.iCtCode;
            entite.MtTtc = enr.rMtTtc;
            entite.MtTtcCalc = enr.rMtTtcCalc;
            entite.DateTaux = enr.dDateTaux;
        }

        public BRIDATOEnrEnc_tva EntiteToEnr (Entites.Dossier.D_Compta.EncTva entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Id 0 means a new row and skips the lookup; any other id must exist. Example: Id 0
            // gives a blank record, Id 12 with no row throws, and Id -1 with no row falls through
            // to a blank record that then gets iId -1.
            BRIDATOEnrEnc_tva enr = (entite.Id == 0) ? new BRIDATOEnrEnc_tva() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de EncTva avec l'id : {0}", entite.Id));
                }

                enr = new BRIDATOEnrEnc_tva();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrEnc_tva[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.EncTva> entites)
        {
            recupAll();
            List<BRIDATOEnrEnc_tva> enrs = new List<BRIDATOEnrEnc_tva>();
            foreach (Entites.Dossier.D_Compta.EncTva entite in entites)
            {
                // Nulls are dropped, so the result can be shorter than the input; a missing
                // positive id aborts the whole batch with an exception.
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }

            return enrs.ToArray();
        }

        public static Entites.Dossier.D_Compta.EncTva EnrToEntite(BRIDATOEnrEnc_tva enr)
        {
            if (enr == null)
            {
                return null;
            }

            Entites.Dossier.D_Compta.EncTva entite = new Entites.Dossier.D_Compta.EncTva();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Entites.Dossier.D_Compta.EncTva[] EnrsToEntites(IEnumerable<BRIDATOEnrEnc_tva> enrs)
        {
            List<Entites.Dossier.D_Compta.EncTva> entites = new List<Entites.Dossier.D_Compta.EncTva>();
            foreach (BRIDATOEnrEnc_tva enr in enrs)
            {
                Entites.Dossier.D_Compta.EncTva entite = null;

                // Nulls stay in place, keeping one output entry per input record.
                if (enr != null)
                {
                    entite = new Entites.Dossier.D_Compta.EncTva();
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public Entites.Dossier.D_Compta.EncTva SauvegardeEnregistrement(Entites.Dossier.D_Compta.EncTva entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            // Same round trip as in the ECRITURE_TYPE table: the returned entity is new and
            // reflects what the save returned.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Entites.Dossier.D_Compta.EncTva[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.EncTva> entites)
        {
            BRIDATOEnrEnc_tva[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public Entites.Dossier.D_Compta.EncTva SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

        public BRIDATOEnrEnc_tva[] SelectEnrsParTvaCode(string idLie)
        {
            // Quotes are doubled and null becomes "": code 20'5 gives (col='20''5'). The result is
            // whatever enregistrements holds after the query.
            SQLSelectEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("sTvaCode"), (idLie ?? "").Replace("'", "''")));
            return enregistrements;
        }

        public BRIDATOEnrEnc_tva[] SelectEnrsParTvaCode(IEnumerable<string> idsLies)
        {
            // Null or empty input returns an empty array without a query, which also keeps an
            // empty IN () from being built.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrEnc_tva[0];
            }

            string stringIds = "";
            foreach (string id in idsLies)
            {
                // A null entry throws NullReferenceException at id.ToString().
                stringIds += ", '" + id.ToString ().Replace("'", "''") + "'";
            }

            // Substring(1) drops only the leading comma: ["A", "B'C"] builds ", 'A', 'B''C'" and
            // then " 'A', 'B''C'", where the leading space is ignored by SQL.
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("sTvaCode"), stringIds.Substring(1)));
            return enregistrements;
        }

        public Entites.Dossier.D_Compta.EncTva[] SelectEntitesParTvaCode(IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLies));
        }

        public Entites.Dossier.D_Compta.EncTva[] SelectEntitesParTvaCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLie));
        }

        public BRIDATOEnrEnc_tva[] SelectEnrsParCtCode(int idLie)
        {
            // The integer goes in unquoted: 411 gives (col=411).
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("iCtCode"), idLie));
            return enregistrements;
        }

        public BRIDATOEnrEnc_tva[] SelectEnrsParCtCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrEnc_tva[0];
            }

            string stringIds = "";
            foreach (int id in idsLies)
            {
                // [3, 7] builds ",3,7", and Substring(1) below leaves "3,7".
                stringIds += "," + id.ToString();
            }

            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("iCtCode"), stringIds.Substring(1)));
            return enregistrements;
        }

        public Entites.Dossier.D_Compta.EncTva[] SelectEntitesParCtCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(SelectEnrsParCtCode(idLies));
        }

        public Entites.Dossier.D_Compta.EncTva[] SelectEntitesParCtCode(int idLie)
        {
            return EnrsToEntites(SelectEnrsParCtCode(idLie));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrEnc_tva enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is Int32))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition);

            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrEnc_tva[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                // Null or empty input returns true without calling the inherited delete.
                return true;
            }

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.EncTva entite)
        {
            // A null entity throws NullReferenceException; an entity with Id 0 deletes any rows
            // whose id column holds 0.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// An int argument binds here rather than to the object override, so deleting by id runs
        /// through DeleteEnregistrements(string) with the condition (col=id).
        /// </summary>
        public bool DeleteEnregistrement(int id)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("iId"), id));
        }

        public bool DeleteParTvaCode(string idLie)
        {
            // Deletes every row carrying this TVA code, with the same quoting as the select; null
            // deletes rows whose code is "".
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("sTvaCode"), (idLie ?? "").Replace("'", "''")));
        }

        public bool DeleteParTvaCode(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                // Returns true on null or empty input without a query, so no empty IN () is sent.
                return true;
            }

            string stringIds = "";
            foreach (string id in idsLies)
            {
                // Builds the list the same way as SelectEnrsParTvaCode, so a null entry throws
                // before any deletion.
                stringIds += ", '" + id.ToString().Replace("'", "''") + "'";
            }

            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("sTvaCode"), stringIds.Substring(1)));
        }

        public bool DeleteParCtCode(int idLie)
        {
            // Deletes all rows tied to this TVA account number; 0, the column default, matches
            // rows still holding that default.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("iCtCode"), idLie));
        }

        public bool DeleteParCtCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }

            string stringIds = "";
            foreach (int id in idsLies)
            {
                stringIds += "," + id.ToString();
            }

            // For [3, 7] the condition is (col IN (3,7)).
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrEnc_tva).ChampPourRequete("iCtCode"), stringIds.Substring(1)));
        }
    }
}
