using System;
using BRIDATO;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta {
	/// <summary>
	/// Classe représentant un enregistrement de la table USUFRUITIER
	/// </summary>
	[BRIDATOAttributTableBdd( "USUFRUITIER",false,false)]
	public class BRIDATOEnrUsufruitier : BRIDATOEnr {
		
		#region Colonne iId
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_CODE",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,0)]
		int private_iId=0;
		#endregion
		#region Colonne iCodeNupro
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_CODE_NUPRO",false,"0",true,false,1,0)]
		int private_iCodeNupro=0;
		#endregion
		#region Colonne iAssCode
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("ASS_CODE",false,"0",true,false,1,0)]
		int private_iAssCode=0;
		#endregion
		#region Colonne sTitre
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_TITRE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,5)]
		string private_sTitre = "";
		#endregion
		#region Colonne sNom
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_NOM",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,30)]
		string private_sNom = "";
		#endregion
		#region Colonne sPrenom
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_PRENOM",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,20)]
		string private_sPrenom = "";
		#endregion
		#region Colonne sSiret
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_SIRET",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,14)]
		string private_sSiret = "";
		#endregion
		#region Colonne sComnCode
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_COMN_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,5)]
		string private_sComnCode = "";
		#endregion
		#region Colonne sComn
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_COMN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,26)]
		string private_sComn = "";
		#endregion
		#region Colonne sPaysn
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_PAYSN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,3)]
		string private_sPaysn = "";
		#endregion
		#region Colonne iNumDeb
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_NUM_DEB",false,"0",true,false,1,0)]
		int private_iNumDeb=0;
		#endregion
		#region Colonne sAdresseDeb
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_ADRESSE_DEB",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,26)]
		string private_sAdresseDeb = "";
		#endregion
		#region Colonne sCpltDeb
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_CPLT_DEB",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,32)]
		string private_sCpltDeb = "";
		#endregion
		#region Colonne sCpDeb
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_CP_DEB",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,5)]
		string private_sCpDeb = "";
		#endregion
		#region Colonne sVilleDeb
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_VILLE_DEB",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,26)]
		string private_sVilleDeb = "";
		#endregion
		#region Colonne sPaysDeb
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_PAYS_DEB",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,3)]
		string private_sPaysDeb = "";
		#endregion
		#region Colonne iNumFin
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_NUM_FIN",false,"0",true,false,1,0)]
		int private_iNumFin=0;
		#endregion
		#region Colonne sAdresseFin
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_ADRESSE_FIN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,26)]
		string private_sAdresseFin = "";
		#endregion
		#region Colonne sCpltFin
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_CPLT_FIN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,32)]
		string private_sCpltFin = "";
		#endregion
		#region Colonne sCpFin
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_CP_FIN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,5)]
		string private_sCpFin = "";
		#endregion
		#region Colonne sVilleFin
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_VILLE_FIN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,26)]
		string private_sVilleFin = "";
		#endregion
		#region Colonne sPaysFin
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_PAYS_FIN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,3)]
		string private_sPaysFin = "";
		#endregion
		#region Colonne rNbpart
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_NBPART",false,"0",true,false,1,0)]
		double private_rNbpart=0;
		#endregion
		#region Colonne dDatn
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_DATN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,8)]
		DateTime private_dDatn= new DateTime();
		#endregion
		#region Colonne bMorale
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_MORALE",false,"false",true,false,1,0)]
		bool private_bMorale=false;
		#endregion
		#region Colonne sNomjf
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_NOMJF",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,30)]
		string private_sNomjf = "";
		#endregion
		#region Colonne sDepn
		/// <summary> Champs de colonne de base de données.<br></br>
		/// Sous-Chargez la colonne dans une classe dérivée pour gérer ses accesseurs. </summary>
		[BRIDATOAttributRubriqueBdd("USU_DEPN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.GUILLEMETS_NULL,true,false,1,2)]
		string private_sDepn = "";
		#endregion
		
		#region Constructeur
		/// <summary>
		/// Constructeur de l'enregistrement
		/// </summary>
		public BRIDATOEnrUsufruitier() {
		}
		#endregion
		
		#region Méthodes abstraites
		/// <summary>
		/// Accesseur sur la classe BRIDATOTable liée à cet enregistrement
		/// </summary>
		/// <returns>le type  </returns>
		public override Type getTypeBRIDATOTable() {
			// Links the record type back to its table class; it must stay paired with
			// getTypeEnregistrement in the table.
			return typeof( BRIDATOTableUsufruitier );

		}

		/// <summary>
		/// Affiche l'ID de l'enregistrement en cours (utilisé pour les ComboBox
		/// de sélection d'enregistrement notamment)
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			// Shows the id alone, so two records with the same id look the same in a list.
			return private_iId.ToString();
		}
		#endregion
		#region Accesseurs sur les colonnes
		/// <summary>
		/// Every setter records the change only when the value differs, so assigning the same value
		/// leaves the modification history untouched.
		/// </summary>
		public int iId{
			get { return private_iId;}
			set{ 	if (value!=this.private_iId){  
						private_iId=value;
						AjouteHistoriqueModification("private_iId");
					}
			}
		}
		public int iCodeNupro{
			get { return private_iCodeNupro;}
			set{ 	if (value!=this.private_iCodeNupro){  
						private_iCodeNupro=value;
						AjouteHistoriqueModification("private_iCodeNupro");
					}
			}
		}
		public int iAssCode{
			get { return private_iAssCode;}
			set{ 	if (value!=this.private_iAssCode){  
						private_iAssCode=value;
						AjouteHistoriqueModification("private_iAssCode");
					}
			}
		}
		/// <summary>
		/// Text setters turn null into an empty string, so a stored text column never holds null
		/// through this accessor.
		/// </summary>
		public string sTitre{
			get { return private_sTitre;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					// The comparison uses the value before cutting, so a long value whose first
					// five characters equal the stored one is still recorded as a change.
					if (value!=this.private_sTitre){  
						if (!string.IsNullOrEmpty(value)){
							// Values longer than the column are cut, not rejected: "ABCDEFG" is
							// stored as "ABCDE".
							if (value.Length>5){
								value=value.Substring(0, 5);
							}
						}
						private_sTitre=value;
						AjouteHistoriqueModification("private_sTitre");
					}
			}
		}
		public string sNom{
			get { return private_sNom;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sNom){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 30 characters to fit the column; a 35-character name keeps
							// its first 30.
							if (value.Length>30){
								value=value.Substring(0, 30);
							}
						}
						private_sNom=value;
						AjouteHistoriqueModification("private_sNom");
					}
			}
		}
		public string sPrenom{
			get { return private_sPrenom;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sPrenom){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 20 characters, the column length of the first name.
							if (value.Length>20){
								value=value.Substring(0, 20);
							}
						}
						private_sPrenom=value;
						AjouteHistoriqueModification("private_sPrenom");
					}
			}
		}
		public string sSiret{
			get { return private_sSiret;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sSiret){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 14 characters; a longer value is truncated silently with no
							// error.
							if (value.Length>14){
								value=value.Substring(0, 14);
							}
						}
						private_sSiret=value;
						AjouteHistoriqueModification("private_sSiret");
					}
			}
		}
		public string sComnCode{
			get { return private_sComnCode;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sComnCode){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 5 characters to match the column.
							if (value.Length>5){
								value=value.Substring(0, 5);
							}
						}
						private_sComnCode=value;
						AjouteHistoriqueModification("private_sComnCode");
					}
			}
		}
		public string sComn{
			get { return private_sComn;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sComn){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 26 characters to match the column.
							if (value.Length>26){
								value=value.Substring(0, 26);
							}
						}
						private_sComn=value;
						AjouteHistoriqueModification("private_sComn");
					}
			}
		}
		public string sPaysn{
			get { return private_sPaysn;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sPaysn){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 3 characters; "ABCD" becomes "ABC".
							if (value.Length>3){
								value=value.Substring(0, 3);
							}
						}
						private_sPaysn=value;
						AjouteHistoriqueModification("private_sPaysn");
					}
			}
		}
		public int iNumDeb{
			get { return private_iNumDeb;}
			set{ 	if (value!=this.private_iNumDeb){  
						private_iNumDeb=value;
						AjouteHistoriqueModification("private_iNumDeb");
					}
			}
		}
		/// <summary>
		/// Same rule as the other text setters: null becomes empty, and the value is cut to 26
		/// characters.
		/// </summary>
		public string sAdresseDeb{
			get { return private_sAdresseDeb;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sAdresseDeb){  
						if (!string.IsNullOrEmpty(value)){
							if (value.Length>26){
								value=value.Substring(0, 26);
							}
						}
						private_sAdresseDeb=value;
						AjouteHistoriqueModification("private_sAdresseDeb");
					}
			}
		}
		public string sCpltDeb{
			get { return private_sCpltDeb;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sCpltDeb){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 32 characters, the longest text column of this table.
							if (value.Length>32){
								value=value.Substring(0, 32);
							}
						}
						private_sCpltDeb=value;
						AjouteHistoriqueModification("private_sCpltDeb");
					}
			}
		}
		public string sCpDeb{
			get { return private_sCpDeb;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sCpDeb){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 5 characters; a 6-character value loses its last character.
							if (value.Length>5){
								value=value.Substring(0, 5);
							}
						}
						private_sCpDeb=value;
						AjouteHistoriqueModification("private_sCpDeb");
					}
			}
		}
		public string sVilleDeb{
			get { return private_sVilleDeb;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sVilleDeb){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 26 characters to match the column.
							if (value.Length>26){
								value=value.Substring(0, 26);
							}
						}
						private_sVilleDeb=value;
						AjouteHistoriqueModification("private_sVilleDeb");
					}
			}
		}
		public string sPaysDeb{
			get { return private_sPaysDeb;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sPaysDeb){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 3 characters to match the column.
							if (value.Length>3){
								value=value.Substring(0, 3);
							}
						}
						private_sPaysDeb=value;
						AjouteHistoriqueModification("private_sPaysDeb");
					}
			}
		}
		public int iNumFin{
			get { return private_iNumFin;}
			set{ 	if (value!=this.private_iNumFin){  
						private_iNumFin=value;
						AjouteHistoriqueModification("private_iNumFin");
					}
			}
		}
		/// <summary>
		/// Same rule as AdresseDeb: null becomes empty, and the value is cut to 26 characters.
		/// </summary>
		public string sAdresseFin{
			get { return private_sAdresseFin;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sAdresseFin){  
						if (!string.IsNullOrEmpty(value)){
							if (value.Length>26){
								value=value.Substring(0, 26);
							}
						}
						private_sAdresseFin=value;
						AjouteHistoriqueModification("private_sAdresseFin");
					}
			}
		}
		public string sCpltFin{
			get { return private_sCpltFin;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sCpltFin){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 32 characters, like CpltDeb.
							if (value.Length>32){
								value=value.Substring(0, 32);
							}
						}
						private_sCpltFin=value;
						AjouteHistoriqueModification("private_sCpltFin");
					}
			}
		}
		public string sCpFin{
			get { return private_sCpFin;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sCpFin){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 5 characters, like CpDeb.
							if (value.Length>5){
								value=value.Substring(0, 5);
							}
						}
						private_sCpFin=value;
						AjouteHistoriqueModification("private_sCpFin");
					}
			}
		}
		public string sVilleFin{
			get { return private_sVilleFin;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sVilleFin){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 26 characters, like VilleDeb.
							if (value.Length>26){
								value=value.Substring(0, 26);
							}
						}
						private_sVilleFin=value;
						AjouteHistoriqueModification("private_sVilleFin");
					}
			}
		}
		public string sPaysFin{
			get { return private_sPaysFin;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sPaysFin){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 3 characters, like PaysDeb.
							if (value.Length>3){
								value=value.Substring(0, 3);
							}
						}
						private_sPaysFin=value;
						AjouteHistoriqueModification("private_sPaysFin");
					}
			}
		}
		/// <summary>
		/// The number of parts is a double with no range check, and any change is recorded as a
		/// modification.
		/// </summary>
		public double rNbpart{
			get { return private_rNbpart;}
			set{ 	if (value!=this.private_rNbpart){  
						private_rNbpart=value;
						AjouteHistoriqueModification("private_rNbpart");
					}
			}
		}
		/// <summary>
		/// A DateTime with no bounds check; the field starts at the default DateTime value until it
		/// is set.
		/// </summary>
		public DateTime dDatn{
			get { return private_dDatn;}
			set{ 	if (value!=this.private_dDatn){  
						private_dDatn=value;
						AjouteHistoriqueModification("private_dDatn");
					}
			}
		}
		/// <summary>
		/// A bool with no conversion; only a real change is recorded.
		/// </summary>
		public bool bMorale{
			get { return private_bMorale;}
			set{ 	if (value!=this.private_bMorale){  
						private_bMorale=value;
						AjouteHistoriqueModification("private_bMorale");
					}
			}
		}
		public string sNomjf{
			get { return private_sNomjf;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sNomjf){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 30 characters, the same length as the name column.
							if (value.Length>30){
								value=value.Substring(0, 30);
							}
						}
						private_sNomjf=value;
						AjouteHistoriqueModification("private_sNomjf");
					}
			}
		}
		public string sDepn{
			get { return private_sDepn;}
			set{ 
					if (string.IsNullOrEmpty(value)){
						value="";
					}
					if (value!=this.private_sDepn){  
						if (!string.IsNullOrEmpty(value)){
							// Cut to 2 characters, the shortest text column; "ABC" becomes "AB".
							if (value.Length>2){
								value=value.Substring(0, 2);
							}
						}
						private_sDepn=value;
						AjouteHistoriqueModification("private_sDepn");
					}
			}
		}

		#endregion
	}
}
