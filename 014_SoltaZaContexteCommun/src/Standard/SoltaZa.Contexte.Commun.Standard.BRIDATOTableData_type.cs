using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Commun.Standard
{
	/// <summary>
	/// Table access for DATA_TYPE that converts between records and DataType entities, with the
	/// name as the unique key.
	/// </summary>
	public class BRIDATOTableData_type : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrData_type>
	{
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOTableData_type" />.
		/// </summary>
		/// <param name="bddcnx">The BDDCNX.</param>
		public BRIDATOTableData_type(BRIDATO.SQL.BRIDATOBddCnx bddcnx):base(bddcnx,false)
		{
		}
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOTableData_type" />.
		/// </summary>
		/// <param name="bddcnx">The BDDCNX.</param>
		/// <param name="barchive">if set to <c>true</c> [barchive].</param>
		public BRIDATOTableData_type(BRIDATO.SQL.BRIDATOBddCnx bddcnx,bool barchive=false):base(bddcnx,barchive)
		{
		}
		
		/// <summary>
		/// Gets the type enregistrement.
		/// </summary>
		/// <returns></returns>
		protected override System.Type getTypeEnregistrement()
		{
			return(typeof(BRIDATOEnrData_type));
		}
		
		
		
		
		
		/// <summary>
		/// Retourne les enregistrements sélectionnées
		/// </summary>
		public BRIDATOEnrData_type[] enregistrements
		{
			get
			{
				// Sorted by id, so callers see records in ascending id order.
				return base.enregistrements.OrderBy(enr=>enr.idId).ToArray();
			}
		}
		
		
		/// <summary>
		/// Effectivement l'enregistrement (insertion / modification)
		/// </summary>
		/// <param name="enrs">Les enrs.</param>
		/// <returns></returns>
		public virtual BRIDATOEnrData_type[] SauvegardeEnregistrements(BRIDATOEnrData_type[] enrs)
		{
			// The saved records come back sorted by id, not in input order.
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr=>enr.idId).ToArray();
		}
		
		private BRIDATOEnrData_type[] RecupererTous()
		{
			recupAll();
			return enregistrements;
		}
		
		public SoltaZa.Entites.Standard.DataType[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}
		
		public SoltaZa.Entites.Standard.DataType[] Entites
		{
			get
			{
				// Converts the current selection as it is, with no query.
				return EnrsToEntites(enregistrements);
			}
		}
		
		private void CopieEntiteToEnr(SoltaZa.Entites.Standard.DataType entite,ref BRIDATOEnrData_type enr)
		{
			// A negative id is not copied, so the record keeps its found or new id.
			if(entite.Id >= 0)
				enr.idId = entite.Id;
			
			enr.sFormat = entite.Format;
			enr.sNom = entite.Nom;
		}
		
		private static void CopieEnrToEntite(BRIDATOEnrData_type enr,ref SoltaZa.Entites.Standard.DataType entite)
		{
			entite.Id = enr.idId;
			
			entite.Format = enr.sFormat;
			entite.Nom = enr.sNom;
		}
		
		/// <summary>
		/// A negative id means upsert by name, zero means create and throws if the name exists,
		/// positive means update that id. Lookups here query the database.
		/// </summary>
		public BRIDATOEnrData_type EntiteToEnr(SoltaZa.Entites.Standard.DataType entite)
		{
			if(entite == null)
				return null;
			
			BRIDATOEnrData_type enr;
			if(entite.Id < 0)
			{
				enr = SelectUnEnregistrementParIndex(entite,false);
				if(enr == null)
					enr = new BRIDATOEnrData_type(){idId=0};
			}
			else if(entite.Id == 0)
			{
				enr = SelectUnEnregistrementParIndex(entite,false);
				if(enr != null)
					throw new Exception(string.Format("DataType déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DataType avec ces valeurs",GetDetailsEnr(enr)));
				
				enr = new BRIDATOEnrData_type(){idId=0};
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite,false);
				if(enr != null)
				{
					// The name belongs to another record, so the update would duplicate it.
					if(enr.idId != entite.Id)
						throw new Exception(string.Format("DataType déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DataType avec ces valeurs",GetDetailsEnr(enr)));
				}
				else
				{
					// No record has this name, so the id itself must exist to be updated.
					enr = SelectUnEnregistrement(entite.Id, null);
					if(enr == null)
						throw new Exception(string.Format("DataType inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DataType avec ces valeurs",GetDetailsEntite(entite)));
				}
			}
			CopieEntiteToEnr(entite,ref enr);
			
			return enr;
		}
		
		public BRIDATOEnrData_type[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Standard.DataType> entites)
		{
			// Rows are loaded once so the lookups below use the selection in memory.
			recupAll();
			
			List<BRIDATOEnrData_type> enrs = new List<BRIDATOEnrData_type>();
			
			foreach(var entite in entites)
			{
				if(entite == null)
					continue;
				
				BRIDATOEnrData_type enr;
				if(entite.Id < 0)
				{
					// The loaded rows are searched, then the entities already taken in this batch.
					enr = SelectUnEnregistrementParIndex(entite,true) ?? enrs.FirstOrDefault(e=>entite.Nom==e.sNom);
					if(enr == null)
						enr = new BRIDATOEnrData_type(){idId=0};
				}
				else if(entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite,true) ?? enrs.FirstOrDefault(e=>entite.Nom==e.sNom);
					if(enr != null)
						throw new Exception(string.Format("DataType déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DataType avec ces valeurs",GetDetailsEnr(enr)));
					
					enr = new BRIDATOEnrData_type(){idId=0};
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(entite,true);
					if(enr != null)
					{
						if(enr.idId != entite.Id)
							throw new Exception(string.Format("DataType déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DataType avec ces valeurs",GetDetailsEnr(enr)));
					}
					else
					{
						// The id is searched in the loaded selection, which stays in place for later
						// entities in the loop.
						enr = enregistrements.FirstOrDefault(e=>e.idId==entite.Id);
						if(enr == null)
							throw new Exception(string.Format("DataType inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DataType avec ces valeurs",GetDetailsEntite(entite)));
					}
				}
				CopieEntiteToEnr(entite,ref enr);
				if(!enrs.Contains(enr))
					enrs.Add(enr);
			}
			
			return enrs.ToArray();
		}
		
		public static SoltaZa.Entites.Standard.DataType EnrToEntite(BRIDATOEnrData_type enr)
		{
			if(enr == null)
				return null;
			
			var entite = new SoltaZa.Entites.Standard.DataType();
			
			CopieEnrToEntite(enr,ref entite);
			
			return entite;
		}
		
		public static SoltaZa.Entites.Standard.DataType[] EnrsToEntites(IEnumerable<BRIDATOEnrData_type> enrs)
		{
			List<SoltaZa.Entites.Standard.DataType> entites = new List<SoltaZa.Entites.Standard.DataType>();
			
			// Null records map to null entities, keeping positions aligned.
			foreach(var enr in enrs)
			{
				SoltaZa.Entites.Standard.DataType entite;
				if(enr != null)
				{
					entite = new SoltaZa.Entites.Standard.DataType();
					CopieEnrToEntite(enr,ref entite);
				}
				else
					entite = null;
				entites.Add(entite);
			}
			
			return entites.ToArray();
		}
		
		public SoltaZa.Entites.Standard.DataType SauvegardeEnregistrement(SoltaZa.Entites.Standard.DataType entite)
		{
			if(entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		
		/// <summary>
		/// Effectivement l'enregistrement (insertion / modification)
		/// </summary>
		/// <param name="entites">Les entites.</param>
		/// <returns></returns>
		public SoltaZa.Entites.Standard.DataType[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Standard.DataType> entites)
		{
			BRIDATOEnrData_type[] enrs = EntiteToEnr(entites);
			
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		
		public SoltaZa.Entites.Standard.DataType SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire, null));
		}
					
		public BRIDATOEnrData_type SelectUnEnregistrement(string nom)
		{
			// Double quotes are doubled so the name stays inside the quoted literal.
			SQLSelectEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrData_type),"sNom")}=\"{nom?.Replace("\"", "\"\"")}\")", "", "");
			
			// Names are expected to be unique, so several matches throw.
			if(enregistrements.Count() > 1)
				throw new Exception("plusieurs DataType trouvé(e)s.");
			
			return enregistrements.FirstOrDefault();
		}
		
		public SoltaZa.Entites.Standard.DataType SelectUneEntite(string nom)
		{
			return EnrToEntite(SelectUnEnregistrement(nom));
		}
		
		private BRIDATOEnrData_type SelectUnEnregistrementParIndex(SoltaZa.Entites.Standard.DataType entite,bool enCache)
		{
			if(!enCache)
				return SelectUnEnregistrement(entite.Nom);
			
			return enregistrements.FirstOrDefault(enr=>entite.Nom==enr.sNom);
		}
		 
		
		/// <summary>
		/// Supprime un enregistrement
		/// </summary>
		/// <param name="enregistrement">The enregistrement.</param>
		/// <returns>
		///   <c>true</c> if [supprime enregistrement] [the specified enregistrement]; otherwise, <c>false</c>.
		/// </returns>
		public override bool DeleteEnregistrement(BRIDATOEnrData_type enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}
		
		/// <summary>
		/// Supprime un enregistrement d'après sa clé primaire
		/// </summary> 
		/// <param name="clePrimaire"> identifiant unique de l'enregistrement </param>
		/// <returns> true si il n'y a pas d'erreur </returns>
		public override bool DeleteEnregistrement(object clePrimaire)
		{
			// A non-long key is first selected before the base delete.
			if(!(clePrimaire is long))
				SelectUnEnregistrement(clePrimaire, null);
			
			return base.DeleteEnregistrement(clePrimaire);
		}
		/// <summary>
		/// Supprime une selection d'enregistrements
		/// </summary>
		/// <param name="condition">The condition.</param>
		/// <returns>
		///   <c>true</c> if [supprime enregistrements] [the specified condition]; otherwise, <c>false</c>.
		/// </returns>
		public override bool DeleteEnregistrements(string condition)
		{
			// The rows matching the condition are selected before the base delete with the same
			// condition.
			SQLSelectEnregistrements(condition, "", "");
			
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// Supprimes the enregistrements.
		/// </summary>
		/// <param name="enregistrements">The enregistrements.</param>
		/// <returns></returns>
		public override bool DeleteEnregistrements(BRIDATOEnrData_type[] enregistrements)
		{
			// A null or empty array deletes nothing and returns true.
			if(enregistrements == null ||  enregistrements.Count() == 0 )
				return true;
			
			return base.DeleteEnregistrements(enregistrements);
		}
		
		
		public bool DeleteEnregistrement(SoltaZa.Entites.Standard.DataType entite)
		{
			return DeleteEnregistrement(entite.Id);
		}
		
		public bool DeleteEnregistrement(long id)
		{
			// Goes through the string-condition overload built on the id column.
			return DeleteEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrData_type),"idId")}={id})");
		}
		
		public string GetDetailsEntite(SoltaZa.Entites.Standard.DataType entite)
		{
			// Returns an empty string, so the not-found and duplicate messages for DataType give
			// no field details.
			return "";
		}
		
		public string GetDetailsEnr(BRIDATOEnrData_type enr)
		{
			return "";
		}
	}
}
namespace SoltaZa.Contexte.Commun.Standard
{
	/// <summary>
	/// enregistrement de la table Data_type 		
	///  Attention la taille des chaines est parametrable dans l'attribut declarant la rubrique.
	/// 	la premiere taille est 255 pour les champs de type text d'access
	/// </summary>	
	[BRIDATO.SQL.BRIDATOAttributTableBdd("DATA_TYPE",false,false)]
	public class BRIDATOEnrData_type : BRIDATO.SQL.BRIDATOEnr
	{
		/// <summary>
		/// idId
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DT_ID",true,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,4,0)]
		private long private_idId;
		/// <summary>
		/// sNom
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DT_NOM",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,4,100)]
		private string private_sNom = "";
		/// <summary>
		/// sFormat
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DT_FORMAT",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,4,10)]
		private string private_sFormat = "";
		
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOEnrData_type" />.
		/// </summary>
		public BRIDATOEnrData_type()
		{
		}
		
