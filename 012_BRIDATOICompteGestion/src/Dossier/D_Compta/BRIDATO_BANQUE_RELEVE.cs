/*
 * Converts between BridatoBanqueReleve entities and BRIDATO_BANQUE_RELEVE records, and routes
 * saves, selects and deletes through the BRIDATOTable base. A save goes from entity to
 * EntiteToEnr, which gives a new record for id 0 and otherwise fetches the stored record and
 * overwrites it. The record then goes to the base save and back through EnrToEntite, so callers
 * receive a fresh entity built from the saved record. Deleting by id or entity builds an equality
 * condition on the id column and goes through DeleteEnregistrements(string). That method runs
 * SQLSelectEnregistrements on the same condition before the base delete. The record class holds
 * the columns, and its setters normalise null strings, truncate to column length and log changed
 * field names.
 */
using Bridato.UtilsDivers;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Table access for BRIDATO_BANQUE_RELEVE, holding bank account details and converting them to
	/// BridatoBanqueReleve entities.
	/// </summary>
	public class BRIDATOTableBridato_banque_releve : BRIDATOTable<BRIDATOEnrBridato_banque_releve>
	{
		#region constructeurs
		public BRIDATOTableBridato_banque_releve(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}
		/// <summary>
		/// A call with only a connection binds to the one-argument constructor above, because C#
		/// prefers the overload that needs no default parameter; either way the archive flag
		/// defaults to false.
		/// </summary>
		public BRIDATOTableBridato_banque_releve(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
		}
		#endregion

		#region Table
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrBridato_banque_releve);
		}

        /// <summary>
        /// Converts the records currently held in the base's enregistrements; a null slot stays
        /// null, so length and order match.
        /// </summary>
        public BridatoBanqueReleve[] Entites => EnrsToEntites(enregistrements);

        #endregion

        #region Copie

        /// <summary>
        /// Writes through the record's setters. Strings are therefore cut to their column length,
        /// and only fields whose value differs from the fetched record get a history entry.
        /// </summary>
        private void CopieEntiteToEnr(BridatoBanqueReleve entite, ref BRIDATOEnrBridato_banque_releve enr)
        {
            enr.iId = entite.Id;
            enr.iBridatoCode = entite.BridatoCode;
            enr.sBqrEtab = entite.BqrEtab;
            enr.sBqrGuichet = entite.BqrGuichet;
            enr.sBqrCpt = entite.BqrCpt;
            enr.sBqrRib = entite.BqrRib;
            enr.sBqrIban = entite.BqrIban;
            enr.sBqrSwift = entite.BqrSwift;
            enr.sBqrLib = entite.BqrLib;
        }

        private static void CopieEnrToEntite(BRIDATOEnrBridato_banque_releve enr, ref BridatoBanqueReleve entite)
        {
            entite.Id = enr.iId;
            entite.BridatoCode = enr.iBridatoCode;
            entite.BqrEtab = enr.sBqrEtab;
            entite.BqrGuichet = enr.sBqrGuichet;
            entite.BqrCpt = enr.sBqrCpt;
            entite.BqrRib = enr.sBqrRib;
            entite.BqrIban = enr.sBqrIban;
            entite.BqrSwift = enr.sBqrSwift;
            entite.BqrLib = enr.sBqrLib;
        }
        #endregion

        #region Conversion

        public BRIDATOEnrBridato_banque_releve EntiteToEnr(BridatoBanqueReleve entite)
        {
            if (entite == null)
                return null;

            // Id 0 always yields a new record. Any other id is looked up, and if nothing comes
            // back, a positive id throws with the id in the message. A negative id falls back to a
            // new record that CopieEntiteToEnr then stamps with that id. Example: Id 7 with no row
            // throws; Id -2 with no row gives a fresh record whose iId is -2.
            var enr = (entite.Id == 0 ? new BRIDATOEnrBridato_banque_releve() : SelectUnEnregistrement(entite.Id)) ?? (entite.Id > 0 ? throw new Exception($"Impossible de trouver de BridatoBanqueReleve avec l'id : {entite.Id}") : new BRIDATOEnrBridato_banque_releve());

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrBridato_banque_releve[] EntiteToEnr(IEnumerable<BridatoBanqueReleve> entites)
        {
            // recupAll runs once, before the per-entity lookups that EntiteToEnr makes in the
            // loop.
            recupAll();

            var enrs = new List<BRIDATOEnrBridato_banque_releve>();

            // Null entities are skipped, so the result can be shorter than the input and indexes
            // no longer line up; a null collection throws when enumerated.
            foreach (var entite in entites)
                if (entite != null)
                    enrs.Add(EntiteToEnr(entite));

            return enrs.ToArray();
        }

        public static BridatoBanqueReleve EnrToEntite(BRIDATOEnrBridato_banque_releve enr)
        {
            if (enr == null)
                return null;

            var entite = new BridatoBanqueReleve();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static BridatoBanqueReleve[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_releve> enrs)
        {
            var entites = new List<BridatoBanqueReleve>();

            // Unlike EntiteToEnr on collections, this keeps nulls in place, so the output has the
            // same length and order as the input.
            foreach (var enr in enrs)
                entites.Add(enr == null ? null : EnrToEntite(enr));

            return entites.ToArray();
        }
        #endregion

        #region Sauvegarde

        public BridatoBanqueReleve SauvegardeEnregistrement(BridatoBanqueReleve entite)
        {
            // Null is rejected here because EntiteToEnr would return null for it; the returned
            // entity is a new one built from the record the base save returns, not the instance
            // passed in.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BridatoBanqueReleve[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueReleve> entites)
        {
            // Null entries are dropped by EntiteToEnr before saving, so the returned array can be
            // shorter than the input.
            var enrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion

        #region Select
        public BridatoBanqueReleve SelectUneEntite(object clePrimaire)
        {
            // If SelectUnEnregistrement returns null, EnrToEntite turns it into a null result.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #endregion

        #region Suppression

        public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_releve enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A non-int key is first looked up with SelectUnEnregistrement, whose result is
            // discarded, while an int key goes straight to the base. An argument typed as int
            // never reaches this overload, because DeleteEnregistrement(int) below takes it.
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the records matching the condition before the base deletes with that same
            // condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_releve[] enregistrements)
        {
            // Null or empty input counts as success and never reaches the base.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BridatoBanqueReleve entite)
        {
            // Resolves to the int overload, so deletion goes through a condition on the id; a null
            // entity throws NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Builds "(<column>=<id>)" from the column text ChampPourRequete returns for iId; id
            // 12 ends the condition with "=12)".
            return DeleteEnregistrements($"({typeof(BRIDATOEnrBridato_banque_releve).ChampPourRequete( nameof(BRIDATOEnrBridato_banque_releve.iId))}={id})");
        }

        #endregion
    }

    /// <summary>
    /// Record for table BRIDATO_BANQUE_RELEVE; each string setter cuts its value to the length
    /// given as the last attribute argument.
    /// </summary>
    [BRIDATOAttributTableBdd("BRIDATO_BANQUE_RELEVE", false, false)]
	public class BRIDATOEnrBridato_banque_releve : BRIDATOEnr
	{
		/// <summary>
		/// This is the only field with true as second argument and the only one here with
		/// eDefautAutoIdentifiant as third.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BRIDATO_BQR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefautAutoIdentifiant, true, false, 1, 0)]
		int private_iId;
		[BRIDATOAttributRubriqueBdd("BRIDATO_CODE", false, "0", true, false, 1, 0)]
		int private_iBridatoCode;
		[BRIDATOAttributRubriqueBdd("BQR_ETAB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 5)]
		string private_sBqrEtab = "";
		[BRIDATOAttributRubriqueBdd("BQR_GUICHET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 5)]
		string private_sBqrGuichet = "";
		[BRIDATOAttributRubriqueBdd("BQR_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 11)]
		string private_sBqrCpt = "";
		[BRIDATOAttributRubriqueBdd("BQR_RIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 2)]
		string private_sBqrRib = "";
		[BRIDATOAttributRubriqueBdd("BQR_IBAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 27)]
		string private_sBqrIban = "";
		[BRIDATOAttributRubriqueBdd("BQR_SWIFT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 11)]
		string private_sBqrSwift = "";
		[BRIDATOAttributRubriqueBdd("BQR_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.eDefaut, true, false, 1, 24)]
		string private_sBqrLib = "";
		#region Constructeurs 
		/// <summary>
		/// A new record starts with iId and iBridatoCode at 0 and every string empty. These
		/// assignments go to the fields directly, so they add no history entries.
		/// </summary>
		public BRIDATOEnrBridato_banque_releve()
		{
			private_iBridatoCode = 0;
			private_sBqrEtab = "";
			private_sBqrGuichet = "";
			private_sBqrCpt = "";
			private_sBqrRib = "";
			private_sBqrIban = "";
			private_sBqrSwift = "";
			private_sBqrLib = "";
		}
		#endregion
		#region Table
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableBridato_banque_releve);
		}
		#endregion
		public override string ToString()
		{
			return private_iId.ToString();
		}
		#region Accesseur en lecture et ecriture
		public int iId
		{
			get
			{
				return (private_iId);
			}
			set
			{
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
		public int iBridatoCode
		{
			get
			{
				return (private_iBridatoCode);
			}
			set
			{
				if (value != private_iBridatoCode)
				{
					private_iBridatoCode = value;
					AjouteHistoriqueModification("private_iBridatoCode");
				}
			}
		}
		public string sBqrEtab
		{
			get
			{
				return (private_sBqrEtab);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBqrEtab)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 5)
						value = value.Substring(0, 5);
					private_sBqrEtab = value;
					AjouteHistoriqueModification("private_sBqrEtab");
				}
			}
		}
		public string sBqrGuichet
		{
			get
			{
				return (private_sBqrGuichet);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBqrGuichet)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 5)
						value = value.Substring(0, 5);
					private_sBqrGuichet = value;
					AjouteHistoriqueModification("private_sBqrGuichet");
				}
			}
		}
		public string sBqrCpt
		{
			get
			{
				return (private_sBqrCpt);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBqrCpt)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 11)
						value = value.Substring(0, 11);
					private_sBqrCpt = value;
					AjouteHistoriqueModification("private_sBqrCpt");
				}
			}
		}
		public string sBqrRib
		{
			get
			{
				return (private_sBqrRib);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBqrRib)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 2)
						value = value.Substring(0, 2);
					private_sBqrRib = value;
					AjouteHistoriqueModification("private_sBqrRib");
				}
			}
		}
		public string sBqrIban
		{
			get
			{
				return (private_sBqrIban);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBqrIban)
				{
					// An IBAN longer than 27 chars keeps its first 27, and the change test above
					// still runs on the untruncated value.
					if (!string.IsNullOrEmpty(value) && value.Length > 27)
						value = value.Substring(0, 27);
					private_sBqrIban = value;
					AjouteHistoriqueModification("private_sBqrIban");
				}
			}
		}
		public string sBqrSwift
		{
			get
			{
				return (private_sBqrSwift);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBqrSwift)
				{
					// A SWIFT text keeps 11 chars; a 12-char input loses its last character.
					if (!string.IsNullOrEmpty(value) && value.Length > 11)
						value = value.Substring(0, 11);
					private_sBqrSwift = value;
					AjouteHistoriqueModification("private_sBqrSwift");
				}
			}
		}
		public string sBqrLib
		{
			get
			{
				return (private_sBqrLib);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sBqrLib)
				{
					// A label keeps 24 chars, so a 30-char label loses its last 6.
					if (!string.IsNullOrEmpty(value) && value.Length > 24)
						value = value.Substring(0, 24);
					private_sBqrLib = value;
					AjouteHistoriqueModification("private_sBqrLib");
				}
			}
		}
		#endregion
	}
}
