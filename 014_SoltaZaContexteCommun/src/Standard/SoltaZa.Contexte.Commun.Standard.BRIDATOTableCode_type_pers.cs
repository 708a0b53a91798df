using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaZa.Contexte.Commun.Standard
{
	/// <summary>
	/// Table access for CODE_TYPE_PERS that converts between records and CodeTypePers entities and
	/// rejects a second record with the same code.
	/// </summary>
	public class BRIDATOTableCode_type_pers : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCode_type_pers>
	{
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOTableCode_type_pers" />.
		/// </summary>
		/// <param name="bddcnx">The BDDCNX.</param>
		public BRIDATOTableCode_type_pers(BRIDATO.SQL.BRIDATOBddCnx bddcnx):base(bddcnx,false)
		{
		}
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOTableCode_type_pers" />.
		/// </summary>
		/// <param name="bddcnx">The BDDCNX.</param>
		/// <param name="barchive">if set to <c>true</c> [barchive].</param>
		public BRIDATOTableCode_type_pers(BRIDATO.SQL.BRIDATOBddCnx bddcnx,bool barchive=false):base(bddcnx,barchive)
		{
		}
		
		/// <summary>
		/// Gets the type enregistrement.
		/// </summary>
		/// <returns></returns>
		protected override System.Type getTypeEnregistrement()
		{
			return(typeof(BRIDATOEnrCode_type_pers));
		}
		
		
		
		
		
		/// <summary>
		/// Retourne les enregistrements sélectionnées
		/// </summary>
		public BRIDATOEnrCode_type_pers[] enregistrements
		{
			get
			{
				// Hides the base list and sorts it by id, so every caller in this class sees
				// records in ascending id order.
				return base.enregistrements.OrderBy(enr=>enr.idId).ToArray();
			}
		}
		
		
		/// <summary>
		/// Effectivement l'enregistrement (insertion / modification)
		/// </summary>
		/// <param name="enrs">Les enrs.</param>
		/// <returns></returns>
		public virtual BRIDATOEnrCode_type_pers[] SauvegardeEnregistrements(BRIDATOEnrCode_type_pers[] enrs)
		{
			// The saved records are returned sorted by id, not in the order they were passed.
			return base.SauvegardeEnregistrements(enrs).OrderBy(enr=>enr.idId).ToArray();
		}
		
		private BRIDATOEnrCode_type_pers[] RecupererTous()
		{
			// Loads every row into the current selection before it is read back.
			recupAll();
			return enregistrements;
		}
		
		public SoltaZa.Entites.Standard.CodeTypePers[] RecupererToutesEntites()
		{
			return EnrsToEntites(RecupererTous());
		}
		
		public SoltaZa.Entites.Standard.CodeTypePers[] Entites
		{
			get
			{
				// Converts only the current selection, with no new query, so the result depends on
				// the last select that ran.
				return EnrsToEntites(enregistrements);
			}
		}
		
		private void CopieEntiteToEnr(SoltaZa.Entites.Standard.CodeTypePers entite,ref BRIDATOEnrCode_type_pers enr)
		{
			// A negative id is never copied, so the record keeps the id it was found or created
			// with.
			if(entite.Id >= 0)
				enr.idId = entite.Id;
			
			enr.sLibelle = entite.Libelle;
			enr.sFormat = entite.Format;
			enr.sCode = entite.Code;
		}
		
		private static void CopieEnrToEntite(BRIDATOEnrCode_type_pers enr,ref SoltaZa.Entites.Standard.CodeTypePers entite)
		{
			entite.Id = enr.idId;
			
			entite.Libelle = enr.sLibelle;
			entite.Format = enr.sFormat;
			entite.Code = enr.sCode;
		}
		
		/// <summary>
		/// The id decides the mode: negative means upsert by code, zero means create, positive
		/// means update that id. Each lookup here queries the database.
		/// </summary>
		public BRIDATOEnrCode_type_pers EntiteToEnr(SoltaZa.Entites.Standard.CodeTypePers entite)
		{
			if(entite == null)
				return null;
			
			BRIDATOEnrCode_type_pers enr;
			if(entite.Id < 0)
			{
				// With a negative id an existing record with the same code is reused and updated,
				// otherwise a new one is made.
				enr = SelectUnEnregistrementParIndex(entite,false);
				if(enr == null)
					enr = new BRIDATOEnrCode_type_pers(){idId=0};
			}
			else if(entite.Id == 0)
			{
				// With id zero any existing record with the same code is a duplicate and the call
				// throws.
				enr = SelectUnEnregistrementParIndex(entite,false);
				if(enr != null)
					throw new Exception(string.Format("CodeTypePers déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CodeTypePers avec ces valeurs",GetDetailsEnr(enr)));
				
				enr = new BRIDATOEnrCode_type_pers(){idId=0};
			}
			else
			{
				enr = SelectUnEnregistrementParIndex(entite,false);
				if(enr != null)
				{
					// The code belongs to a different record, so updating would give two records
					// the same code.
					if(enr.idId != entite.Id)
						throw new Exception(string.Format("CodeTypePers déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CodeTypePers avec ces valeurs",GetDetailsEnr(enr)));
				}
				else
				{
					// No record has this code yet, so the id itself must exist, or the update has
					// nothing to change.
					enr = SelectUnEnregistrement(entite.Id, null);
					if(enr == null)
						throw new Exception(string.Format("CodeTypePers inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CodeTypePers avec ces valeurs",GetDetailsEntite(entite)));
				}
			}
			CopieEntiteToEnr(entite,ref enr);
			
			return enr;
		}
		
		public BRIDATOEnrCode_type_pers[] EntiteToEnr(IEnumerable<SoltaZa.Entites.Standard.CodeTypePers> entites)
		{
			// All rows are loaded once so that each lookup below searches the selection in memory
			// instead of querying per entity.
			recupAll();
			
			List<BRIDATOEnrCode_type_pers> enrs = new List<BRIDATOEnrCode_type_pers>();
			
			foreach(var entite in entites)
			{
				// Null entities are skipped, so the result can be shorter than the input.
				if(entite == null)
					continue;
				
				BRIDATOEnrCode_type_pers enr;
				if(entite.Id < 0)
				{
					// The lookup sees the rows loaded above, then the records already taken in this
					// batch, so two entities with the same code in one batch share one record.
					enr = SelectUnEnregistrementParIndex(entite,true) ?? enrs.FirstOrDefault(e=>e.sCode==(entite.Code ?? "").Substring(0, Math.Min(3, (entite.Code ?? "").Length)));
					if(enr == null)
						enr = new BRIDATOEnrCode_type_pers(){idId=0};
				}
				else if(entite.Id == 0)
				{
					enr = SelectUnEnregistrementParIndex(entite,true) ?? enrs.FirstOrDefault(e=>e.sCode==(entite.Code ?? "").Substring(0, Math.Min(3, (entite.Code ?? "").Length)));
					if(enr != null)
						throw new Exception(string.Format("CodeTypePers déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CodeTypePers avec ces valeurs",GetDetailsEnr(enr)));
					
					enr = new BRIDATOEnrCode_type_pers(){idId=0};
				}
				else
				{
					enr = SelectUnEnregistrementParIndex(entite,true);
					if(enr != null)
					{
						if(enr.idId != entite.Id)
							throw new Exception(string.Format("CodeTypePers déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CodeTypePers avec ces valeurs",GetDetailsEnr(enr)));
					}
					else
					{
						// The record is taken from the rows loaded above, so later items in the same
						// loop still search all rows.
						enr = enregistrements.FirstOrDefault(x=>x.idId == entite.Id);
						if(enr == null)
							throw new Exception(string.Format("CodeTypePers inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) CodeTypePers avec ces valeurs",GetDetailsEntite(entite)));
					}
				}
				CopieEntiteToEnr(entite,ref enr);
				if(!enrs.Contains(enr))
					enrs.Add(enr);
			}
			
			return enrs.ToArray();
		}
		
		public static SoltaZa.Entites.Standard.CodeTypePers EnrToEntite(BRIDATOEnrCode_type_pers enr)
		{
			if(enr == null)
				return null;
			
			var entite = new SoltaZa.Entites.Standard.CodeTypePers();
			
			CopieEnrToEntite(enr,ref entite);
			
			return entite;
		}
		
		public static SoltaZa.Entites.Standard.CodeTypePers[] EnrsToEntites(IEnumerable<BRIDATOEnrCode_type_pers> enrs)
		{
			List<SoltaZa.Entites.Standard.CodeTypePers> entites = new List<SoltaZa.Entites.Standard.CodeTypePers>();
			
			// A null record yields a null entity at the same position, so input and output stay
			// the same length.
			foreach(var enr in enrs)
			{
				SoltaZa.Entites.Standard.CodeTypePers entite;
				if(enr != null)
				{
					entite = new SoltaZa.Entites.Standard.CodeTypePers();
					CopieEnrToEntite(enr,ref entite);
				}
				else
					entite = null;
				entites.Add(entite);
			}
			
			return entites.ToArray();
		}
		
		public SoltaZa.Entites.Standard.CodeTypePers SauvegardeEnregistrement(SoltaZa.Entites.Standard.CodeTypePers entite)
		{
			if(entite == null)
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			
			// The entity returned comes from the saved record, so it carries the id the save
			// assigned.
			return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
		}
		
		/// <summary>
		/// Effectivement l'enregistrement (insertion / modification)
		/// </summary>
		/// <param name="entites">Les entites.</param>
		/// <returns></returns>
		public SoltaZa.Entites.Standard.CodeTypePers[] SauvegardeEnregistrements(IEnumerable<SoltaZa.Entites.Standard.CodeTypePers> entites)
		{
			BRIDATOEnrCode_type_pers[] enrs = EntiteToEnr(entites);
			
			return EnrsToEntites(SauvegardeEnregistrements(enrs));
		}
		
		public SoltaZa.Entites.Standard.CodeTypePers SelectUneEntite(object clePrimaire)
		{
			return EnrToEntite(SelectUnEnregistrement(clePrimaire, null));
		}
					
		public BRIDATOEnrCode_type_pers SelectUnEnregistrement(string code)
		{
			// Embedded double quotes are doubled so the code stays inside the quoted literal; for
			// example a"b becomes a""b.
			SQLSelectEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCode_type_pers),"sCode")}=\"{code?.Replace("\"", "\"\"")}\")", "", "");
			
			// Codes are expected to be unique, so more than one match throws instead of picking
			// one.
			if(enregistrements.Count() > 1)
				throw new Exception("plusieurs CodeTypePers trouvé(e)s.");
			
			return enregistrements.FirstOrDefault();
		}
		
		public SoltaZa.Entites.Standard.CodeTypePers SelectUneEntite(string code)
		{
			return EnrToEntite(SelectUnEnregistrement(code));
		}
		
		private BRIDATOEnrCode_type_pers SelectUnEnregistrementParIndex(SoltaZa.Entites.Standard.CodeTypePers entite,bool enCache)
		{
			// Queries the database; with enCache set it only searches the records already loaded.
			// The code is cut to 3 characters as it is when stored in CTP_CODE.
			string code = (entite.Code != null && entite.Code.Length > 3) ? entite.Code.Substring(0, 3) : entite.Code;
			if(!enCache)
				return SelectUnEnregistrement(code);
			
			return enregistrements.FirstOrDefault(enr=>code==enr.sCode);
		}
		 
		
		/// <summary>
		/// Supprime un enregistrement
		/// </summary>
		/// <param name="enregistrement">The enregistrement.</param>
		/// <returns>
		///   <c>true</c> if [supprime enregistrement] [the specified enregistrement]; otherwise, <c>false</c>.
		/// </returns>
		public override bool DeleteEnregistrement(BRIDATOEnrCode_type_pers enregistrement)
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
			// A non-long key is first loaded with a select before the base delete runs.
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
			// The matching rows are selected first, and the base delete then runs with the same
			// condition.
			SQLSelectEnregistrements(condition, "", "");
			
			return base.DeleteEnregistrements(condition);
		}

		/// <summary>
		/// Supprimes the enregistrements.
		/// </summary>
		/// <param name="enregistrements">The enregistrements.</param>
		/// <returns></returns>
		public override bool DeleteEnregistrements(BRIDATOEnrCode_type_pers[] enregistrements)
		{
			// A null or empty array is a no-op that reports success.
			if(enregistrements == null ||  enregistrements.Count() == 0 )
				return true;
			
			return base.DeleteEnregistrements(enregistrements);
		}
		
		
		public bool DeleteEnregistrement(SoltaZa.Entites.Standard.CodeTypePers entite)
		{
			// Deletes by id only; the other fields of the entity play no part.
			return DeleteEnregistrement(entite.Id);
		}
		
		public bool DeleteEnregistrement(long id)
		{
			// The long overload builds an id condition and goes through
			// DeleteEnregistrements(string), not the object-key overload.
			return DeleteEnregistrements($"({BRIDATO.SQL.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCode_type_pers),"idId")}={id})");
		}
		
		public string GetDetailsEntite(SoltaZa.Entites.Standard.CodeTypePers entite)
		{
			// Only the code is listed, since it is the field checked for duplicates.
			return Environment.NewLine +
				"- Code : " + entite.Code;
		}
		
		public string GetDetailsEnr(BRIDATOEnrCode_type_pers enr)
		{
			return Environment.NewLine +
				"- Code : " + enr.sCode;
		}
	}
}
namespace SoltaZa.Contexte.Commun.Standard
{
	/// <summary>
	/// enregistrement de la table Code_type_pers 		
	///  Attention la taille des chaines est parametrable dans l'attribut declarant la rubrique.
	/// 	la premiere taille est 255 pour les champs de type text d'access
	/// </summary>	
	[BRIDATO.SQL.BRIDATOAttributTableBdd("CODE_TYPE_PERS",false,false)]
	public class BRIDATOEnrCode_type_pers : BRIDATO.SQL.BRIDATOEnr
	{
		/// <summary>
		/// idId
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CTP_ID",true,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,1,0)]
		private long private_idId;
		/// <summary>
		/// sCode
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CTP_CODE",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,1,3)]
		private string private_sCode = "";
		/// <summary>
		/// sLibelle
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CTP_LIBELLE",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,1,100)]
		private string private_sLibelle = "";
		/// <summary>
		/// sFormat
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CTP_FORMAT",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,1,3)]
		private string private_sFormat = "";
		
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOEnrCode_type_pers" />.
		/// </summary>
		public BRIDATOEnrCode_type_pers()
		{
		}
		
