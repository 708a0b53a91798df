using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

namespace BRIDATO.SQL
{
	/// <summary>
	/// Classe mère des objets enregistrements générés par ASEA
	/// </summary>
	[Serializable]
	public abstract class BRIDATOEnr
	{
		/// <summary>
		/// Change tracking and archive state are not serialized, so a deserialized record has
		/// gestionEnr null, and every helper here must accept that.
		/// </summary>
		[NonSerialized]
		internal BRIDATOGestionEnr gestionEnr = new BRIDATOGestionEnr(false);
		[NonSerialized]
		internal bool _bArchive=false;

		/// <summary>
		/// Réservée à l'usage interne.
		/// </summary>
		public abstract Type getTypeBRIDATOTable();
		public bool bArchive
		{
			get { return _bArchive; }
		}
		public BRIDATOEnr()
		{ }
		public BRIDATOEnr(bool pbFromBdd)
		{
			gestionEnr = new BRIDATOGestionEnr(pbFromBdd);
		}
		internal BRIDATOEnr(BRIDATOGestionEnr _gestionEnr)
		{
			gestionEnr = _gestionEnr;
		}
		/// <summary>
		/// Permet de vérifier si l'enregistrement a été déserialisé dans son integralité.
		/// </summary>
		/// <returns></returns>
		public virtual bool isValide()
		{
			// A record with no tracker (deserialized, or after simuleRetourWCF) is always treated
			// as valid.
			if (gestionEnr == null)
				return true;
			return !gestionEnr.bErreur;
		}
		protected void AjouteHistoriqueModification(string info)
		{
			if (this.gestionEnr == null)
				return;
			Type t = this.GetType();
			// Climbs to the class just below BRIDATOEnr because that is where the field is found
			// by name, even when the property is set from a further subclass.
			while (t.BaseType != typeof(BRIDATOEnr) && t != typeof(object))//necessaire lorsque l'on modifie la proprité dans une classe ACDtable le type de t est BRIDATOEnrPortailETQ
			{
				t = t.BaseType;
			}
			if (t == null)
				return;
			// Fields that are not tracked are ignored without error; a field marked as both a
			// column and a foreign key is recorded twice.
			FieldInfo field = t.GetField(info, BindingFlags.Instance | BindingFlags.Static|BindingFlags.NonPublic);
			if (field == null)
				return;
			object[] att = field.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
			if (att.Count() > 0)
			{
				BRIDATOAttributRubriqueBdd rubBdd = (BRIDATOAttributRubriqueBdd)att[0];
				rubBdd.property = field;
				this.gestionEnr.ajouteRubriqueModifie(rubBdd);
			}
			object[] att2 = field.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);
			if (att2.Count() > 0)
			{
				BRIDATOAttributCleExterneBdd cleBdd = (BRIDATOAttributCleExterneBdd)att2[0];
				cleBdd.property = field;
				this.gestionEnr.ajouteCleExterneModifie(cleBdd);
			}
		}

		protected void razErreurs()
		{
			if (this.gestionEnr == null)
				return;
			this.gestionEnr.razErreurs();
		}
		protected int ajouteMsgErreur(string sMesssage)
		{
			if (this.gestionEnr == null)
				return 0;
			return this.gestionEnr.ajouteMsgErreur(sMesssage);
		}

