/*
 * Converts cabinet parameter entities to and from database records, and sends saving, selecting
 * and deleting through the generic base table. Saving turns entities into records, hands them to
 * the base save, then builds fresh entities from what comes back. Deleting by entity or by string
 * id becomes a delete by condition on the sId column. Some delete overrides run a select before
 * they call the base. The multi-entity conversion calls recupAll once before it looks up each
 * entity.
 */
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using BRIDATO.SQL;
    using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
    using BRIDATO.ICompte.Gestion.Extension;



	public class BRIDATOTableCabinet_parametre : BRIDATOTable<BRIDATOEnrCabinet_parametre>
	{
		public BRIDATOTableCabinet_parametre(BRIDATOBddCnx bddcnx)		
			: base(bddcnx, false)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrCabinet_parametre);
		}

        /// <summary>
        /// Builds a new array of new entity objects from the records the base currently holds, each
        /// time the property is read.
        /// </summary>
        public CabinetParametre[] Entites
            => EnrsToEntites(enregistrements);

        /// <summary>
        /// Overwrites every mapped column of the record with the entity's value. The field list
        /// must match CopieEnrToEntite, so a new column has to be added to both methods or it will
        /// not survive a save and reload.
        /// </summary>
        private void CopieEntiteToEnr(CabinetParametre entite, ref BRIDATOEnrCabinet_parametre enr)
		{
            enr.sId = entite.Id; 
            enr.iLongCpt = entite.LongCpt; 
            enr.bEch = entite.Ech; 
            enr.bCtrlCpt = entite.CtrlCpt; 
            enr.sDupInt = entite.DupInt; 
            enr.sRazLib = entite.RazLib; 
            enr.sRazNumCpt = entite.RazNumCpt; 
            enr.sCpt09 = entite.Cpt09; 
            enr.sLa0 = entite.La0; 
            enr.sLa1 = entite.La1; 
            enr.sLa2 = entite.La2; 
            enr.sLa3 = entite.La3; 
            enr.sLa4 = entite.La4; 
            enr.sLa5 = entite.La5; 
            enr.sLa6 = entite.La6; 
            enr.sLa7 = entite.La7; 
            enr.sLa8 = entite.La8; 
            enr.sLa9 = entite.La9; 
            enr.bAffRs = entite.AffRs; 
            enr.sNumAgrDgi = entite.NumAgrDgi; 
            enr.sEmailEditdfc = entite.EmailEditdfc; 
            enr.sEmailEditva = entite.EmailEditva; 
            enr.sAliasTedeco = entite.AliasTedeco; 
            enr.dDateCpt = entite.DateCpt; 
            enr.iNumGenJour = entite.NumGenJour; 
            enr.sNumAgrOga = entite.NumAgrOga; 
            enr.bSigne = entite.Signe; 
            enr.sDosCode = entite.DosCode; 
            enr.bPosDecre = entite.PosDecre; 
            enr.sParSaisie0 = entite.ParSaisie0; 
            enr.sParSaisie1 = entite.ParSaisie1; 
            enr.sParSaisie2 = entite.ParSaisie2; 
            enr.sParSaisie3 = entite.ParSaisie3; 
            enr.sParSaisie4 = entite.ParSaisie4; 
            enr.sParSaisie5 = entite.ParSaisie5; 
            enr.iSaisie = entite.Saisie; 
            enr.sAffTabBord = entite.AffTabBord; 
            enr.dDateAgrOga = entite.DateAgrOga; 
            enr.sEmailEdipaye = entite.EmailEdipaye; 
            enr.iOrientDotations = entite.OrientDotations; 
            enr.iOrientInventaire = entite.OrientInventaire; 
            enr.sEmailEdirequete = entite.EmailEdirequete; 
            enr.iChoixEtebac = entite.ChoixEtebac; 
            enr.sMasqPiece = entite.MasqPiece; 
            enr.sMasqDate = entite.MasqDate; 
            enr.sAffDateEdition = entite.AffDateEdition; 
        }

        /// <summary>
        /// Reverse of CopieEntiteToEnr, field for field. It is static so the static conversion
        /// helpers can use it without a table instance.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrCabinet_parametre enr, ref CabinetParametre entite)
		{
            entite.Id = enr.sId; 
            entite.LongCpt = enr.iLongCpt; 
            entite.Ech = enr.bEch; 
            entite.CtrlCpt = enr.bCtrlCpt; 
            entite.DupInt = enr.sDupInt; 
            entite.RazLib = enr.sRazLib; 
            entite.RazNumCpt = enr.sRazNumCpt; 
            entite.Cpt09 = enr.sCpt09; 
            entite.La0 = enr.sLa0; 
            entite.La1 = enr.sLa1; 
            entite.La2 = enr.sLa2; 
            entite.La3 = enr.sLa3; 
            entite.La4 = enr.sLa4; 
            entite.La5 = enr.sLa5; 
            entite.La6 = enr.sLa6; 
            entite.La7 = enr.sLa7; 
            entite.La8 = enr.sLa8; 
            entite.La9 = enr.sLa9; 
            entite.AffRs = enr.bAffRs; 
            entite.NumAgrDgi = enr.sNumAgrDgi; 
            entite.EmailEditdfc = enr.sEmailEditdfc; 
            entite.EmailEditva = enr.sEmailEditva; 
            entite.AliasTedeco = enr.sAliasTedeco; 
            entite.DateCpt = enr.dDateCpt; 
            entite.NumGenJour = enr.iNumGenJour; 
            entite.NumAgrOga = enr.sNumAgrOga; 
            entite.Signe = enr.bSigne; 
            entite.DosCode = enr.sDosCode; 
            entite.PosDecre = enr.bPosDecre; 
            entite.ParSaisie0 = enr.sParSaisie0; 
            entite.ParSaisie1 = enr.sParSaisie1; 
            entite.ParSaisie2 = enr.sParSaisie2; 
            entite.ParSaisie3 = enr.sParSaisie3; 
            entite.ParSaisie4 = enr.sParSaisie4; 
            entite.ParSaisie5 = enr.sParSaisie5; 
            entite.Saisie = enr.iSaisie; 
            entite.AffTabBord = enr.sAffTabBord; 
            entite.DateAgrOga = enr.dDateAgrOga; 
            entite.EmailEdipaye = enr.sEmailEdipaye; 
            entite.OrientDotations = enr.iOrientDotations; 
            entite.OrientInventaire = enr.iOrientInventaire; 
            entite.EmailEdirequete = enr.sEmailEdirequete; 
            entite.ChoixEtebac = enr.iChoixEtebac; 
            entite.MasqPiece = enr.sMasqPiece; 
            entite.MasqDate = enr.sMasqDate; 
            entite.AffDateEdition = enr.sAffDateEdition; 
        }

        /// <summary>
        /// A null entity gives a null record.
        /// </summary>
        public BRIDATOEnrCabinet_parametre EntiteToEnr(CabinetParametre entite)
		{
            if (entite == null)
                return null;

            // When a record is found for entite.Id, that record is overwritten and returned.
            // Otherwise a new record is filled, so one call covers both existing and new rows.
            var enr = SelectUnEnregistrement(entite.Id);
            if (enr == null)
                enr = new BRIDATOEnrCabinet_parametre();

            CopieEntiteToEnr(entite, ref enr);

            return enr;
		}        

		/// <summary>
		/// recupAll runs before the per-entity lookups done by the single-entity overload.
		/// </summary>
		public BRIDATOEnrCabinet_parametre[] EntiteToEnr(IEnumerable<CabinetParametre> entites)
		{
            recupAll();

            List<BRIDATOEnrCabinet_parametre> enrs = new List<BRIDATOEnrCabinet_parametre>();
            foreach(var entite in entites)
            {
                // Null entities are dropped, so the result can be shorter than the input: three
                // entities with one null give two records.
                if (entite != null)
                    enrs.Add(EntiteToEnr(entite));
            }
			return enrs.ToArray();
		}
             
        /// <summary>
        /// A null record gives a null entity, so callers must handle null.
        /// </summary>
        public static CabinetParametre EnrToEntite(BRIDATOEnrCabinet_parametre enr)
        {
            if (enr == null)
                return null;

            var entite = new CabinetParametre();
            CopieEnrToEntite(enr, ref entite);            

            return entite;
        }

        /// <summary>
        /// Unlike EntiteToEnr, nulls are kept here: the input [r1, null] gives [e1, null], one
        /// entity for each record.
        /// </summary>
        public static CabinetParametre[] EnrsToEntites(IEnumerable<BRIDATOEnrCabinet_parametre> enrs)
        {
            List<CabinetParametre> entites = new List<CabinetParametre>();
            foreach (var enr in enrs)
            {
                entites.Add(EnrToEntite(enr));
            }
            return entites.ToArray();
        }        

        #region Sauvegarde

        /// <summary>
        /// The single-entity conversion would return null for a null entity, so null is rejected
        /// here with an exception before anything is saved.
        /// </summary>
        public CabinetParametre SauvegardeEnregistrement(CabinetParametre entite)
		{
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            var enr = EntiteToEnr(entite);
            enr = base.SauvegardeEnregistrement(enr);
			// Returns a new entity built from the record the base save returned, not the instance
			// passed in.
			return EnrToEntite(enr);
		}

        public CabinetParametre[] SauvegardeEnregistrements(IEnumerable<CabinetParametre> entites)
		{
            // Null entities are filtered out during conversion, so they are never saved and the
            // returned array can be shorter than the input.
            var enrs = EntiteToEnr(entites);

            enrs = base.SauvegardeEnregistrements(enrs);

			return EnrsToEntites(enrs);
		}

		#endregion

		#region Select

		/// <summary>
		/// Returns null when no record matches the key, because EnrToEntite maps null to null.
		/// </summary>
		public CabinetParametre SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		#endregion

		#region Delete

		public override bool DeleteEnregistrement(BRIDATOEnrCabinet_parametre enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
            // Only keys that are not strings trigger a select before the base delete, and its
            // result is discarded. String keys go straight to the base.
            if (!(clePrimaire is string))
			    SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			// Runs a select with the same condition and no extra clauses before the base deletes
			// by that condition.
			this.SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrCabinet_parametre[] enregistrements)
		{
			// A null or empty array counts as success and never reaches the base.
			if (enregistrements == null || enregistrements.Count() == 0)
				return true;
			return base.DeleteEnregistrements(enregistrements);
		}

        public bool DeleteEnregistrement(CabinetParametre entite)
        {
            // entite must not be null, because its Id is read before any check.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
		{
            // The condition has the form (column='id'), where the column name comes from
            // ChampPourRequete for sId. Single quotes are doubled, so the id O'B becomes 'O''B'.
            // The delete then goes through the condition-based override, which runs a select
            // first.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrCabinet_parametre).ChampPourRequete("sId"), id?.Replace("'", "''")));
		}

		#endregion


	}
}
