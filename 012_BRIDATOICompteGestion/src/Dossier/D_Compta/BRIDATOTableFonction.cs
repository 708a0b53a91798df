using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Manipulation des tables "FONCTION"
	/// </summary>
	public class BRIDATOTableFonction : BRIDATOTable<BRIDATOEnrFonction>
	{
		public BRIDATOTableFonction(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
		public BRIDATOTableFonction(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
		protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrFonction); }
		/// <summary>
		/// Loads matching rows into the cache; Entites and ListeCodeFct read only that cache.
		/// </summary>
		public void SelectEnregistrements(string condition) {
			base.SQLSelectEnregistrements(condition);
		}
    public List<String> ListeCodeFct() {
      // Returns null, not an empty list, when the cache is empty, so callers must check for null.
      List<String> result = null;
      if (Entites.Length > 0) {
        result = new List<string>();
        foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction e in Entites) {
          // The function code is stored in Id, so this lists codes.
          result.Add(e.Id);
        }
      }
      return result;
    }

    /// <summary>
    /// Tableau d'entités donnant accès aux enregistrements stockés dans le cache de la classe.
    /// </summary>
    public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction[] Entites
		{
			// Rebuilt from the cache on each read; ListeCodeFct reads it twice, converting the
			// cache twice.
			get { return EnrsToEntites(this.enregistrements); }
		}

		/// <summary>
		/// Copie les données d'une entité extérieure dans un enregistrement de la gestion
		/// </summary>
		/// <param name="entite">Entité extérieure</param>
		/// <param name="enr">enregistrement de la gestion</param>
		private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction entite, ref BRIDATOEnrFonction enr)
		{
			// Id is the string primary key, so changing it on a looked-up record points the record
			// at another row; it is cut to 10 characters.
			enr.sId = entite.Id;

			enr.sLib = entite.Lib;

		}


		/// <summary>
		/// Copie les données d'un enregistrement de la gestion dans une entité.
		/// </summary>
		/// <param name="enr">enregistrement de la gestion</param>
		/// <param name="entite">Entité extérieure</param>
		private static void CopieEnrToEntite(BRIDATOEnrFonction enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction entite)
		{
			entite.Id = enr.sId;

			entite.Lib = enr.sLib;

		}


		/// <summary>
		/// Copie l'entité fournie dans un enregistrement.
		/// </summary>
		/// <param name="entite">Une entité à copier dans un enregistrement.</param>
		/// <returns>L'enregistrement correspondant à l'entité. L'enregistrement devra être sauvegardé pour que ses changements soient pris en compte.</returns>
		public BRIDATOEnrFonction EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction entite)
		{
			if (entite == null) return null;
			// The key is a user-given string, so a lookup is always tried and a miss simply
			// creates a new record, with no error as in the Id-based table.
			BRIDATOEnrFonction enr = this.SelectUnEnregistrement(entite.Id);
			if (enr == null) enr = new BRIDATOEnrFonction();
			CopieEntiteToEnr(entite, ref enr);
			return enr;
		}


		/// <summary>
		/// Copie l'ensemble des entités fournies dans un tableau d'enregistrements.
		/// </summary>
		/// <param name="entites">L'ensemble des entités devant être copiées.</param>
		/// <returns>Un tableau des enregistrements correspondant aux entités. Les enregistrements devront être sauvegardés pour que leurs changements soient pris en compte.</returns>
		public BRIDATOEnrFonction[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction> entites)
		{
			// Reloads all rows so each lookup below comes from the cache.
			recupAll(); // -> on force le rechargement de toutes les Fonction en se basant sur ce qui est enregistré en base.
			List<BRIDATOEnrFonction> enrs = new List<BRIDATOEnrFonction>();
			foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction e in entites)
			{
				// Null entities are dropped, so output may be shorter than input.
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
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction EnrToEntite(BRIDATOEnrFonction enr)
		{
			if (enr == null) return null;
			BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction();
			CopieEnrToEntite(enr, ref entite);
			return entite;
		}


		/// <summary>
		/// Copie un tableau d'enregistrements dans un tableau d'entités.
		/// </summary>
		/// <param name="enrs">Un tableau d'enregistrements.</param>
		/// <returns>Un tableau d'entités.</returns>
		public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction[] EnrsToEntites(IEnumerable<BRIDATOEnrFonction> enrs)
		{
			List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction> entites = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction>();
			foreach (BRIDATOEnrFonction enr in enrs)
			{
				// Nulls are kept so positions match the input.
				entites.Add(enr == null ? null : EnrToEntite(enr));
			}
			return entites.ToArray();
		}


		/// <summary>
		/// Sauvegarde une entité et la renvoie
		/// </summary>
		/// <param name="entite">Entité devant être sauvegardée</param>
		/// <returns>L'entité sauvegardée</returns>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction entite)
		{
			if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
			// Null is rejected before the copy, where it would otherwise yield a null record.
			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}


		/// <summary>
		/// Sauvegarde un ensemble d'entités et les renvoie
		/// </summary>
		/// <param name="entites">Un ensemble d'entités devant être sauvegardées</param>
		/// <returns>Un ensemble d'entités sauvegardées</returns>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction> entites)
		{
			BRIDATOEnrFonction[] enrs = EntiteToEnr(entites);
			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}


		/// <summary>
		/// Fonction donnant accès à un enregistrement de la classe en fonction d'une clé primaire.
		/// La classe vérifiera dans un premier temps si l'enregistrement se trouve dans le cache
		/// Sinon, elle ira le chercher dans la base de données
		/// </summary>
		/// <param name="clePrimaire">Clé primaire identifiant l'enregistrement à obtenir.</param>
		public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
		}


		/// <summary>
		/// Efface l'enregistrement spécifié.
		/// </summary>
		/// <param name="enregistrement">Enregistrement devant être effacé dans la table.</param>
		public override bool DeleteEnregistrement(BRIDATOEnrFonction enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}


		/// <summary>
		/// Efface un enregistrement d'après sa clé primaire.
		/// </summary>
		/// <param name="clePrimaire">Clé primaire de l'enregistrement devant être effacé.</param>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// Only non-string keys are looked up first; a string key goes straight to the base
			// delete.
			if (clePrimaire is string) {} else SelectUnEnregistrement(clePrimaire);
			return base.DeleteEnregistrement(clePrimaire);
		}


		/// <summary>
		/// Efface tous les enregistrements satisfaisant une condition SQL.
		/// </summary>
		/// <param name="condition">Condition SQL à satisfaire pour effacer les enregistrements (la clause WHERE est à exclure de la condition, elle est automatiquement ajoutée par la méthode).</param>
		public override bool DeleteEnregistrements(string condition)
		{
			// Rows matching the condition are cached before the delete so the base class can act
			// on them.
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
		public override bool DeleteEnregistrements(BRIDATOEnrFonction[] enregistrements)
		{
			// Null or empty input is treated as done and returns true.
			if (enregistrements == null || enregistrements.Count() == 0) return true;
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// Efface l'enregistrement qui correspond de la base de données qui correspond à ces parametres
		/// </summary>
		/// <param name="entite">L'entité représentant l'enregistrement à détruire.</param>
		/// <returns>TRUE si l'enregistrement a été effacé</returns>
		public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction entite)
		{
			// Throws on a null entity; dispatches to the string overload.
			return this.DeleteEnregistrement(entite.Id);
		}


		/// <summary>
		/// Efface l'enregistrement correspondant à ces identifiants de la base de données.
		/// </summary>
		/// <param name="id">Enregistrement correspondant à cet Id fera partie des enregistrements effacés.</param>
		/// <returns>TRUE si l'enregistrement a bien été effacé.</returns>
		public bool DeleteEnregistrement(string id)
		{
			// A null id becomes "" and single quotes are doubled to stay inside the SQL literal,
			// e.g. O'B gives 'O''B'.
			return this.DeleteEnregistrements(String.Format("({0}='{1}')", typeof(BRIDATOEnrFonction).ChampPourRequete("sId"), (id ?? "").Replace("'", "''")));
		}
	}


}
