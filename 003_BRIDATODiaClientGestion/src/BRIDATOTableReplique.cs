using System;
using BRIDATO.SQL;
using BRIDATO.Util;
namespace BRIDATO.DiaClient.Gestion
{
	#region Classe de description de la table REPLIQUE
	/// <summary>
	/// Classe de description de la table  
	/// REPLIQUE                             
	/// </summary>
	internal class BRIDATOTableReplique : BRIDATOTable<BRIDATOEnrReplique>
	{
		public BRIDATOTableReplique( BRIDATOBddCnx bddcnx) : base(bddcnx)				 { ; } 
		internal BRIDATOTableReplique( BRIDATOBddCnx bddcnx , bool barchive=false) : base(bddcnx, barchive) { ; }
		protected override Type getTypeEnregistrement()   { return  typeof(BRIDATO.DiaClient.Gestion.BRIDATOEnrReplique)  ; }
		
		/// <summary>
		/// Cache for the count; it stays null until the first call and is never reset, so rows
		/// added or changed later are not reflected while this instance lives.
		/// </summary>
		Nullable<int> _nbnomade = null ;
		
		/// <summary>
		/// Counts REPLIQUE rows with REP_I_MODE below 2. Only the first call queries the database;
		/// later calls return the cached result.
		/// </summary>
		public int NbNomadeMode1()
		{
			if(_nbnomade == null)
			{
				 // The condition is passed as raw SQL text to SQLCompte, so it depends on the
				 // exact column name REP_I_MODE.
				 _nbnomade= SQLCompte("REP_I_MODE<2") ; 
			}
			return _nbnomade.Value ;
		}
	}
	#endregion


