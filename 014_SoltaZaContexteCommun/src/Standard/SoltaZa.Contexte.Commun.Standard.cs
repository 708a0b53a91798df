namespace SoltaZa.Contexte.Commun.Standard
{
	public class VersionBase
	{
		/// <summary>	La version courante de la base </summary>
		public const int CurrentVersion=4;
		
		public VersionBase()
		{
		}
	}
}


namespace SoltaZa.Contexte.Commun.Standard
{
	/// <summary>
	/// Table access for BLOC_DSN rows; it only names the record type and adds no lookup or save
	/// logic of its own.
	/// </summary>
	public class BRIDATOTableBloc_dsn : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrBloc_dsn>
	{
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOTableBloc_dsn" />.
		/// </summary>
		/// <param name="bddcnx">The BDDCNX.</param>
		public BRIDATOTableBloc_dsn(BRIDATO.SQL.BRIDATOBddCnx bddcnx):base(bddcnx,false)
		{
		}
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOTableBloc_dsn" />.
		/// </summary>
		/// <param name="bddcnx">The BDDCNX.</param>
		/// <param name="barchive">if set to <c>true</c> [barchive].</param>
		public BRIDATOTableBloc_dsn(BRIDATO.SQL.BRIDATOBddCnx bddcnx,bool barchive=false):base(bddcnx,barchive)
		{
		}
		
		/// <summary>
		/// Gets the type enregistrement.
		/// </summary>
		/// <returns></returns>
		protected override System.Type getTypeEnregistrement()
		{
			// The base table builds its records from this type, so it must stay in step with the
			// record class below.
			return(typeof(BRIDATOEnrBloc_dsn));
		}
	}
}
namespace SoltaZa.Contexte.Commun.Standard
{
	/// <summary>
	/// enregistrement de la table Bloc_dsn 		
	///  Attention la taille des chaines est parametrable dans l'attribut declarant la rubrique.
	/// 	la premiere taille est 255 pour les champs de type text d'access
	/// </summary>	
	[BRIDATO.SQL.BRIDATOAttributTableBdd("BLOC_DSN",false,false)]
	public class BRIDATOEnrBloc_dsn : BRIDATO.SQL.BRIDATOEnr
	{
		/// <summary>
		/// idId
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BD_ID",true,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,3,0)]
		private long private_idId;
		/// <summary>
		/// sIdentifiant
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BD_IDENTIFIANT",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,3,10)]
		private string private_sIdentifiant = "";
		/// <summary>
		/// sLibelle
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BD_LIBELLE",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,3,100)]
		private string private_sLibelle = "";
		/// <summary>
		/// sParent
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("BD_PARENT",false,default(BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst),true,false,3,10)]
		private string private_sParent = "";
		
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="BRIDATOEnrBloc_dsn" />.
		/// </summary>
		public BRIDATOEnrBloc_dsn()
		{
		}
		
		/// <summary>
		/// COMPATIBILITE : utilisez getTypeBRIDATOTable Retourne le type de l'objet BRIDATOTable qui a permis de creer l'enregistrement
		/// </summary> 
		/// <returns> type de l'objet BRIDATOTable qui a permis de creer l'enregistrement </returns> 
		public override System.Type getTypeBRIDATOTable()
		{
			// Links the record back to its table type, the reverse of getTypeEnregistrement.
			return(typeof(BRIDATOTableBloc_dsn));
		}
		public override string ToString()
		{
			// Only the primary key is shown, so two records with the same id print the same text.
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
				// The history entry is recorded only on a real change, so setting the same id
				// again leaves the record unmodified.
				if (value!=private_idId)
				{
					private_idId=value;
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		/// <summary>
		/// Gets or sets the s identifiant.
		/// </summary>
		/// <value>
		/// The s identifiant.
		/// </value>
		public string sIdentifiant
		{
			get
			{
				return private_sIdentifiant;
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				if (string.IsNullOrEmpty(value))
				{
					value="";
				}
				// The comparison runs before truncation, so an over-long value whose first 10
				// characters equal the stored one is still recorded as a modification.
				if (value!=private_sIdentifiant)
				{
					// Cut to 10 characters, the length declared on BD_IDENTIFIANT; for example a
					// 12-character value keeps its first 10.
					if (!string.IsNullOrEmpty(value)&&value.Length>10)
					{
						value=value.Substring(0, 10);
					}
					private_sIdentifiant=value;
					AjouteHistoriqueModification("private_sIdentifiant");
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
					// Cut to 100 characters, matching the length declared on BD_LIBELLE.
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
		/// Gets or sets the s parent.
		/// </summary>
		/// <value>
		/// The s parent.
		/// </value>
		public string sParent
		{
			get
			{
				return private_sParent;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value="";
				}
				if (value!=private_sParent)
				{
					// Cut to 10 characters, matching the length declared on BD_PARENT.
					if (!string.IsNullOrEmpty(value)&&value.Length>10)
					{
						value=value.Substring(0, 10);
					}
					private_sParent=value;
					AjouteHistoriqueModification("private_sParent");
				}
			}
		}
	}
}
