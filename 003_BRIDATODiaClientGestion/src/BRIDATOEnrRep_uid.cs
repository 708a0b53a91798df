using System;
using BRIDATO.SQL;
using BRIDATO.Util;
namespace BRIDATO.DiaClient.Gestion
{
	/// <summary>
	/// Classe de description de la table REP_UID
	/// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("REP_UID", false)]
	public class BRIDATOEnrRep_uid : BRIDATOEnr
	{
		/// <summary>
		/// Record for REP_UID, linked to a REPLIQUE row through REP_ID.
		/// </summary>
		public BRIDATOEnrRep_uid()  {}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableRep_uid);
		}
		
		#region Description des rubriques 
		
        /// <summary>
        /// identifiant    ( long ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REPUID_ID", true, 1, 0)] 
        private long                              private_idId         =        0                      ;        
        
        /// <summary>
        /// Ident de la rplique    ( long ) 
        /// </summary>
        [BRIDATOAttributCleExterneBdd("repliques","REP_UID.REP_ID","REPLIQUE.REP_ID",0,271)]
        private BRIDATOEnrReplique private_oReplique  = null ;        
        
        /// <summary>
        /// Numro d'ordre    ( int ) 
        /// </summary>
        [BRIDATOAttributRubriqueBdd("REPUID_I_NUM", false, 1, 0)] 
        private int                              private_iNum         =        0                      ;        
	
		#endregion
	
		#region Affichage du contenu (demandé au niveau applicatif) 
		
		/// <summary>
		/// Affichage du contenu (demandé au niveau applicatif) 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Displays only REPUID_ID.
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
        /// Renseigne la propretes du Ident de la rplique
        /// </summary>
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrReplique  oReplique
        {
            get
			{
				 return private_oReplique;
			}
            set
			{
       		    // The test compares references, so assigning another instance for the same node
       		    // still records a change.
       		    if(value != private_oReplique)
				{			
					private_oReplique = value;
				    AjouteHistoriqueModification("private_oReplique");
				}
			}
        }	
        /// <summary>
        /// Renseigne la propretes du Numro d'ordre    ( int )    ( DB default 0  )
        /// </summary>
        public int iNum
        {
            get
			{
				 return private_iNum;
			}
            set
			{
       		    // Only an actual change of the number is recorded.
       		    if(value != private_iNum)
				{			
					private_iNum = value;
				    AjouteHistoriqueModification("private_iNum");
				}
			}
        }	
        #endregion
  	}
}
