using System;
using Newtonsoft.Json;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe d'encapsulation du fichier table SOCIETE.
    /// </summary>
    [BRIDATOAttributTableBdd("SOCIETE", false)]
    public class BRIDATOEnrSociete : BRIDATOEnr
    {

        public string getLibelle()
        {
            // Builds the display label as name followed by code in brackets. For example, sNom
            // "Dupont" with sCode "D01" gives "Dupont (D01)", and an empty code gives "Dupont ()".
            // Neither part can be null, because both setters store "" in place of null.
            return sNom + " (" + sCode + ")";
        }

        /// <summary>
        /// obtient le type de la classe de l'enregistrement correspondant
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            // Links this record type to its table class. Everything that works from the record
            // type relies on this pairing, so it must change together with the table class.
            return typeof(BRIDATOTableSociete);
        }

        /// <summary>
        /// Retourne une chaine racourcie de la société
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows only the code, unlike getLibelle, which adds the name. sCode is never null
            // once set through its property, so this call does not throw.
            return sCode.ToString();
        }

		#region Membres de rubriques

		/// <summary>
		/// Chaîne NOT NULL, clé primaire
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_CODE",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,94,10)]
		private string private_sCode = "";

		/// <summary>
		/// Chaîne NOT NULL
		/// Taille max de la chaîne:40
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_NOM",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,40)]
		private string private_sNom = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ADR1",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NOW,true,false,1,40)]
		private string private_sAdr1 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ADR2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,40)]
		private string private_sAdr2 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ADR3",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,40)]
		private string private_sAdr3 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("POSTAL_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,10)]
		private string private_sPostalCode = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_VILLE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,40)]
		private string private_sVille = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:80
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_RESPONSABL",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,80)]
		private string private_sResponsabl = "";
		[BRIDATOAttributRubriqueBdd("SOC_RESPONSABLE_PRENOM",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,700,50)]
		private string private_PrenomResponsable = "";
		[BRIDATOAttributRubriqueBdd("SOC_RESPONSABLE_NOM",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,700,50)]
		private string private_NomResponsable = "";
		[BRIDATOAttributRubriqueBdd("SOC_RESPONSABLE_FONCTION",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,700,50)]
		private string private_FonctionResponsable = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_TEL1",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,20)]
		private string private_sTel1 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_TEL2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,20)]
		private string private_sTel2 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_FAX",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,20)]
		private string private_sFax = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_EMAIL",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,100)]
		private string private_sEmail = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_WEB",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,100)]
		private string private_sWeb = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_s = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("NAF_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,9,10)]
		private string private_sNaf = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("JUR_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,9,10)]
		private string private_sJurCode = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_SIRET",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,20)]
		private string private_sSiret = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:50
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_NUMRC",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,50)]
		private string private_sNumrc = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_NUMTVA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,20)]
		private string private_sNumtva = "";

		/// <summary>
		/// Chaîne Date au format jj/mm/aaaa 
		/// Taille max de la chaîne:8
		/// Propriété de type Date
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_DATE_DEBUTEXO",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,8)]
		private string private_dDateDebutexo = "";

		/// <summary>
		/// Chaîne Date au format jj/mm/aaaa 
		/// Taille max de la chaîne:8
		/// Propriété de type Date
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_DATE_FINEXO",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,8)]
		private string private_dDateFinexo = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_DOSSCPTA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,10)]
		private string private_sDosscpta = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_DOSSGEST",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,10)]
		private string private_sDossgest = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_JRNOD",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,22,10)]
		private string private_sJrnod = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:4
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("JRN_ID_JV",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,270,4)]
		private string private_sJrnIdJv = "";

        /// <summary>
		/// Code externe pour une liaison avec la table TITRE du cabinet
		/// sur la rubrique TITRE_CODE
		/// Clé Externe  :titres
		/// Table Externe TITRE
		/// Alias ClE    SOCIETE.TITRE_CODE
		/// Alias REF.   TITRE.TITRE_CODE
		/// Nombre tentatives recherche:0
		/// integre liste vide:1
        /// </summary>
        [BRIDATOAttributCleExterneBdd("titres","SOCIETE.TITRE_CODE","TITRE.TITRE_CODE",0,1)]
		private BRIDATOEnrTitre private_oTitre;

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_I_TYPECPTA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,0)]
		private int private_iTypecpta = 0;

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_CPTAPATH",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,8,100)]
		private string private_sCptapath = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_SECT_ANA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,270,20)]
		private string private_sSectAna = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_EQUIV_AROB",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,8,10)]
		private string private_sEquivArob = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ENV_GI",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,122,100)]
		private string private_sEnvGi = "";

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_I_TYPEGEST",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,0)]
		private int private_iTypegest = 0;

		/// <summary>
		/// Nombre  
		/// Taille max de la chaîne:1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("MSK_ID",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
		private long private_idMsk = 0;

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:50
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_NOMETAT_FACT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,50)]
		private string private_sNometatFact = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("TITRE_CODE_RESP",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,10)]
		private string private_sTitreCodeResp = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_COMFACT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sComfact = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION1_FACTURE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,65536)]
		private string private_sMention1Facture = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION1_AVOIR",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention1Avoir = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention2 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION3",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention3 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION4",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention4 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION5",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention5 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION6",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention6 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION7",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,65536)]
		private string private_sMention7 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION8",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention8 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION9",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention9 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTION10",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMention10 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTIONPIED1",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,65536)]
		private string private_sMentionpied1 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEMO_MENTIONPIED2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,8,65536)]
		private string private_sMentionpied2 = "";

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_I_PRODCPTA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,0)]
		private int private_iProdcpta = 0;

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ENV_PRODCPTA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,300,100)]
		private string private_sEnvProdcpta = "";

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_I_PRODPAIE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,0)]
		private int private_iProdpaie = 0;

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ENV_PRODPAIE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,16,100)]
		private string private_sEnvProdpaie = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_PREFIXE_GI",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,17,10)]
		private string private_sPrefixeGi = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_PREFIXE_CPTA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,17,10)]
		private string private_sPrefixeCpta = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_PREFIXE_PAIE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,17,10)]
		private string private_sPrefixePaie = "";

		/// <summary>
		/// Chaîne Date au format jj/mm/aaaa 
		/// Taille max de la chaîne:8
		/// Propriété de type Date
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_DATE_VALIDCOMPTAAUX",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,37,8)]
		private string private_dDateValidcomptaaux = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_TEXTE1",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,56,100)]
		private string private_sTexte1 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_TEXTE2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,56,100)]
		private string private_sTexte2 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_TEXTE3",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,56,100)]
		private string private_sTexte3 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_LISTE1",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,56,100)]
		private string private_sListe1 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_LISTE2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,56,100)]
		private string private_sListe2 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_M_CHIFFRE1",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,56,100)]
		private string private_sMChiffre1 = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_M_CHIFFRE2",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,56,100)]
		private string private_sMChiffre2 = "";

		/// <summary>
		/// Nombre  
		/// Taille max de la chaîne:70
		/// </summary>
		[BRIDATOAttributRubriqueBdd("JRN_ID_ECARTREGLEMENT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,70,0)]
		private long private_idJrnEcartreglement = 0;

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("COMPTE_CODE_CHARGE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,70,100)]
		private string private_sCompteCodeCharge = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("COMPTE_CODE_PRODUIT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,70,100)]
		private string private_sCompteCodeProduit = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PAYS_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,70,100)]
		private string private_sPaysCode = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ENV_GESCOM",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,122,100)]
		private string private_sEnvGescom = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:255
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_LIEN_EXTRAITCPT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,220,255)]
		private string private_sLienExtraitcpt = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_LIEN_LIBELLE_EXTRAITCPT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,220,100)]
		private string private_sLienLibelleExtraitcpt = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_SECT_ANA_FRAIS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,270,20)]
		private string private_sSectAnaFrais = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("JRN_ID_FRAIS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,270,100)]
		private string private_sJrnIdFrais = "";

		/// <summary>
		/// Nombre  
		/// Taille max de la chaîne:300
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ADR_ID_PRODUCTION",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,300,0)]
		private long private_idAdrProduction = 0;

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ENV_NOMADECPTA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,300,100)]
		private string private_sEnvNomadecpta = "";

		/// <summary>
		/// Date au format aaaammjj 
		/// Taille max de la chaîne:400
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_TIMESTP_PSYNC",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NOW,true,false,400,0)]
		private DateTime private_timestpPsync;

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:35
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_ICS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,400,35)]
		private string private_sIcs = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_CPT_FOURS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,470,13)]
		private string private_sCptFours = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_CPT_COLLECTIF_FOURS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,470,13)]
		private string private_sCptCollectifFours = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_CPT_HA_FOURS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,470,13)]
		private string private_sCptHaFours = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_CPT_TVA_FOURS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,470,13)]
		private string private_sCptTvaFours = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:4
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("JRN_ID_HA",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,470,4)]
		private string private_sJrnIdHa = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEG_IDENTIFIANTSITE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,501,100)]
		private string private_sMegIdentifiantsite = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEG_PASSWORD",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,501,100)]
		private string private_sMegPassword = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEG_URLSERVICE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,501,100)]
		private string private_sMegUrlservice = "";

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// Propriété de type string
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_MEG_EMAIL",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,501,100)]
		private string private_sMegEmail = "";

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:700
		/// Boite list validée: false
		/// </summary>
		[BRIDATOAttributRubriqueBdd("SOC_I_AVAC",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,700,0)]
		private int private_iAvac = 0;

		#endregion

		#region Propriétés associées aux rubriques

		/// <summary>
		/// Chaîne NOT NULL, clé primaire
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sCode
		{
			// Returns the stored code as is. The initializer and the setter never leave it null,
			// so callers can use it without a null check.
			get { return private_sCode; }
			// Setting the primary key goes through the same path as any other column. A new code
			// is cut to 10 characters and logged like any other change.
			set
			{
				// Null and empty are treated as one value, so the field never holds null.
				// Assigning null over an empty code records no change.
				if (string.IsNullOrEmpty(value))
					value = "";
				// The comparison uses the value before it is cut to length. If the current code is
				// "ABCDEFGHIJ" and "ABCDEFGHIJK" is assigned, the two differ, so the value is cut
				// back to "ABCDEFGHIJ" and a change is logged even though the stored text is the
				// same.
				if (value != private_sCode)
				{
					// Cutting is silent, with no exception. Only the first 10 UTF-16 characters
					// are kept, and they match the SOC_CODE column size declared on the field.
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sCode = value;
					// The string names the private field, not the property or the column. If the
					// field is renamed, this string must be changed too, or the history will name
					// a member that no longer exists.
					AjouteHistoriqueModification("private_sCode");
				}
			}
		}

		/// <summary>
		/// Titre lié (table TITRE)
		/// </summary>
		
		public BRIDATOEnrTitre oTitre
		{
			// May return null when no title is linked. The field has no initializer.
			get { return private_oTitre; }
			set
			{
				// Change detection is by reference, not by content. Assigning another instance
				// with the same data still counts as a change and is logged. Null is accepted, and
				// assigning null over null records nothing.
				if (!ReferenceEquals(value, private_oTitre))
				{
					private_oTitre = value;
					// Logs the reference field itself. The history does not look inside the linked
					// title record.
					AjouteHistoriqueModification("private_oTitre");
				}
			}
		}

		/// <summary>
		/// Chaîne NOT NULL
		/// Taille max de la chaîne:40
		/// </summary>
		
		public string sNom
		{
			get { return private_sNom; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNom)
				{
					// As with the code, the comparison runs before cutting. A value longer than 40
					// characters whose first 40 match the current name still logs a change.
					if (!string.IsNullOrEmpty(value) && value.Length > 40)
						value = value.Substring(0, 40);
					private_sNom = value;
					AjouteHistoriqueModification("private_sNom");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// </summary>
		
		public string sAdr1
		{
			get { return private_sAdr1; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sAdr1)
				{
					// Addresses are cut silently to 40 characters, matching the declared column
					// size.
					if (!string.IsNullOrEmpty(value) && value.Length > 40)
						value = value.Substring(0, 40);
					private_sAdr1 = value;
					AjouteHistoriqueModification("private_sAdr1");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// </summary>
		
		public string sAdr2
		{
			get { return private_sAdr2; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sAdr2)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 40)
						value = value.Substring(0, 40);
					private_sAdr2 = value;
					AjouteHistoriqueModification("private_sAdr2");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// </summary>
		
		public string sAdr3
		{
			get { return private_sAdr3; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sAdr3)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 40)
						value = value.Substring(0, 40);
					private_sAdr3 = value;
					AjouteHistoriqueModification("private_sAdr3");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sPostalCode
		{
			get { return private_sPostalCode; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sPostalCode)
				{
					// The postal code is cut to 10 characters. No format check is made.
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sPostalCode = value;
					AjouteHistoriqueModification("private_sPostalCode");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:40
		/// </summary>
		
		public string sVille
		{
			get { return private_sVille; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sVille)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 40)
						value = value.Substring(0, 40);
					private_sVille = value;
					AjouteHistoriqueModification("private_sVille");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:80
		/// </summary>
		
		/// <summary>
		/// Prénom, nom et fonction du représentant légal du cabinet (accord formel de la plateforme agréée).
		/// </summary>
		public string PrenomResponsable
		{
			get { return private_PrenomResponsable; }
			set { if (value != private_PrenomResponsable) { private_PrenomResponsable = value; AjouteHistoriqueModification("private_PrenomResponsable"); } }
		}

		public string NomResponsable
		{
			get { return private_NomResponsable; }
			set { if (value != private_NomResponsable) { private_NomResponsable = value; AjouteHistoriqueModification("private_NomResponsable"); } }
		}

		public string FonctionResponsable
		{
			get { return private_FonctionResponsable; }
			set { if (value != private_FonctionResponsable) { private_FonctionResponsable = value; AjouteHistoriqueModification("private_FonctionResponsable"); } }
		}

		/// <summary>
		/// SIREN de la société : les 9 premiers caractères du SIRET sans espace.
		/// </summary>
		public string Siren
		{
			get
			{
				string siret = (private_sSiret ?? "").Replace(" ", "");
				return siret.Length > 9 ? siret.Substring(0, 9) : siret;
			}
		}

		public string sResponsabl
		{
			get { return private_sResponsabl; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sResponsabl)
				{
					// Cut to 80 characters, the declared size of SOC_RESPONSABL.
					if (!string.IsNullOrEmpty(value) && value.Length > 80)
						value = value.Substring(0, 80);
					private_sResponsabl = value;
					AjouteHistoriqueModification("private_sResponsabl");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// </summary>
		
		public string sTel1
		{
			get { return private_sTel1; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTel1)
				{
					// Phone numbers are stored as free text, cut to 20 characters with no format
					// check.
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sTel1 = value;
					AjouteHistoriqueModification("private_sTel1");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// </summary>
		
		public string sTel2
		{
			get { return private_sTel2; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTel2)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sTel2 = value;
					AjouteHistoriqueModification("private_sTel2");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// </summary>
		
		public string sFax
		{
			get { return private_sFax; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sFax)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sFax = value;
					AjouteHistoriqueModification("private_sFax");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sEmail
		{
			get { return private_sEmail; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEmail)
				{
					// No e-mail format check is made. Only the length is enforced, at 100
					// characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sEmail = value;
					AjouteHistoriqueModification("private_sEmail");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sWeb
		{
			get { return private_sWeb; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sWeb)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sWeb = value;
					AjouteHistoriqueModification("private_sWeb");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string s
		{
			get { return private_s; }
			set
			{
				// Null becomes "", as in every string setter of this class, so readers never see
				// null.
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_s)
				{
					// The limit is 65536 UTF-16 characters, not bytes. Longer text is cut with no
					// warning.
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_s = value;
					AjouteHistoriqueModification("private_s");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sNaf
		{
			get { return private_sNaf; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNaf)
				{
					// Cut to 10 characters. No check is made against a code list.
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sNaf = value;
					AjouteHistoriqueModification("private_sNaf");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sJurCode
		{
			get { return private_sJurCode; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sJurCode)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sJurCode = value;
					AjouteHistoriqueModification("private_sJurCode");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// </summary>
		
		public string sSiret
		{
			get { return private_sSiret; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sSiret)
				{
					// No check-digit or format validation is made. Only the length, 20 characters,
					// is enforced.
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sSiret = value;
					AjouteHistoriqueModification("private_sSiret");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:50
		/// </summary>
		
		public string sNumrc
		{
			get { return private_sNumrc; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNumrc)
				{
					// Cut to 50 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 50)
						value = value.Substring(0, 50);
					private_sNumrc = value;
					AjouteHistoriqueModification("private_sNumrc");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// </summary>
		
		public string sNumtva
		{
			get { return private_sNumtva; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNumtva)
				{
					// Stored as free text up to 20 characters. No format check is made.
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sNumtva = value;
					AjouteHistoriqueModification("private_sNumtva");
				}
			}
		}

		/// <summary>
		/// Chaîne Date au format jj/mm/aaaa 
		/// Taille max de la chaîne:8
		/// </summary>
		
		public string dDateDebutexo
		{
			get { return private_dDateDebutexo; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateDebutexo)
				{
					// Only a non-empty value is checked. An empty string clears the date without
					// validation, and any other value must pass the JJMMAAAA check.
					if (!string.IsNullOrEmpty(value) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.JJMMAAAA)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de début de l'exercice) ");
					private_dDateDebutexo = value;
					AjouteHistoriqueModification("private_dDateDebutexo");
				}
			}
		}

		/// <summary>
		/// Chaîne Date au format jj/mm/aaaa 
		/// Taille max de la chaîne:8
		/// </summary>
		
		public string dDateFinexo
		{
			get { return private_dDateFinexo; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateFinexo)
				{
					// Same rule as the start date: empty clears it, anything else must be a valid
					// JJMMAAAA date. No check is made here that the end date falls after the start
					// date.
					if (!string.IsNullOrEmpty(value) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.JJMMAAAA)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin de l'exercice) ");
					private_dDateFinexo = value;
					AjouteHistoriqueModification("private_dDateFinexo");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sDosscpta
		{
			get { return private_sDosscpta; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sDosscpta)
				{
					// Cut to 10 characters, the declared size of SOC_DOSSCPTA.
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sDosscpta = value;
					AjouteHistoriqueModification("private_sDosscpta");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sDossgest
		{
			get { return private_sDossgest; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sDossgest)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sDossgest = value;
					AjouteHistoriqueModification("private_sDossgest");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sJrnod
		{
			get { return private_sJrnod; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sJrnod)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sJrnod = value;
					AjouteHistoriqueModification("private_sJrnod");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:4
		/// </summary>
		
		public string sJrnIdJv
		{
			get { return private_sJrnIdJv; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sJrnIdJv)
				{
					// The limit is 4 characters, the narrowest of the journal columns. For
					// example, "ABCDE" is stored as "ABCD".
					if (!string.IsNullOrEmpty(value) && value.Length > 4)
						value = value.Substring(0, 4);
					private_sJrnIdJv = value;
					AjouteHistoriqueModification("private_sJrnIdJv");
				}
			}
		}

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		
		public int iTypecpta
		{
			get { return private_iTypecpta; }
			set
			{
				// Any int is accepted, with no range check. Only a different value logs a change.
				if (value != private_iTypecpta)
				{
					private_iTypecpta = value;
					AjouteHistoriqueModification("private_iTypecpta");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sCptapath
		{
			get { return private_sCptapath; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCptapath)
				{
					// A path longer than 100 characters is cut, which may leave a truncated path.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sCptapath = value;
					AjouteHistoriqueModification("private_sCptapath");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// </summary>
		
		public string sSectAna
		{
			get { return private_sSectAna; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sSectAna)
				{
					// Cut to 20 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sSectAna = value;
					AjouteHistoriqueModification("private_sSectAna");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sEquivArob
		{
			get { return private_sEquivArob; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEquivArob)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sEquivArob = value;
					AjouteHistoriqueModification("private_sEquivArob");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sEnvGi
		{
			get { return private_sEnvGi; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEnvGi)
				{
					// Cut to 100 characters, the declared size of SOC_ENV_GI.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sEnvGi = value;
					AjouteHistoriqueModification("private_sEnvGi");
				}
			}
		}

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		
		public int iTypegest
		{
			get { return private_iTypegest; }
			set
			{
				// Any int is accepted, with no range check. A change is logged only when the value
				// differs.
				if (value != private_iTypegest)
				{
					private_iTypegest = value;
					AjouteHistoriqueModification("private_iTypegest");
				}
			}
		}

		/// <summary>
		/// Nombre  
		/// Taille max de la chaîne:1
		/// </summary>
		
		public long idMsk
		{
			get { return private_idMsk; }
			set
			{
				// Any long is accepted, including zero and negatives. The value is stored and
				// logged only when it differs.
				if (value != private_idMsk)
				{
					private_idMsk = value;
					AjouteHistoriqueModification("private_idMsk");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:50
		/// </summary>
		
		public string sNometatFact
		{
			get { return private_sNometatFact; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNometatFact)
				{
					// The state name is cut to 50 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 50)
						value = value.Substring(0, 50);
					private_sNometatFact = value;
					AjouteHistoriqueModification("private_sNometatFact");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sTitreCodeResp
		{
			get { return private_sTitreCodeResp; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTitreCodeResp)
				{
					// Cut to 10 characters. This is only a code; no link to the TITRE table is
					// resolved here, unlike oTitre.
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sTitreCodeResp = value;
					AjouteHistoriqueModification("private_sTitreCodeResp");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sComfact
		{
			get { return private_sComfact; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sComfact)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sComfact = value;
					AjouteHistoriqueModification("private_sComfact");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention1Facture
		{
			get { return private_sMention1Facture; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention1Facture)
				{
					// Invoice mention text is limited to 65536 characters and cut silently beyond
					// that.
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention1Facture = value;
					AjouteHistoriqueModification("private_sMention1Facture");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention1Avoir
		{
			get { return private_sMention1Avoir; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention1Avoir)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention1Avoir = value;
					AjouteHistoriqueModification("private_sMention1Avoir");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention2
		{
			get { return private_sMention2; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention2)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention2 = value;
					AjouteHistoriqueModification("private_sMention2");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention3
		{
			get { return private_sMention3; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention3)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention3 = value;
					AjouteHistoriqueModification("private_sMention3");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention4
		{
			get { return private_sMention4; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention4)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention4 = value;
					AjouteHistoriqueModification("private_sMention4");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention5
		{
			get { return private_sMention5; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention5)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention5 = value;
					AjouteHistoriqueModification("private_sMention5");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention6
		{
			get { return private_sMention6; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention6)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention6 = value;
					AjouteHistoriqueModification("private_sMention6");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention7
		{
			get { return private_sMention7; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention7)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention7 = value;
					AjouteHistoriqueModification("private_sMention7");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention8
		{
			get { return private_sMention8; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention8)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention8 = value;
					AjouteHistoriqueModification("private_sMention8");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention9
		{
			get { return private_sMention9; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention9)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention9 = value;
					AjouteHistoriqueModification("private_sMention9");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMention10
		{
			get { return private_sMention10; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMention10)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMention10 = value;
					AjouteHistoriqueModification("private_sMention10");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMentionpied1
		{
			get { return private_sMentionpied1; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMentionpied1)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMentionpied1 = value;
					AjouteHistoriqueModification("private_sMentionpied1");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:65536
		/// </summary>
		
		public string sMentionpied2
		{
			get { return private_sMentionpied2; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMentionpied2)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 65536)
						value = value.Substring(0, 65536);
					private_sMentionpied2 = value;
					AjouteHistoriqueModification("private_sMentionpied2");
				}
			}
		}

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		
		public int iProdcpta
		{
			get { return private_iProdcpta; }
			set
			{
				// No range or list check is made, so any int is stored. History is written only on
				// a real change.
				if (value != private_iProdcpta)
				{
					private_iProdcpta = value;
					AjouteHistoriqueModification("private_iProdcpta");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sEnvProdcpta
		{
			get { return private_sEnvProdcpta; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEnvProdcpta)
				{
					// Cut to 100 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sEnvProdcpta = value;
					AjouteHistoriqueModification("private_sEnvProdcpta");
				}
			}
		}

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:16
		/// Boite list validée: false
		/// </summary>
		
		public int iProdpaie
		{
			get { return private_iProdpaie; }
			set
			{
				// No range or list check is made, so any int is stored. History is written only on
				// a real change.
				if (value != private_iProdpaie)
				{
					private_iProdpaie = value;
					AjouteHistoriqueModification("private_iProdpaie");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sEnvProdpaie
		{
			get { return private_sEnvProdpaie; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEnvProdpaie)
				{
					// Cut to 100 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sEnvProdpaie = value;
					AjouteHistoriqueModification("private_sEnvProdpaie");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sPrefixeGi
		{
			get { return private_sPrefixeGi; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sPrefixeGi)
				{
					// Prefixes are cut to 10 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sPrefixeGi = value;
					AjouteHistoriqueModification("private_sPrefixeGi");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sPrefixeCpta
		{
			get { return private_sPrefixeCpta; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sPrefixeCpta)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sPrefixeCpta = value;
					AjouteHistoriqueModification("private_sPrefixeCpta");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:10
		/// </summary>
		
		public string sPrefixePaie
		{
			get { return private_sPrefixePaie; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sPrefixePaie)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sPrefixePaie = value;
					AjouteHistoriqueModification("private_sPrefixePaie");
				}
			}
		}

		/// <summary>
		/// Chaîne Date au format jj/mm/aaaa 
		/// Taille max de la chaîne:8
		/// </summary>
		
		public string dDateValidcomptaaux
		{
			get { return private_dDateValidcomptaaux; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_dDateValidcomptaaux)
				{
					// Empty clears the date. Anything else must be a valid JJMMAAAA date, or the
					// exception is raised before any state changes.
					if (!string.IsNullOrEmpty(value) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.JJMMAAAA)))
						throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de la validation de la comptabilité auxiliaire du cabinet.) ");
					private_dDateValidcomptaaux = value;
					AjouteHistoriqueModification("private_dDateValidcomptaaux");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sTexte1
		{
			get { return private_sTexte1; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTexte1)
				{
					// Free text cut to 100 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sTexte1 = value;
					AjouteHistoriqueModification("private_sTexte1");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sTexte2
		{
			get { return private_sTexte2; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTexte2)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sTexte2 = value;
					AjouteHistoriqueModification("private_sTexte2");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sTexte3
		{
			get { return private_sTexte3; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTexte3)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sTexte3 = value;
					AjouteHistoriqueModification("private_sTexte3");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sListe1
		{
			get { return private_sListe1; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sListe1)
				{
					// Stored as plain text up to 100 characters. No list check is made here.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sListe1 = value;
					AjouteHistoriqueModification("private_sListe1");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sListe2
		{
			get { return private_sListe2; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sListe2)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sListe2 = value;
					AjouteHistoriqueModification("private_sListe2");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sMChiffre1
		{
			get { return private_sMChiffre1; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMChiffre1)
				{
					// Although the name suggests a figure, this is a string of up to 100
					// characters with no numeric check.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sMChiffre1 = value;
					AjouteHistoriqueModification("private_sMChiffre1");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sMChiffre2
		{
			get { return private_sMChiffre2; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMChiffre2)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sMChiffre2 = value;
					AjouteHistoriqueModification("private_sMChiffre2");
				}
			}
		}

		/// <summary>
		/// Nombre  
		/// Taille max de la chaîne:70
		/// </summary>
		
		public long idJrnEcartreglement
		{
			get { return private_idJrnEcartreglement; }
			set
			{
				// Any long is accepted, with zero as the initial value. A change is logged only
				// when the value differs.
				if (value != private_idJrnEcartreglement)
				{
					private_idJrnEcartreglement = value;
					AjouteHistoriqueModification("private_idJrnEcartreglement");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sCompteCodeCharge
		{
			get { return private_sCompteCodeCharge; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCompteCodeCharge)
				{
					// Account codes here allow 100 characters, unlike the 13-character supplier
					// account fields.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sCompteCodeCharge = value;
					AjouteHistoriqueModification("private_sCompteCodeCharge");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sCompteCodeProduit
		{
			get { return private_sCompteCodeProduit; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCompteCodeProduit)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sCompteCodeProduit = value;
					AjouteHistoriqueModification("private_sCompteCodeProduit");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sPaysCode
		{
			get { return private_sPaysCode; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sPaysCode)
				{
					// The country code is stored as free text up to 100 characters, with no check
					// against a list.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sPaysCode = value;
					AjouteHistoriqueModification("private_sPaysCode");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sEnvGescom
		{
			get { return private_sEnvGescom; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEnvGescom)
				{
					// Cut to 100 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sEnvGescom = value;
					AjouteHistoriqueModification("private_sEnvGescom");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:255
		/// </summary>
		
		public string sLienExtraitcpt
		{
			get { return private_sLienExtraitcpt; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sLienExtraitcpt)
				{
					// The link is cut to 255 characters. A longer link is stored truncated, with
					// no error.
					if (!string.IsNullOrEmpty(value) && value.Length > 255)
						value = value.Substring(0, 255);
					private_sLienExtraitcpt = value;
					AjouteHistoriqueModification("private_sLienExtraitcpt");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sLienLibelleExtraitcpt
		{
			get { return private_sLienLibelleExtraitcpt; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sLienLibelleExtraitcpt)
				{
					// Cut to 100 characters. The link itself allows 255 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sLienLibelleExtraitcpt = value;
					AjouteHistoriqueModification("private_sLienLibelleExtraitcpt");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:20
		/// </summary>
		
		public string sSectAnaFrais
		{
			get { return private_sSectAnaFrais; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sSectAnaFrais)
				{
					// Cut to 20 characters, the same size as sSectAna.
					if (!string.IsNullOrEmpty(value) && value.Length > 20)
						value = value.Substring(0, 20);
					private_sSectAnaFrais = value;
					AjouteHistoriqueModification("private_sSectAnaFrais");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sJrnIdFrais
		{
			get { return private_sJrnIdFrais; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sJrnIdFrais)
				{
					// Stored as text of up to 100 characters, although the other journal fields
					// are 4 characters long.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sJrnIdFrais = value;
					AjouteHistoriqueModification("private_sJrnIdFrais");
				}
			}
		}

		/// <summary>
		/// Nombre  
		/// Taille max de la chaîne:300
		/// </summary>
		
		public long idAdrProduction
		{
			get { return private_idAdrProduction; }
			set
			{
				// Any long is accepted, with zero as the initial value. A change is logged only
				// when the value differs.
				if (value != private_idAdrProduction)
				{
					private_idAdrProduction = value;
					AjouteHistoriqueModification("private_idAdrProduction");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sEnvNomadecpta
		{
			get { return private_sEnvNomadecpta; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEnvNomadecpta)
				{
					// Cut to 100 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sEnvNomadecpta = value;
					AjouteHistoriqueModification("private_sEnvNomadecpta");
				}
			}
		}

		/// <summary>
		/// Date au format aaaammjj 
		/// Taille max de la chaîne:400
		/// </summary>
		
		public DateTime timestpPsync
		{
			get { return private_timestpPsync; }
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and is not logged. The field starts as DateTime.MinValue
				// because it has no initializer.
				if (value != private_timestpPsync)
				{
					private_timestpPsync = value;
					AjouteHistoriqueModification("private_timestpPsync");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:35
		/// </summary>
		
		public string sIcs
		{
			get { return private_sIcs; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sIcs)
				{
					// Cut to 35 characters, the declared size of SOC_ICS.
					if (!string.IsNullOrEmpty(value) && value.Length > 35)
						value = value.Substring(0, 35);
					private_sIcs = value;
					AjouteHistoriqueModification("private_sIcs");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// </summary>
		
		public string sCptFours
		{
			get { return private_sCptFours; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCptFours)
				{
					// Account codes are cut to 13 characters. For example, a 15-character code
					// keeps its first 13 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 13)
						value = value.Substring(0, 13);
					private_sCptFours = value;
					AjouteHistoriqueModification("private_sCptFours");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// </summary>
		
		public string sCptCollectifFours
		{
			get { return private_sCptCollectifFours; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCptCollectifFours)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 13)
						value = value.Substring(0, 13);
					private_sCptCollectifFours = value;
					AjouteHistoriqueModification("private_sCptCollectifFours");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// </summary>
		
		public string sCptHaFours
		{
			get { return private_sCptHaFours; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCptHaFours)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 13)
						value = value.Substring(0, 13);
					private_sCptHaFours = value;
					AjouteHistoriqueModification("private_sCptHaFours");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:13
		/// </summary>
		
		public string sCptTvaFours
		{
			get { return private_sCptTvaFours; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCptTvaFours)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 13)
						value = value.Substring(0, 13);
					private_sCptTvaFours = value;
					AjouteHistoriqueModification("private_sCptTvaFours");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:4
		/// </summary>
		
		public string sJrnIdHa
		{
			get { return private_sJrnIdHa; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sJrnIdHa)
				{
					// Same 4-character limit as the other journal identifier, sJrnIdJv.
					if (!string.IsNullOrEmpty(value) && value.Length > 4)
						value = value.Substring(0, 4);
					private_sJrnIdHa = value;
					AjouteHistoriqueModification("private_sJrnIdHa");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sMegIdentifiantsite
		{
			get { return private_sMegIdentifiantsite; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMegIdentifiantsite)
				{
					// Cut to 100 characters with no format check.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sMegIdentifiantsite = value;
					AjouteHistoriqueModification("private_sMegIdentifiantsite");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sMegPassword
		{
			get { return private_sMegPassword; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMegPassword)
				{
					// Stored and logged like any other text column, cut to 100 characters.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sMegPassword = value;
					AjouteHistoriqueModification("private_sMegPassword");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sMegUrlservice
		{
			get { return private_sMegUrlservice; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMegUrlservice)
				{
					// Cut to 100 characters. No URL format check is made.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sMegUrlservice = value;
					AjouteHistoriqueModification("private_sMegUrlservice");
				}
			}
		}

		/// <summary>
		/// Chaîne 
		/// Taille max de la chaîne:100
		/// </summary>
		
		public string sMegEmail
		{
			get { return private_sMegEmail; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
				if (value != private_sMegEmail)
				{
					// Cut to 100 characters. No e-mail format check is made.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sMegEmail = value;
					AjouteHistoriqueModification("private_sMegEmail");
				}
			}
		}

		/// <summary>
		/// Numérique 
		/// Taille max de la chaîne:700
		/// Boite list validée: false
		/// </summary>
		
		public int iAvac
		{
			get { return private_iAvac; }
			set
			{
				// Any int is accepted, with no range check. Only a different value logs a change.
				if (value != private_iAvac)
				{
					private_iAvac = value;
					AjouteHistoriqueModification("private_iAvac");
				}
			}
		}

		#endregion
    }

}