		/// <summary>
		/// COMPATIBILITE : utilisez getTypeBRIDATOTable Retourne le type de l'objet BRIDATOTable qui a permis de creer l'enregistrement
		/// </summary> 
		/// <returns> type de l'objet BRIDATOTable qui a permis de creer l'enregistrement </returns> 
		public override System.Type getTypeBRIDATOTable()
		{
			return(typeof(BRIDATOTableData_type));
		}
		
		public override string ToString()
		{
			return private_idId.ToString();
		}
		/// <summary>
		/// Gets or sets the idId.
		/// </summary>
		/// <value>
		/// The idId.
		/// </value>
		public long idId
		{
			get
			{
				return private_idId;
			}
			set
			{
				if (value!=private_idId)
				{
					private_idId=value;
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		/// <summary>
		/// Gets or sets the s nom.
		/// </summary>
		/// <value>
		/// The s nom.
		/// </value>
		public string sNom
		{
			get
			{
				return private_sNom;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value="";
				}
				if (value!=private_sNom)
				{
					// Cut to 100 characters, matching DT_NOM; the duplicate checks compare
					// untruncated entity names with stored ones.
					if (!string.IsNullOrEmpty(value)&&value.Length>100)
					{
						value=value.Substring(0, 100);
					}
					private_sNom=value;
					AjouteHistoriqueModification("private_sNom");
				}
			}
		}
		/// <summary>
		/// Gets or sets the s format.
		/// </summary>
		/// <value>
		/// The s format.
		/// </value>
		public string sFormat
		{
			get
			{
				return private_sFormat;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value="";
				}
				if (value!=private_sFormat)
				{
					// Cut to 10 characters, matching DT_FORMAT.
					if (!string.IsNullOrEmpty(value)&&value.Length>10)
					{
						value=value.Substring(0, 10);
					}
					private_sFormat=value;
					AjouteHistoriqueModification("private_sFormat");
				}
			}
		}
	}
}
