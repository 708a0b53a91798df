using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Manipulation des tables "EXTRA_COMPTABLE"
	/// </summary>
	public class BRIDATOTableExtra_comptable : BRIDATOTable<BRIDATOEnrExtra_comptable>
	{
		/// <summary>
		/// Passing false matches the second constructor's default, so both build a table that does
		/// not target the archive.
		/// </summary>
		public BRIDATOTableExtra_comptable(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		public BRIDATOTableExtra_comptable(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrExtra_comptable); }

		/// <summary>
		/// Tableau d'entités donnant accès aux enregistrements stockés dans le cache de la classe.
		/// </summary>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable[] Entites
		{
			// Rebuilt on every read from the records currently cached by the base class, so
			// callers get fresh copies and editing them does not touch the cache.
			get { return EnrsToEntites(this.enregistrements); }
		}

		/// <summary>
		/// Copie les données d'une entité extérieure dans un enregistrement de la gestion
		/// </summary>
		/// <param name="entite">Entité extérieure</param>
		/// <param name="enr">enregistrement de la gestion</param>
		private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable entite, ref BRIDATOEnrExtra_comptable enr)
		{
			// Every field, including Id, is copied; the record setters truncate Code to 32 and Lib
			// to 255 characters, so a long entity value is shortened silently.
			enr.sCode = entite.Code;

			enr.iMois = entite.Mois;

			enr.sLib = entite.Lib;

			enr.bReprise = entite.Reprise;

			enr.rV0 = entite.V0;

			enr.rV1 = entite.V1;

			enr.rV2 = entite.V2;

			enr.rV3 = entite.V3;

			enr.rV4 = entite.V4;

			enr.rV5 = entite.V5;

			enr.rV6 = entite.V6;

			enr.rV7 = entite.V7;

			enr.rV8 = entite.V8;

			enr.rV9 = entite.V9;

			enr.rV10 = entite.V10;

			// Id is copied last onto a record that was looked up by this same Id, so for an
			// existing record it leaves the key unchanged.
			enr.iId = entite.Id;

		}


		/// <summary>
		/// Copie les données d'un enregistrement de la gestion dans une entité.
		/// </summary>
		/// <param name="enr">enregistrement de la gestion</param>
		/// <param name="entite">Entité extérieure</param>
		private static void CopieEnrToEntite(BRIDATOEnrExtra_comptable enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable entite)
		{
			// Field-for-field mirror of CopieEntiteToEnr; a column added to one must be added to
			// the other or it will not round-trip.
			entite.Code = enr.sCode;

			entite.Mois = enr.iMois;

			entite.Lib = enr.sLib;

			entite.Reprise = enr.bReprise;

			entite.V0 = enr.rV0;

			entite.V1 = enr.rV1;

			entite.V2 = enr.rV2;

			entite.V3 = enr.rV3;

			entite.V4 = enr.rV4;

			entite.V5 = enr.rV5;

			entite.V6 = enr.rV6;

			entite.V7 = enr.rV7;

			entite.V8 = enr.rV8;

			entite.V9 = enr.rV9;

			entite.V10 = enr.rV10;

			entite.Id = enr.iId;

		}


		/// <summary>
		/// Copie l'entité fournie dans un enregistrement.
		/// </summary>
		/// <param name="entite">Une entité à copier dans un enregistrement.</param>
		/// <returns>L'enregistrement correspondant à l'entité. L'enregistrement devra être sauvegardé pour que ses changements soient pris en compte.</returns>
		public BRIDATOEnrExtra_comptable EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable entite)
		{
			// A null entity gives a null record rather than an exception, unlike
			// SauvegardeEnregistrement which rejects null.
			if (entite == null) return null;
			// Id 0 means a new row, so no lookup is made and the auto-increment key is left for
			// the database to assign.
			BRIDATOEnrExtra_comptable enr = (entite.Id == 0 ? new BRIDATOEnrExtra_comptable() : this.SelectUnEnregistrement(entite.Id));
			if (enr == null)
			{
				// A positive Id that cannot be found is an error, so a stale entity is never saved
				// as a new row; a negative Id without a match falls through and becomes a new
				// record.
				if (entite.Id > 0) throw new Exception(String.Format("Impossible de trouver de ExtraComptable avec l'id : {0}", entite.Id));
				enr = new BRIDATOEnrExtra_comptable();
			}
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}


		/// <summary>
		/// Copie l'ensemble des entités fournies dans un tableau d'enregistrements.
		/// </summary>
		/// <param name="entites">L'ensemble des entités devant être copiées.</param>
		/// <returns>Un tableau des enregistrements correspondant aux entités. Les enregistrements devront être sauvegardés pour que leurs changements soient pris en compte.</returns>
		public BRIDATOEnrExtra_comptable[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable> entites)
		{
			// Reloading everything first lets each following SelectUnEnregistrement answer from
			// the cache instead of one query per entity.
			recupAll(); // -> on force le rechargement de tous les ExtraComptable en se basant sur ce qui est enregistré en base.
			List<BRIDATOEnrExtra_comptable> enrs = new List<BRIDATOEnrExtra_comptable>();
			foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable e in entites)
			{
				// Null entries are skipped, so the returned array can be shorter than the input
				// and positions do not line up.
				if (e == null) continue;
				enrs.Add(EntiteToEnr(e));
			}
			return enrs.ToArray();
		}


		/// <summary>
		/// Copie un enregistrement dans une entité.
		/// </summary>
		/// <param name="enr">Enregistrement à copier dans l'entité.</param>
		/// <returns>L'entité issue de l'enregistrement.</returns>
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable EnrToEntite(BRIDATOEnrExtra_comptable enr)
		{
			if (enr == null) return null;
			BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}


		/// <summary>
		/// Copie un tableau d'enregistrements dans un tableau d'entités.
		/// </summary>
		/// <param name="enrs">Un tableau d'enregistrements.</param>
		/// <returns>Un tableau d'entités.</returns>
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable[] EnrsToEntites(IEnumerable<BRIDATOEnrExtra_comptable> enrs)
		{
			List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable> entites = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable>();
			foreach (BRIDATOEnrExtra_comptable enr in enrs)
			{
				// Null records are kept as null entities, so output and input keep the same length
				// and order.
				entites.Add(enr == null ? null : EnrToEntite(enr));
			}
			return entites.ToArray();
		}


		/// <summary>
		/// Sauvegarde une entité et la renvoie
		/// </summary>
		/// <param name="entite">Entité devant être sauvegardée</param>
		/// <returns>L'entité sauvegardée</returns>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			// The returned entity comes from the saved record, so it carries the Id given by the
			// database for a new row.
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}


		/// <summary>
		/// Sauvegarde un ensemble d'entités et les renvoie
		/// </summary>
		/// <param name="entites">Un ensemble d'entités devant être sauvegardées</param>
		/// <returns>Un ensemble d'entités sauvegardées</returns>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable> entites)
		{
			// Any entity with an unknown positive Id throws here, before anything is sent to the
			// base save.
			BRIDATOEnrExtra_comptable[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}


		/// <summary>
		/// Fonction donnant accès à un enregistrement de la classe en fonction d'une clé primaire.
		/// La classe vérifiera dans un premier temps si l'enregistrement se trouve dans le cache
		/// Sinon, elle ira le chercher dans la base de données
		/// </summary>
		/// <param name="clePrimaire">Clé primaire identifiant l'enregistrement à obtenir.</param>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}


		/// <summary>
		/// Efface l'enregistrement spécifié.
		/// </summary>
		/// <param name="enregistrement">Enregistrement devant être effacé dans la table.</param>
		public override bool DeleteEnregistrement(BRIDATOEnrExtra_comptable enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}


		/// <summary>
		/// Efface un enregistrement d'après sa clé primaire.
		/// </summary>
		/// <param name="clePrimaire">Clé primaire de l'enregistrement devant être effacé.</param>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// Only non-int keys are looked up first; an int key goes straight to the base delete.
			if (clePrimaire is int) {} else SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}


		/// <summary>
		/// Efface tous les enregistrements satisfaisant une condition SQL.
		/// </summary>
		/// <param name="condition">Condition SQL à satisfaire pour effacer les enregistrements (la clause WHERE est à exclure de la condition, elle est automatiquement ajoutée par la méthode).</param>
		public override bool DeleteEnregistrements(string condition)
		{
			// The matching rows are selected into the cache before the delete so the base class
			// can act on them.
			base.SQLSelectEnregistrements(condition);
			return base.DeleteEnregistrements(condition);
		}


		/// <summary>
		/// Efface tous les enregistrements du tableau fourni.
		/// </summary>
		/// <param name="enregistrements">Un tableau d'enregistrements à effacer.</param>
		/// <returns>
		/// TRUE si tous les enregistrements ont été effacés.
		/// FALSE si un ou plusieurs enregistrement n'ont pas pu être effacés.
		/// S'il y a moins d'enregistrements dans le tableau que dans cette table, la méthode renvoie toujours FALSE.
		/// </returns>
		public override bool DeleteEnregistrements(BRIDATOEnrExtra_comptable[] enregistrements)
		{
			// An empty or null array counts as success without calling the base class.
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Efface l'enregistrement qui correspond de la base de données qui correspond à ces parametres
		/// </summary>
		/// <param name="entite">L'entité représentant l'enregistrement à détruire.</param>
		/// <returns>TRUE si l'enregistrement a été effacé</returns>
		public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable entite)
		{
			// Throws NullReferenceException on a null entity; an Id of 0 matches no saved row.
			return this.DeleteEnregistrement(entite.Id);
		}


		/// <summary>
		/// Efface l'enregistrement correspondant à ces identifiants de la base de données.
		/// </summary>
		/// <param name="id">Enregistrement correspondant à cet Id fera partie des enregistrements effacés.</param>
		/// <returns>TRUE si l'enregistrement a bien été effacé.</returns>
		public bool DeleteEnregistrement(int id)
		{
			// The int is formatted straight into the condition, e.g. id 42 gives "(<EC_ID
			// column>=42)".
			return this.DeleteEnregistrements(String.Format("({0}={1})", typeof(BRIDATOEnrExtra_comptable).ChampPourRequete("iId"), id));
		}
	}


}