		/// <summary>
		/// COMPATIBILITE : utilisez getTypeBRIDATOTable Retourne le type de l'objet BRIDATOTable qui a permis de creer l'enregistrement
		/// </summary> 
		/// <returns> type de l'objet BRIDATOTable qui a permis de creer l'enregistrement </returns> 
		public override System.Type getTypeBRIDATOTable()
		{
			return(typeof(BRIDATOTableCode_type_pers));
		}
		
		public override string ToString()
		{
			// Only the primary key is shown.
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
		/// Gets or sets the s code.
		/// </summary>
		/// <value>
		/// The s code.
		/// </value>
		public string sCode
		{
			get
			{
				return private_sCode;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value="";
				}
				if (value!=private_sCode)
				{
					// Cut to 3 characters, the length declared on CTP_CODE; for example "ABCD" is
					// stored as "ABC". Duplicate checks cut the entity's code the same way before
					// comparing it with stored codes.
					if (!string.IsNullOrEmpty(value)&&value.Length>3)
					{
						value=value.Substring(0, 3);
					}
					private_sCode=value;
					AjouteHistoriqueModification("private_sCode");
				}
			}
		}
		/// <summary>
		/// Gets or sets the s libelle.
		/// </summary>
		/// <value>
		/// The s libelle.
		/// </value>
		public string sLibelle
		{
			get
			{
				return private_sLibelle;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value="";
				}
				if (value!=private_sLibelle)
				{
					// Cut to 100 characters, matching CTP_LIBELLE.
					if (!string.IsNullOrEmpty(value)&&value.Length>100)
					{
						value=value.Substring(0, 100);
					}
					private_sLibelle=value;
					AjouteHistoriqueModification("private_sLibelle");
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
					// Cut to 3 characters, matching CTP_FORMAT.
					if (!string.IsNullOrEmpty(value)&&value.Length>3)
					{
						value=value.Substring(0, 3);
					}
					private_sFormat=value;
					AjouteHistoriqueModification("private_sFormat");
				}
			}
		}
	}
}
