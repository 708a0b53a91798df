/*
 * Loads, saves and deletes CERFA_TVA records and converts between BRIDATOEnrCerfa_tva rows and
 * CerfaTva entities. Saving goes from entity to record through EntiteToEnr, which reuses the
 * stored row for a known Id so that only changed fields are logged, then through the base save,
 * then back to a freshly built entity. Every delete path shown first removes the rows that
 * reference the CT code in the four linked tables, through DeleteParCtCode, and only then deletes
 * the CERFA_TVA rows themselves. The linked table objects are created on first use and rebuilt
 * whenever this table's connection changes.
 */
using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	public class BRIDATOTableCerfa_tva : BRIDATOTable<BRIDATOEnrCerfa_tva>
	{
		/// <summary>
		/// Cached linked tables, reached only through the properties below so they are built lazily
		/// on the current connection.
		/// </summary>
		BRIDATOTableDus_tva tableDus_tvaLiee;
		BRIDATOTableEnc_tva tableEnc_tvaLiee;
		BRIDATOTableLigne_cerfa_tva tableLigne_cerfa_tvaLiee;
		BRIDATOTableRegul_tva tableRegul_tvaLiee;


		/// <summary>
		/// A one-argument call binds here rather than to the overload with the optional flag, since
		/// C# prefers the candidate that omits no optional parameter; both pass false for archives.
		/// </summary>
		public BRIDATOTableCerfa_tva( BRIDATOBddCnx bddcnx): base(bddcnx, false)
		{
		}

		/// <summary>
		/// Constructeur de BRIDATOTableCerfa_tva, autorisation avec gestion des archives.
		/// </summary>
        /// <param name="barchive">true/false == activation/désactivation</param>
        public BRIDATOTableCerfa_tva(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
		{
		}

		/// <summary>
		/// Tells the generic base which record class to build for each row; pairs with
		/// BRIDATOEnrCerfa_tva.getTypeBRIDATOTable.
		/// </summary>
		protected override Type getTypeEnregistrement()
		{
			return typeof (BRIDATOEnrCerfa_tva);
		}

		BRIDATOTableDus_tva TableDus_tvaLiee
		{
			get
			{
				// Rebuilt when the cached table was made on a connection other than cnx, so linked
				// deletions run on the connection this table is using.
				if (tableDus_tvaLiee == null || tableDus_tvaLiee.getCnx() != cnx)
				{
					tableDus_tvaLiee = new BRIDATOTableDus_tva(cnx);
				}
				return tableDus_tvaLiee;
			}
		}

		BRIDATOTableEnc_tva TableEnc_tvaLiee
		{
			get
			{
				if (tableEnc_tvaLiee == null || tableEnc_tvaLiee.getCnx() != cnx)
				{
					tableEnc_tvaLiee = new BRIDATOTableEnc_tva(cnx);
				}
				return tableEnc_tvaLiee;
			}
		}

		BRIDATOTableLigne_cerfa_tva TableLigne_cerfa_tvaLiee
		{
			get
			{
				if (tableLigne_cerfa_tvaLiee == null || tableLigne_cerfa_tvaLiee.getCnx() != cnx)
				{
					tableLigne_cerfa_tvaLiee = new BRIDATOTableLigne_cerfa_tva(cnx);
				}
				return tableLigne_cerfa_tvaLiee;
			}
		}

		BRIDATOTableRegul_tva TableRegul_tvaLiee
		{
			get
			{
				if (tableRegul_tvaLiee == null || tableRegul_tvaLiee.getCnx() != cnx)
				{
					tableRegul_tvaLiee = new BRIDATOTableRegul_tva(cnx);
				}
				return tableRegul_tvaLiee;
			}
		}

		/// <summary>
		/// Each read builds new CerfaTva objects from the loaded enregistrements; changes to them
		/// reach the table only through a save.
		/// </summary>
		public CerfaTva[] Entites
		{
			get { return EnrsToEntites( enregistrements); }
		}

        /// <summary>
        /// Copie les données d'un CerfaTva dans un enregistrement.
        /// </summary>
        /// <param name="entite">Entite a copier</param>
        /// <param name="enr">Enregistrement destination</param>
        void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva entite, ref BRIDATOEnrCerfa_tva enr)
        {
            // Copie des valeurs.
            enr.iId = entite.Id;
            // Each assignment goes through the record's change-tracking setters, so only values
            // that differ from the loaded row are recorded, and SaisieEnc, Remb, DosReg and
            // SaisieDec get null turned into "" and cut to length.
            enr.iAnnee = entite.Annee;
            enr.iMois = entite.Mois;
            enr.bEdite = entite.Edite;
            enr.bTransmis = entite.Transmis;
            enr.bCompta = entite.Compta;
            enr.rCumCaHt = entite.CumCaHt;
            enr.rCumCaTva = entite.CumCaTva;
            enr.rDejaDeclHt = entite.DejaDeclHt;
            enr.rDejaDeclTva = entite.DejaDeclTva;
            enr.rCumCaHtEnc = entite.CumCaHtEnc;
            enr.rCumCaTvaEnc = entite.CumCaTvaEnc;
            enr.rCumCaHtEncSaisie = entite.CumCaHtEncSaisie;
            enr.rCumCaTvaEncSaisie = entite.CumCaTvaEncSaisie;
            enr.sSaisieEnc = entite.SaisieEnc;
            enr.sRemb = entite.Remb;
            enr.iDaaId = entite.DaaId;
            enr.bAcompte = entite.Acompte;
            enr.bGroupe = entite.Groupe;
            enr.sDosReg = entite.DosReg;
            enr.rCumFHt = entite.CumFHt;
            enr.rCumFTva = entite.CumFTva;
            enr.rDejaDeclHtDec = entite.DejaDeclHtDec;
            enr.rDejaDeclTvaDec = entite.DejaDeclTvaDec;
            enr.rCumFHtDec = entite.CumFHtDec;
            enr.rCumFTvaDec = entite.CumFTvaDec;
            enr.rCumFHtDecSaisie = entite.CumFHtDecSaisie;
            enr.rCumFTvaDecSaisie = entite.CumFTvaDecSaisie;
            enr.sSaisieDec = entite.SaisieDec;
        }

        /// <summary>
        /// Copie les données d'un enregistrement dans un CerfaTva.
        /// </summary>
        /// <param name="enr">Enregistrement à copier</param>
        /// <param name="entite">Entite destination</param>
        static void CopieEnrToEntite(BRIDATOEnrCerfa_tva enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva entite)
        {
            // Copie des valeurs.
            entite.Id = enr.iId;
            // The entity receives the record's strings as already normalised and truncated by the
            // record setters.
            entite.Annee = enr.iAnnee;
            entite.Mois = enr.iMois;
            entite.Edite = enr.bEdite;
            entite.Transmis = enr.bTransmis;
            entite.Compta = enr.bCompta;
            entite.CumCaHt = enr.rCumCaHt;
            entite.CumCaTva = enr.rCumCaTva;
            entite.DejaDeclHt = enr.rDejaDeclHt;
            entite.DejaDeclTva = enr.rDejaDeclTva;
            entite.CumCaHtEnc = enr.rCumCaHtEnc;
            entite.CumCaTvaEnc = enr.rCumCaTvaEnc;
            entite.CumCaHtEncSaisie = enr.rCumCaHtEncSaisie;
            entite.CumCaTvaEncSaisie = enr.rCumCaTvaEncSaisie;
            entite.SaisieEnc = enr.sSaisieEnc;
            entite.Remb = enr.sRemb;
            entite.DaaId = enr.iDaaId;
            entite.Acompte = enr.bAcompte;
            entite.Groupe = enr.bGroupe;
            entite.DosReg = enr.sDosReg;
            entite.CumFHt = enr.rCumFHt;
            entite.CumFTva = enr.rCumFTva;
            entite.DejaDeclHtDec = enr.rDejaDeclHtDec;
            entite.DejaDeclTvaDec = enr.rDejaDeclTvaDec;
            entite.CumFHtDec = enr.rCumFHtDec;
            entite.CumFTvaDec = enr.rCumFTvaDec;
            entite.CumFHtDecSaisie = enr.rCumFHtDecSaisie;
            entite.CumFTvaDecSaisie = enr.rCumFTvaDecSaisie;
            entite.SaisieDec = enr.sSaisieDec;
        }

		public BRIDATOEnrCerfa_tva EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva entite)
		{
			if (entite == null)
                return null;

			BRIDATOEnrCerfa_tva enr;
			// Id 0 means a new row: an empty record is made and then filled by the copy.
			if (entite.Id == 0)
			{
                enr = new BRIDATOEnrCerfa_tva();
			}
			else
			{
				// For any other Id the stored row is loaded, so the copy below flags only the
				// columns that change.
				enr = SelectUnEnregistrement(entite.Id);
				if (enr == null)
				{
					// A positive Id with no stored row is an error; a negative Id with no row
					// falls through to a new record, e.g. Id -3 yields a new record that then gets
					// iId -3 from the copy.
					if (entite.Id > 0)
					{
						throw new Exception("Impossible de trouver de CerfaTva avec l'id : " + entite.Id);
					}

                    enr = new BRIDATOEnrCerfa_tva();
				}
			}

			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}

        public BRIDATOEnrCerfa_tva[] EntiteToEnr(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva> entites)
        {
            recupAll();

			System.Collections.Generic.List<BRIDATOEnrCerfa_tva> lstEnrs = new System.Collections.Generic.List<BRIDATOEnrCerfa_tva>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva entite in entites)
            {
                // Null entities are dropped, so the result can be shorter than the input and its
                // positions need not line up with it.
                if (entite == null)
                    continue;

				lstEnrs.Add(EntiteToEnr(entite));
            }

            return lstEnrs.ToArray();
        }

		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva EnrToEntite(BRIDATOEnrCerfa_tva enr)
		{
			if (enr == null)
				return null;


			BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrCerfa_tva> enrs)
        {
			System.Collections.Generic.List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva> lstEntites = new System.Collections.Generic.List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva>();
            foreach (BRIDATOEnrCerfa_tva enr in enrs)
            {
                // Unlike the batch EntiteToEnr, nulls are kept here, so output index i always
                // matches input index i.
                lstEntites.Add(enr == null ? null : EnrToEntite(enr));
            }

            return lstEntites.ToArray();
        }

		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva entite)
		{
            // A null entity throws here, whereas EntiteToEnr on its own would return null.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

			// The passed entity is only read; anything the base save changes on the record shows
			// only in the newly built entity that is returned.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva> entites)
        {
            // EntiteToEnr skips null entities, so the returned array can be shorter than entites.
            BRIDATOEnrCerfa_tva[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CerfaTva SelectUneEntite(object clePrimaire)
        {
			// If SelectUnEnregistrement yields null, EnrToEntite passes it through and the result
			// is null.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

        #region Gestion des enregistrements liés.

        /// <summary>
        /// Removes the rows in the four linked tables that reference CT code id; called before the
        /// CERFA_TVA row itself is deleted.
        /// </summary>
        void SupprimerEnregistrementsLies(int id)
        {
            TableDus_tvaLiee.DeleteParCtCode(id);
            TableEnc_tvaLiee.DeleteParCtCode(id);
            TableLigne_cerfa_tvaLiee.DeleteParCtCode(id);
            TableRegul_tvaLiee.DeleteParCtCode(id);
        }
        /// <summary>
        /// Batch form, handing the whole id set to each linked table in turn.
        /// </summary>
        void SupprimerEnregistrementsLies(System.Collections.Generic.IEnumerable<int> ids)
        {
            TableDus_tvaLiee.DeleteParCtCode(ids);
            TableEnc_tvaLiee.DeleteParCtCode(ids);
            TableLigne_cerfa_tvaLiee.DeleteParCtCode(ids);
            TableRegul_tvaLiee.DeleteParCtCode(ids);
        }
        #endregion

        /// <summary>
        /// Suppression d'un enregistrement de CERFA_TVA.
        /// </summary>
        /// <param name="enregistrement">enregistrement à supprimer.</param>
        public override bool DeleteEnregistrement(BRIDATOEnrCerfa_tva enregistrement)
        {
            // Linked rows go first, then the base delete of the row itself.
            SupprimerEnregistrementsLies(enregistrement.iId);

            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Suppression d'un enregistrement de CERFA_TVA.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire à supprimer.</param>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // An int key is used directly; any other key type costs a lookup, and when no row
            // matches, no linked rows are removed before the base delete.
            if (clePrimaire is Int32)
            {
                SupprimerEnregistrementsLies((int)clePrimaire);
            }
            else
            {
                BRIDATOEnrCerfa_tva enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                {
                    SupprimerEnregistrementsLies(enr.iId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Suppression d'un enregistrement de CERFA_TVA.
        /// </summary>
        /// <param name="condition">Condition des enregistrements à supprimer.</param>
        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the matching rows into enregistrements to collect their ids; with no match
            // only the base delete runs.
            if (SQLSelectEnregistrements(condition) > 0)
            {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            }
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Suppression d'un tableau d'enregistrements de CERFA_TVA.
        /// </summary>
        /// <param name="enregistrements">Tableau d'enregistrements à supprimer.</param>
        public override bool DeleteEnregistrements(BRIDATOEnrCerfa_tva[] enregistrements)
        {
            // Null or empty input returns true at once, without touching the linked tables or
            // calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Suppression d'un enregistrement de CERFA_TVA.
        /// </summary>
        /// <param name="entite">Entite a supprimer.</param>
        public bool DeleteEnregistrement(CerfaTva entite)
        {
            // Id is an int, so this binds to the int overload below and not to the object one; a
            // null entity throws a NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Suppression d'une Entite en spécifiant son Id.
        /// </summary>
        /// <param name="id">Id de l'entite a supprimer.</param>
        public bool DeleteEnregistrement(int id)
        {
            // Builds a condition of the form (column=id) from the column ChampPourRequete gives
            // for iId, e.g. id 42 ends in "=42)", and deletes through
            // DeleteEnregistrements(string), which also removes the linked rows.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrCerfa_tva).ChampPourRequete("iId"), id));
        }
	}
}