		public string[] getErreurs()
		{
			if (this.gestionEnr == null)
				return new string[0];
			return this.gestionEnr.tabErreurs;
		}
		/// <summary>
		/// Retourne la valeur de la cle primaire selon le schema fourni.
		/// </summary>
		/// <param name="shemaAUtiliser">Le schema de la table</param>
		/// <returns>La valeur de la cle primaire</returns>
		public string ToString(BRIDATOAttributTableBdd shemaAUtiliser)
		{
			// Throws NullReferenceException if the primary key value is null.
			return shemaAUtiliser.rubriqueClePrimaire.property.GetValue(this).ToString();
		}
		#region fonctions disponible uniquement a l'utilisation interne
		/// <summary>
		/// Methode reservée a l'usage interne.
		/// </summary>
		public void simuleRetourWCF()
		{
			//La gestion d'Erreur C'est propse a ASEA n'a aucun sens, et de fonctionne pas en https ! on la retire!
			this.gestionEnr = null;
		}
		/// <summary>
		/// Permet de récupérer les valeurs de toutes les rubriques de l'enregistrement.
		/// </summary>
		/// <returns>Les valeurs indexées par nom de rubrique</returns>
		public Dictionary<string, object> getRubriquesValeurs()
		{
			FieldInfo[] tabFields = this.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
			Dictionary<string, object> dict = new Dictionary<string, object>();

			foreach (FieldInfo fi in tabFields)
			{
				object[] att = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
				if (att.Count() > 0)
				{
					BRIDATOAttributRubriqueBdd rubBdd = (BRIDATOAttributRubriqueBdd)att[0];
					// Dictionary.Add throws if two fields map to the same column name, for example
					// a column and a foreign key with the same local name.
					dict.Add(rubBdd.sNomRubrique, this.getRubrique(rubBdd.sNomRubrique));
				}
                else
                {
					object[] att2 = fi.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);
					if (att2.Count() > 0)
					{
						BRIDATOAttributCleExterneBdd cleBdd = (BRIDATOAttributCleExterneBdd)att2[0];
						string narub = cleBdd.sNomRubriqueLocal;
						// Only the part after the first dot is kept, so "TABLE.COL" becomes "COL".
						if (narub.IndexOf('.') >= 0)
							narub = narub.Split('.')[1];
						dict.Add(narub, this.getRubrique(narub));
					}
				}
			}
			return dict;
		}

		/// <summary>
		/// Permet d'obtenir le nom de la rubrique cle primaire de cet objet.
		/// </summary>
		/// <returns></returns>
		public string getNomRubriqueClePrimaire()
		{
			FieldInfo[] tabFields = this.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);

			foreach (FieldInfo fi in tabFields)
			{
				object[] att = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
				if (att.Count() > 0)
				{
					BRIDATOAttributRubriqueBdd rubBdd = (BRIDATOAttributRubriqueBdd)att[0];
					if (rubBdd.bClePrimaire)
						return rubBdd.sNomRubrique;
				}
			}
			// An empty string means no field is marked as the primary key.
			return "";
		}
		/// <summary>
		/// Permet de récupérer directement la valeur d'une rubrique dans le coup.
		/// Il est preferable d'utiliser l'objets property pour toutes les autres actions.
		/// </summary>
		/// <param name="snomrubrique">Le nom de la rubrique</param>
		/// <returns>La valeur de la rubrique</returns>
		public object getRubrique(string snomrubrique)
		{
			Type tTable = this.GetType();
			if (!isRubriqueExiste(snomrubrique))
				throw new BRIDATO.Util.BRIDATOExceptionRubriqueInexistante("La rubrique " + snomrubrique + " n'existe pas dans un " + tTable.ToString());
			FieldInfo[] tabFields = tTable.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);

			foreach (FieldInfo fi in tabFields)
			{
				object[] att = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
				// Names are compared without regard to case. Read errors return "" instead of
				// throwing, so "" can stand either for a real empty value or for a failure.
				if (att.Count() > 0 && ((BRIDATOAttributRubriqueBdd)att[0]).sNomRubrique.ToUpper() == snomrubrique.ToUpper())
				{
					try
					{
						return fi.GetValue(this);
					}
					catch
					{
						return "";
					}
				}
				object[] att2 = fi.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);
				if (att2.Count() > 0)
				{
					BRIDATOAttributCleExterneBdd cleBdd = (BRIDATOAttributCleExterneBdd)att2[0];
					string narub = (cleBdd.sNomRubriqueLocal);
					if (narub.IndexOf('.') >= 0)
						narub=narub.Split('.')[1];
					if (narub.ToUpper() == snomrubrique.ToUpper())
					{
						try
						{
							BRIDATOEnr objetRel = (BRIDATOEnr)fi.GetValue(this);
							string narubLie = cleBdd.sNomRubriqueTableLie;
							if (narubLie.IndexOf('.') >= 0)
								narubLie = narubLie.Split('.')[1];
							// A foreign key is resolved through the related record, using the
							// linked column name; a null related record ends in the catch and
							// returns "".
							return objetRel.getRubrique(narubLie);
						}
						catch
						{
							return "";
						}
					}

				}
			}
			return "";
		}

		/// <summary>
		/// Permet de modifier directement la valeur d'une rubrique.
		/// Il est preferable d'utiliser l'objets property.SetValue pour toutes les autres actions.
		/// </summary>
		/// <param name="snomrubrique">Le nom de la rubrique</param>
		/// <param name="valeur">La nouvelle valeur</param>
		public void setRubrique(string snomrubrique, object valeur)
		{
			Type tTable = this.GetType();
			Exception erreur = null;
			if (!isRubriqueExiste(snomrubrique))
				throw new BRIDATO.Util.BRIDATOExceptionRubriqueInexistante("La rubrique " + snomrubrique + " n'existe pas dans un " + tTable.ToString());
			FieldInfo[] tabFields = tTable.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);

			foreach (FieldInfo fi in tabFields)
			{
				object[] att = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
				// If SetValue fails, for example because of a type mismatch, the error is
				// kept and the loop goes on; it is thrown after the loop if nothing was set.
				if (att.Count() > 0 && ((BRIDATOAttributRubriqueBdd)att[0]).sNomRubrique.ToUpper() == snomrubrique.ToUpper())
				{
					try
					{
						fi.SetValue(this, valeur);
						AjouteHistoriqueModification(fi.Name);
						erreur = null;
						break;
					}
					catch (Exception ex) { erreur = ex; }
				}
				object[] att2 = fi.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);
				if (att2.Count() > 0)
				{
					BRIDATOAttributCleExterneBdd cleBdd = (BRIDATOAttributCleExterneBdd)att2[0];
					string narub = cleBdd.sNomRubriqueLocal;
					if (narub.IndexOf('.') >= 0)
						narub = narub.Split('.')[1];
					if (narub.ToUpper() == snomrubrique.ToUpper())
					{
						try
						{

							// A foreign key only accepts a BRIDATOEnr; any other value throws,
							// the exception is kept, and the loop moves on; it is thrown after
							// the loop if nothing was set.
							if (valeur is BRIDATOEnr)
							{
								fi.SetValue(this, valeur);
								AjouteHistoriqueModification(fi.Name);
								erreur = null;
							}
							else
							{
								throw new BRIDATO.Util.BRIDATOException("Un BRIDATOEnr doit etre fournit en parametre pour la rubrique " + snomrubrique);
							}

						}
						catch (Exception ex) { erreur = ex; continue; }
						break;
					}

				}
			}
			if (erreur != null)
				throw erreur;
		}
		/// <summary>
		/// Permet de vérifier si une rubrique a été modifiée. 
		/// </summary>
		/// <param name="snomrubrique">Le nom de la rubrique a tester</param>
		/// <returns>Vrai si la rubrique a été modifiée</returns>
		public bool isPropertyModifiee(string snomrubrique)
		{
			// Depends on the naming convention where the backing field is named "private_"
			// followed by the property name. Returns false when gestionEnr is null, i.e. after
			// deserialization.
			string rub = "private_" + snomrubrique;
			FieldInfo f = GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public
										| BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.SetField)
							.Where(T => T.Name == rub).FirstOrDefault();
			if (f == null)
				throw new BRIDATO.Util.BRIDATOException("Propriete inexistante.");
			object[] att = f.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
			if (att.Count() == 0)
				throw new BRIDATO.Util.BRIDATOException("Propriete inexistante.");

			BRIDATOAttributRubriqueBdd rubBdd = (BRIDATOAttributRubriqueBdd)att[0];
			return gestionEnr != null && gestionEnr.isRubriqueModifiee(rubBdd.sNomRubrique);
		}
		/// <summary>
		/// Permet de chercher si une rubrique est disponible sur la table. Utile pour ecrire des insert, update ou select generique.
		/// </summary>
		/// <param name="snomrubrique"></param>
		/// <returns></returns>
		public bool isRubriqueExiste(string snomrubrique)
		{
			FieldInfo[] tabFields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			foreach (FieldInfo fi in tabFields)
			{
				object[] att = fi.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
				if (att.Count() > 0 && ((BRIDATOAttributRubriqueBdd)att[0]).sNomRubrique.ToUpper() == snomrubrique.ToUpper())
				{
					return true;
				}
				object[] att2 = fi.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);
				if (att2.Count() > 0)
				{
					BRIDATOAttributCleExterneBdd cleBdd = (BRIDATOAttributCleExterneBdd)att2[0];
					string narub = cleBdd.sNomRubriqueLocal;
					if (narub.IndexOf('.') >= 0)
						narub = narub.Split('.')[1];
					if (narub.ToUpper() == snomrubrique.ToUpper())
					{
						return true;
					}
				}
			}
			return false;
		}
		internal virtual void afterSelect()
		{ }
		#endregion
	}
}