	#region Classe de description de la table REPLIQUE
	/// <summary>
	/// Classe de description de la table  
	/// Enregistrement REPLIQUE                             
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("REPLIQUE", false)]
	public class BRIDATOEnrReplique : BRIDATOEnr
	{
		/// <summary>
		/// Record for REPLIQUE: one row per replication node, with its master, its state and the
		/// dates of its last exchanges.
		/// </summary>
		public BRIDATOEnrReplique()  {}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableReplique);
		}
		#region Description des rubriques 

        /// <summary>
        /// identifiant    ( long ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_ID", true, 1, 0)]
        private long                              private_idId         =        0                      ;        

        /// <summary>
        /// Nom de la machine    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_NOM_MACHINE", false, 1, 100)]
        private string                            private_sNomMachine  =        ""                     ;        

        /// <summary>
        /// Nom du poste atacch    ( string ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_BASE", false, 1, 100)]
        private string                            private_sBase        =        ""                     ;        

        /// <summary>
        /// ID du serveur rattach    ( long ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_ID_MAITRE", false, 271, 0)]
        private long                              private_idMaitre     =        0                      ;        

        /// <summary>
        /// Id de la liste en cours de rplication sur le poste    ( long ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LST_ID", false, 271, 0)]
        private long                              private_idLst        =        0                      ;        

        /// <summary>
        /// Identifiant de la derniere rpulication du poste    ( long ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOG_ID", false, 271, 0)]
        private long                              private_idLog        =        0                      ;        

        /// <summary>
        /// Dernire connexion    ( string )    ( DB default CURDATE()  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_DERNIER_DATE", false, 1, 8)]
        private string                            private_dDernier     =        ""                     ;        

        /// <summary>
        /// Derniere heure    ( string )    ( DB default ''  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_DERNIER_HEURE", false, 1, 4)]
        private string                            private_hDernier     =        ""                     ;        

        /// <summary>
        /// Filtre associ au   ( string )    ( DB default ''  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_FILTRE_CONDITION", false, 1, 16777216)]
        private string                            private_sFiltreCondition =     ""                     ;        

        /// <summary>
        /// Identifiant de la rplique actuellement rattach    ( long )    ( DB default 0  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REPUID_ID_ENCOURS", false, 271, 0)]
        private long                              private_idRepuEncours =        0                      ;      

        /// <summary>
        /// Dernire date des produits envoys    ( string )    ( DB default CURDATE()  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_DERNIER_DATE_EMISSION", false, 1, 8)]
        private string                            private_dDernierEmission =     ""                     ;        

        /// <summary>
        /// Etat du relais    ( BRIDATOEnumenRepliqueEtat )    ( DB default 0  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_I_ETAT", false, 1, 0)]
        private int                               private_iEtat        =        0                      ;        

        /// <summary>
        /// Version executable client    ( string )    ( DB default ''  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_VERSION_EXE", false, 1, 100)]
        private string                            private_sVersionExe  =        ""                     ;        

        /// <summary>
        /// Version de la base client    ( string )    ( DB default ''  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_VERSION_BASE", false, 1, 100)]
        private string                            private_sVersionBase =        ""                     ;        

        /// <summary>
        /// Date de la dernire interro    ( string )    ( DB default CURDATE()  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_DERNIER_DATE_RECEPTION", false, 1, 8)]
        private string                            private_dDernierReception =    ""                     ;        

        /// <summary>
        /// Priorit    ( BRIDATOEnumenReplicationPriorite )    ( DB default 0  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_I_PRIORITE", false, 1, 0)]
        private int                               private_iPriorite    =        0                      ;	
		
		/// <summary>
        /// Localis    ( string )    ( DB default ''  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOCALIS_CODE", false, 153, 10)]
        private string                            private_sLocalis     =        ""                     ;   
		
		/// <summary>
        /// Mode de réplication    ( BRIDATOEnumenReplicationMode )    ( DB default 1  )
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_I_MODE", false, "1", 154)]
        private int                               private_iMode        =        0                     ;
		
		/// <summary>
        /// Version de la base
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REP_I_VERSION", false, 515, 0)]
        private int                               private_iVersion     =        0                    ;
	
		#endregion
	
		#region Affichage du contenu (demandé au niveau applicatif) 
		
		/// <summary>
		/// Affichage du contenu (demandé au niveau applicatif) 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Displays only REP_ID.
			return private_idId.ToString() ; 
		}	
		#endregion
		
		#region Description du comportement des magics rubriques de l'enregistrement
		
		
        /// <summary>
        /// Renseigne la propretes du identifiant    ( long )    ( DB default 0  )
        /// </summary>
        public long idId
        {
            get
			{
				 return private_idId;
			}
            set
			{
       		    if(value != private_idId)
				{			

					private_idId = value;
				    AjouteHistoriqueModification("private_idId");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Nom de la machine    ( string )    ( DB default ''  )
        /// </summary>
        public String sNomMachine
        {
            get
			{
				 return private_sNomMachine;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sNomMachine)
				{			
					if(!string.IsNullOrEmpty(value) && value.Length > 100)
					{
						// Cut to the 100-character width of REP_NOM_MACHINE.
						value = value.Substring(0,100);
					}
					private_sNomMachine = value;
				    AjouteHistoriqueModification("private_sNomMachine");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Nom du poste attaché    ( string )    ( DB default ''  )
        /// </summary>
        public String sBase
        {
            get
			{
				 return private_sBase;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sBase)
				{			
					if(!string.IsNullOrEmpty(value) && value.Length > 100)
					{
						// Cut to the 100-character width of REP_BASE.
						value = value.Substring(0,100);
					}
					private_sBase = value;
				    AjouteHistoriqueModification("private_sBase");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du ID du serveur rattaché    ( long )    ( DB default 0  )
        /// </summary>
        public long idMaitre
        {
            get
			{
				 return private_idMaitre;
			}
            set
			{
       		    if(value != private_idMaitre)
				{			

					private_idMaitre = value;
				    AjouteHistoriqueModification("private_idMaitre");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Id de la liste en cours de réplication sur le poste    ( long )    ( DB default 0  )
        /// </summary>
        public long idLst
        {
            get
			{
				 return private_idLst;
			}
            set
			{
       		    if(value != private_idLst)
				{			

					private_idLst = value;
				    AjouteHistoriqueModification("private_idLst");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Identifiant de la derniere rpulication du poste    ( long )    ( DB default 0  )
        /// </summary>
        public long idLog
        {
            get
			{
				 return private_idLog;
			}
            set
			{
       		    if(value != private_idLog)
				{			

					private_idLog = value;
				    AjouteHistoriqueModification("private_idLog");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Dernire connexion    ( string )    ( DB default CURDATE()  )
        /// </summary>
        public  string dDernier
        {
            get
			{
				 return private_dDernier;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_dDernier)
				{			
					// An empty value is accepted; otherwise the value must be a valid ISO date, or
					// the setter throws before the store.
					if((value != "") && (value != null) &&!BRIDATODate.DateValide(value,BRIDATODate.Format.ISO))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}
					private_dDernier = value;
				    AjouteHistoriqueModification("private_dDernier");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Derniere heure    ( string )    ( DB default ''  )
        /// </summary>
        public  string hDernier
        {
            get
			{
				 return private_hDernier;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_hDernier)
				{			
					// An empty value is accepted; otherwise the value must pass
					// BRIDATOHeure.HeureValide, or the setter throws and the stored value is
					// kept.
					if((value != "") && (value != null) && !BRIDATO.Util.BRIDATOHeure.HeureValide(value))
					{
						throw new BRIDATO.SQL.BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
					}
					private_hDernier = value;
				    AjouteHistoriqueModification("private_hDernier");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Filtre associ    ( string )    ( DB default ''  )
        /// </summary>
        public String sFiltreCondition
        {
            get
			{
				 return private_sFiltreCondition;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sFiltreCondition)
				{			
					// The limit matches the declared width of REP_FILTRE_CONDITION (16777216), so
					// in practice this is rarely reached.
					if(!string.IsNullOrEmpty(value) && value.Length > 16777216)
					{
						value = value.Substring(0,16777216);
					}
					private_sFiltreCondition = value;
				    AjouteHistoriqueModification("private_sFiltreCondition");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Identifiant de la rplique actuellement rattach    ( long )    ( DB default 0  )
        /// </summary>
        public long idRepuEncours
        {
            get
			{
				 return private_idRepuEncours;
			}
            set
			{
       		    if(value != private_idRepuEncours)
				{			

					private_idRepuEncours = value;
				    AjouteHistoriqueModification("private_idRepuEncours");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Dernire date des produits envoys    ( string )    ( DB default CURDATE()  )
        /// </summary>
        public  string dDernierEmission
        {
            get
			{
				 return private_dDernierEmission;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_dDernierEmission)
				{			
					// Same date rule: empty, or a valid ISO date.
					if((value != "") && (value != null) &&!BRIDATODate.DateValide(value,BRIDATODate.Format.ISO))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}
					private_dDernierEmission = value;
				    AjouteHistoriqueModification("private_dDernierEmission");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Etat du relais    ( BRIDATOEnumenRepliqueEtat )    ( DB default 0  )
        /// </summary>
        public int iEtat
        {
            get
			{
				 return private_iEtat;
			}
            set
			{
       		    if(value != private_iEtat)
				{			

					private_iEtat = value;
				    AjouteHistoriqueModification("private_iEtat");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Version executable client    ( string )    ( DB default ''  )
        /// </summary>
        public String sVersionExe
        {
            get
			{
				 return private_sVersionExe;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sVersionExe)
				{			
					// Cut to the 100-character width of REP_VERSION_EXE.
					if(!string.IsNullOrEmpty(value) && value.Length > 100)
					{
						value = value.Substring(0,100);
					}
					private_sVersionExe = value;
				    AjouteHistoriqueModification("private_sVersionExe");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Version de la base client    ( string )    ( DB default ''  )
        /// </summary>
        public String sVersionBase
        {
            get
			{
				 return private_sVersionBase;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sVersionBase)
				{			
					if(!string.IsNullOrEmpty(value) && value.Length > 100)
					{
						// Cut to the 100-character width of REP_VERSION_BASE.
						value = value.Substring(0,100);
					}
					private_sVersionBase = value;
				    AjouteHistoriqueModification("private_sVersionBase");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Date de la dernire interro    ( string )    ( DB default CURDATE()  )
        /// </summary>
        public  string dDernierReception
        {
            get
			{
				 return private_dDernierReception;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_dDernierReception)
				{			
					// Same date rule: empty, or a valid ISO date.
					if((value != "") && (value != null) &&!BRIDATODate.DateValide(value,BRIDATODate.Format.ISO))
					{
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
					}
					private_dDernierReception = value;
				    AjouteHistoriqueModification("private_dDernierReception");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Priorit    ( BRIDATOEnumenReplicationPriorite )    ( DB default 0  )
        /// </summary>
        public int iPriorite
        {
            get
			{
				 return private_iPriorite;
			}
            set
			{
       		    if(value != private_iPriorite)
				{			

					private_iPriorite = value;
				    AjouteHistoriqueModification("private_iPriorite");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Localis    ( string )    ( DB default ''  )
        /// </summary>
        public String sLocalis
        {
            get
			{
				 return private_sLocalis;
			}
            set
			{
				if(string.IsNullOrEmpty(value))
				{
					value="";
				}
				if(value != private_sLocalis)
				{			
					// Cut to the 10-character width of LOCALIS_CODE.
					if(!string.IsNullOrEmpty(value) && value.Length > 10)
					{
						value = value.Substring(0,10);
					}
					private_sLocalis = value;
				    AjouteHistoriqueModification("private_sLocalis");
				}
			}
        }	

        /// <summary>
        /// Renseigne la propretes du Mode de réplication    ( BRIDATOEnumenReplicationMode )    ( DB default 1  )
        /// </summary>
        public int iMode
        {
            get
			{
				 return private_iMode;
			}
            set
			{
       		    // A change of mode here does not refresh the count cached by
       		    // BRIDATOTableReplique.NbNomadeMode1.
       		    if(value != private_iMode)
				{			

					private_iMode = value;
				    AjouteHistoriqueModification("private_iMode");
				}
			}
        }	
		
		/// <summary>
        /// Version de la base
        /// </summary>
        public int iVersion
        {
            get
			{
				 return private_iVersion;
			}
            set
			{
       		    if(value != private_iVersion)
				{			

					private_iVersion = value;
				    AjouteHistoriqueModification("private_iVersion");
				}
			}
        }

        #endregion
  	}
	#endregion
}
