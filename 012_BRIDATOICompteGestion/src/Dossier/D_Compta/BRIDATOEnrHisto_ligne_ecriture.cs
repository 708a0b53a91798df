using System;
using System.ComponentModel.DataAnnotations;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Classe BRIDATOEnr.
    /// </summary>
    [BRIDATOAttributTableBdd("HISTO_LIGNE_ECRITURE", false, false)]
    public class BRIDATOEnrHisto_ligne_ecriture : BRIDATOEnr
    {
        /// <summary>
        /// Initialize une nouvelle instance de la classe Enregistement de BRIDATOTable HISTO_LIGNE_ECRITURE.
        /// </summary>
        public BRIDATOEnrHisto_ligne_ecriture() : base()
        { }

        /// <summary>
        /// Récupère le type BRIDATOTable.
        /// </summary>
        /// <returns>Le type BRIDATOTable</returns>
        public override Type getTypeBRIDATOTable()
        {
            // The base class uses this to tie the record to its table class; it must name the
            // table class that handles HISTO_LIGNE_ECRITURE.
            return typeof(BRIDATOTableHisto_ligne_ecriture);
        }

        /// <summary>
        /// Surcharge du ToString pour avoir la clé primaire.
        /// </summary>
        /// <returns>La chaîne de caractère.</returns>
        public override string ToString()
        {
            // Only the primary key is shown, so two records with the same iId print the same text
            // even if their other fields differ.
            return $"{iId}";
        }

    // ######  Variables  #####

        #region Variables

        /// <summary>Instancie un nouveau champ iId de type Int32.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false)]
        private Int32 private_iId;

        /// <summary>Instancie un nouveau champ iJour de type Byte.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_JOUR", false, "0", true, false)]
        private Byte private_iJour;

        /// <summary>Instancie un nouveau champ iOrdre de type Int16.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_ORDRE", false, "0", true, false)]
        private Int16 private_iOrdre;

        /// <summary>Instancie un nouveau champ sPiece de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_PIECE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 16)]
        private String private_sPiece = "";

        /// <summary>Instancie un nouveau champ sLib de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 50)]
        private String private_sLib = "";

        /// <summary>Instancie un nouveau champ rDebOrg de type Float.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_DEB_ORG", false, "0", true, false)]
        private Double private_rDebOrg;

        /// <summary>Instancie un nouveau champ rCreOrg de type Float.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_CRE_ORG", false, "0", true, false)]
        private Double private_rCreOrg;

        /// <summary>Instancie un nouveau champ rDebPiv de type Float.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_DEB_PIV", false, "0", true, false)]
        private Double private_rDebPiv;

        /// <summary>Instancie un nouveau champ rCrePiv de type Float.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_CRE_PIV", false, "0", true, false)]
        private Double private_rCrePiv;

        /// <summary>Instancie un nouveau champ bConv de type Boolean.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_CONV", false, "false", true, false)]
        private Boolean private_bConv;

        /// <summary>Instancie un nouveau champ sLet de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_LET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 2)]
        private String private_sLet = "";

        /// <summary>Instancie un nouveau champ bLetp1 de type Boolean.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_LETP1", false, "false", true, false)]
        private Boolean private_bLetp1;

        /// <summary>Instancie un nouveau champ dRapp de type DateTime.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_RAPP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private DateTime private_dRapp;

        /// <summary>Instancie un nouveau champ iHeCode de type Int32.</summary>
        [BRIDATOAttributRubriqueBdd("HE_CODE", false, "0", true, false)]
        private Int32 private_iHeCode;

        /// <summary>Instancie un nouveau champ rQte de type Float.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_QTE", false, "0", true, false)]
        private Double private_rQte;

        /// <summary>Instancie un nouveau champ sUnite de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_UNITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 1)]
        private String private_sUnite = "";

        /// <summary>Instancie un nouveau champ sCptCode de type String.</summary>
        [BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 13)]
        private String private_sCptCode = "";

        /// <summary>Instancie un nouveau champ sTvaCode de type String.</summary>
        [BRIDATOAttributRubriqueBdd("TVA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 16)]
        private String private_sTvaCode = "";

        /// <summary>Instancie un nouveau champ sGed de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_GED", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 32)]
        private String private_sGed = "";

        /// <summary>Instancie un nouveau champ iRbqCode de type Int32.</summary>
        [BRIDATOAttributRubriqueBdd("RBQ_CODE", false, "0", true, false)]
        private Int32 private_iRbqCode;

        /// <summary>Instancie un nouveau champ sUnCode de type String.</summary>
        [BRIDATOAttributRubriqueBdd("UN_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 5)]
        private String private_sUnCode = "";

        /// <summary>Instancie un nouveau champ rTaux de type Float.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_TAUX", false, "1", true, false)]
        private Double private_rTaux;

        /// <summary>Instancie un nouveau champ sUrl de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_URL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 255)]
        private String private_sUrl = "";

        /// <summary>Instancie un nouveau champ sNote de type Memo.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_NOTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false)]
        private String private_sNote = "";

        /// <summary>Instancie un nouveau champ sRegl de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_REGL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 1)]
        private String private_sRegl = "";

        /// <summary>Instancie un nouveau champ dDateTva de type DateTime.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_DATE_TVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private DateTime private_dDateTva;

        /// <summary>Instancie un nouveau champ bLetPartiel de type Boolean.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_LET_PARTIEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false)]
        private Boolean private_bLetPartiel;

        /// <summary>Instancie un nouveau champ sFacture de type String.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_FACTURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 2, 20)]
        private String private_sFacture = "";

        /// <summary>Instancie un nouveau champ rQte2 de type Float.</summary>
        [BRIDATOAttributRubriqueBdd("HLE_QTE2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 2, 0)]
        private Double private_rQte2;

        /// <summary>Instancie un nouveau champ sUnCode2 de type String.</summary>
        [BRIDATOAttributRubriqueBdd("UN_CODE2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 2, 5)]
        private String private_sUnCode2 = "";

        #endregion

    // ######  Accesseurs  #####

        #region Accesseurs

        /// <summary>
        /// CODE (Valeur numérique intégrée de la Table) : api clé primaire de la Table.
        /// </summary>
        public Int32 iId
        {
            get
            {
                return private_iId;
            }

            set
            {
                // Assigning the value already held does nothing, so no history entry is added and
                // the record is not marked as changed.
                if (value != private_iId)
                {
                    private_iId = value;
                    // The history key is the private field's name as a string literal; renaming
                    // the field without changing this text breaks the link between the entry and
                    // the field.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// JOUR : saisir un n° de jour.
        /// </summary>
        public Byte iJour
        {
            get
            {
                return private_iJour;
            }

            // A Byte, so only 0 to 255 can be held; a larger int has to be cast by the caller
            // before it gets here.
            set
            {
                if (value != private_iJour)
                {
                    private_iJour = value;
                    AjouteHistoriqueModification("private_iJour");
                }
            }
        }

        /// <summary>
        /// Numéro d'ordre : saisir un N° d'ordre.
        /// </summary>
        public Int16 iOrdre
        {
            get
            {
                return private_iOrdre;
            }

            // Int16 holds -32768 to 32767; the column default is "0".
            set
            {
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }

        /// <summary>
        /// Numéro de pièce (facultatif) : saisir un numéro de pièce.
        /// </summary>
        public String sPiece
        {
            get
            {
                return private_sPiece;
            }

            set
            {
                // Null and empty input are both stored as "", so this property never returns null
                // and null and "" count as the same value.
                if (string.IsNullOrEmpty(value))
                    value = "";

                // The comparison runs before trimming. If "ABCDEFGHIJKLMNOP" (16 chars) is stored
                // and a 17-char string starting with it is assigned, the two differ, the trimmed
                // result equals the stored value, and a history entry is still added.
                if (value != private_sPiece)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 16 matches the length in the field's column attribute; change both
                        // together.
                        if (value.Length > 16)
                            value = value.Substring(0, 16);
                    }

                    // The stored value is the trimmed one, so reading back a 20-char input gives
                    // its first 16 chars.
                    private_sPiece = value;

                    // Recorded after the assignment, so the history sees the new, trimmed value in
                    // the field.
                    AjouteHistoriqueModification("private_sPiece");
                }
            }
        }

        /// <summary>
        /// Libellé : saisir un libellé.
        /// </summary>
        public String sLib
        {
            get
            {
                return private_sLib;
            }

            set
            {
                // Null becomes "", as in every string setter here, so null cannot be written
                // through this property.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLib)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Truncated to 50 chars, the column length: a 60-char label keeps chars 0
                        // to 49 and loses the rest silently, with no error.
                        if (value.Length > 50)
                            value = value.Substring(0, 50);
                    }

                    private_sLib = value;

                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        /// <summary>
        /// Montant débit : saisir un montant débit. La saisie du montant débit correspond nécessairement à une saisie en monnaie d'origine.
        /// </summary>
        public Double rDebOrg
        {
            get
            {
                return private_rDebOrg;
            }

            set
            {
                // Double uses exact equality here, so 0.1 + 0.2 assigned over a stored 0.3 counts
                // as a change and adds a history entry.
                if (value != private_rDebOrg)
                {
                    private_rDebOrg = value;
                    AjouteHistoriqueModification("private_rDebOrg");
                }
            }
        }

        /// <summary>
        /// Montant crédit : saisir un montant crédit. La saisie du montant crédit correspond nécessairement à une saisie en monnaie d'origine.
        /// </summary>
        public Double rCreOrg
        {
            get
            {
                return private_rCreOrg;
            }

            set
            {
                if (value != private_rCreOrg)
                {
                    private_rCreOrg = value;
                    AjouteHistoriqueModification("private_rCreOrg");
                }
            }
        }

        /// <summary>
        /// Montant débit : montant débit en monnaie de référence.
        /// </summary>
        public Double rDebPiv
        {
            get
            {
                return private_rDebPiv;
            }

            set
            {
                // The debit in the reference currency is set on its own; nothing here keeps it in
                // step with rDebOrg or rTaux.
                if (value != private_rDebPiv)
                {
                    private_rDebPiv = value;
                    AjouteHistoriqueModification("private_rDebPiv");
                }
            }
        }

        /// <summary>
        /// Montant crédit : montant crédit en monnaie de référence.
        /// </summary>
        public Double rCrePiv
        {
            get
            {
                return private_rCrePiv;
            }

            set
            {
                if (value != private_rCrePiv)
                {
                    private_rCrePiv = value;
                    AjouteHistoriqueModification("private_rCrePiv");
                }
            }
        }

        /// <summary>
        /// Montant converti : 'in' : le montant a été converti dans la monnaie de référence.
        /// </summary>
        public Boolean bConv
        {
            get
            {
                return private_bConv;
            }

            set
            {
                // A plain bool; no other field is touched when it changes.
                if (value != private_bConv)
                {
                    private_bConv = value;
                    AjouteHistoriqueModification("private_bConv");
                }
            }
        }

        /// <summary>
        /// Code lettrage partiel : saisir un code lettrage partiel 1.
        /// </summary>
        public String sLet
        {
            get
            {
                return private_sLet;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLet)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Only 2 chars are kept; "ABC" becomes "AB".
                        if (value.Length > 2)
                            value = value.Substring(0, 2);
                    }

                    private_sLet = value;

                    AjouteHistoriqueModification("private_sLet");
                }
            }
        }

        /// <summary>
        /// Lettré partiel : 'in' : lettrage partiel.
        /// </summary>
        public Boolean bLetp1
        {
            get
            {
                return private_bLetp1;
            }

            set
            {
                if (value != private_bLetp1)
                {
                    private_bLetp1 = value;
                    AjouteHistoriqueModification("private_bLetp1");
                }
            }
        }

        /// <summary>
        /// Date rapprochement : date du rapprochement.
        /// </summary>
        public DateTime dRapp
        {
            get
            {
                return private_dRapp;
            }

            set
            {
                // DateTime equality compares ticks, so the same day with another time of day
                // counts as a change. An unset value holds DateTime.MinValue.
                if (value != private_dRapp)
                {
                    private_dRapp = value;
                    AjouteHistoriqueModification("private_dRapp");
                }
            }
        }

        /// <summary>
        /// Code historique : indiquer le code de l'historique choisi.
        /// </summary>
        public Int32 iHeCode
        {
            get
            {
                return private_iHeCode;
            }

            set
            {
                if (value != private_iHeCode)
                {
                    private_iHeCode = value;
                    AjouteHistoriqueModification("private_iHeCode");
                }
            }
        }

        /// <summary>
        /// Quantité : saisir la quantité.
        /// </summary>
        public Double rQte
        {
            get
            {
                return private_rQte;
            }

            set
            {
                if (value != private_rQte)
                {
                    private_rQte = value;
                    AjouteHistoriqueModification("private_rQte");
                }
            }
        }

        /// <summary>
        /// Colonne de saisie de la quantité : saisir la colonne de quantité sur laquelle sera rangée la quantité. (voir bloc-note mock-up)
        /// </summary>
        public String sUnite
        {
            get
            {
                return private_sUnite;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sUnite)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // One char only; "KG" is stored as "K".
                        if (value.Length > 1)
                            value = value.Substring(0, 1);
                    }

                    private_sUnite = value;

                    AjouteHistoriqueModification("private_sUnite");
                }
            }
        }

        /// <summary>
        /// Code compte : saisir le code du compte.
        /// </summary>
        public String sCptCode
        {
            get
            {
                return private_sCptCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sCptCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 13 chars, the CPT_CODE column length; a longer account code is cut, not
                        // rejected.
                        if (value.Length > 13)
                            value = value.Substring(0, 13);
                    }

                    private_sCptCode = value;

                    AjouteHistoriqueModification("private_sCptCode");
                }
            }
        }

        /// <summary>
        /// Code TVA : indiquer le code tva.
        /// </summary>
        public String sTvaCode
        {
            get
            {
                return private_sTvaCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sTvaCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 16)
                            value = value.Substring(0, 16);
                    }

                    private_sTvaCode = value;

                    AjouteHistoriqueModification("private_sTvaCode");
                }
            }
        }

        /// <summary>
        /// Fichier Annexe : saisir le nom du fichier lié GED.
        /// </summary>
        public String sGed
        {
            get
            {
                return private_sGed;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sGed)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 32 chars, the HLE_GED column length.
                        if (value.Length > 32)
                            value = value.Substring(0, 32);
                    }

                    private_sGed = value;

                    AjouteHistoriqueModification("private_sGed");
                }
            }
        }

        /// <summary>
        /// Code banque : indiquer le code de la banque.
        /// </summary>
        public Int32 iRbqCode
        {
            get
            {
                return private_iRbqCode;
            }

            set
            {
                if (value != private_iRbqCode)
                {
                    private_iRbqCode = value;
                    AjouteHistoriqueModification("private_iRbqCode");
                }
            }
        }

        /// <summary>
        /// Code unité : indiquer le code de l'unité.
        /// </summary>
        public String sUnCode
        {
            get
            {
                return private_sUnCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sUnCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 5)
                            value = value.Substring(0, 5);
                    }

                    private_sUnCode = value;

                    AjouteHistoriqueModification("private_sUnCode");
                }
            }
        }

        /// <summary>
        /// Taux : indiquer le taux.
        /// </summary>
        public Double rTaux
        {
            get
            {
                return private_rTaux;
            }

            set
            {
                // The column default is "1" while the field starts at 0 in a new instance, so a
                // record built in code reads 0 until a value is assigned.
                if (value != private_rTaux)
                {
                    private_rTaux = value;
                    AjouteHistoriqueModification("private_rTaux");
                }
            }
        }

        /// <summary>
        /// Url : saisir l'url liée (Ouvert par Compl&amp;Url/Ouvrir Url).
        /// </summary>
        public String sUrl
        {
            get
            {
                return private_sUrl;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sUrl)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 255 chars, the HLE_URL column length.
                        if (value.Length > 255)
                            value = value.Substring(0, 255);
                    }

                    private_sUrl = value;

                    AjouteHistoriqueModification("private_sUrl");
                }
            }
        }

        /// <summary>
        /// Note : enregistrer le Compl&amp;Url.
        /// </summary>
        public String sNote
        {
            get
            {
                return private_sNote;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sNote)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > Int32.MaxValue)
                            value = value.Substring(0, Int32.MaxValue - 1);
                    }

                    private_sNote = value;

                    AjouteHistoriqueModification("private_sNote");
                }
            }
        }

        /// <summary>
        /// Règlement : saisir le type de règlement (* Libre : type normal * Remises : ne pas prendre en compte (spécifiques commerciaux) * Créance : pour le lettrage immédiat (créances à la signature du devis).
        /// </summary>
        public String sRegl
        {
            get
            {
                return private_sRegl;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sRegl)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // One char, as for sUnite.
                        if (value.Length > 1)
                            value = value.Substring(0, 1);
                    }

                    private_sRegl = value;

                    AjouteHistoriqueModification("private_sRegl");
                }
            }
        }

        /// <summary>
        /// Date de paiement : date limite (réelle) de dépôt des effets pour que vous puissiez encaisser votre lettre de change pour les factures (pièces).
        /// </summary>
        public DateTime dDateTva
        {
            get
            {
                return private_dDateTva;
            }

            set
            {
                // Same tick comparison as dRapp.
                if (value != private_dDateTva)
                {
                    private_dDateTva = value;
                    AjouteHistoriqueModification("private_dDateTva");
                }
            }
        }

        /// <summary>
        /// Lettré partiel : lettrage partiel.
        /// </summary>
        public Boolean bLetPartiel
        {
            get
            {
                return private_bLetPartiel;
            }

            set
            {
                if (value != private_bLetPartiel)
                {
                    private_bLetPartiel = value;
                    AjouteHistoriqueModification("private_bLetPartiel");
                }
            }
        }

        /// <summary>
        /// N° de facture : saisir un numéro de facture.
        /// </summary>
        public String sFacture
        {
            get
            {
                return private_sFacture;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sFacture)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 20 chars. The column attribute for HLE_FACTURE carries 2 where most
                        // fields here carry 1.
                        if (value.Length > 20)
                            value = value.Substring(0, 20);
                    }

                    private_sFacture = value;

                    AjouteHistoriqueModification("private_sFacture");
                }
            }
        }

        /// <summary>
        /// Quantité2 : saisir une quantité en seconde colonne.
        /// </summary>
        public Double rQte2
        {
            get
            {
                return private_rQte2;
            }

            set
            {
                // Exact Double comparison, as for rQte.
                if (value != private_rQte2)
                {
                    private_rQte2 = value;
                    AjouteHistoriqueModification("private_rQte2");
                }
            }
        }

        /// <summary>
        /// Unité 2 : saisir l'unité relative à la quantité2.
        /// </summary>
        public String sUnCode2
        {
            get
            {
                return private_sUnCode2;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sUnCode2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 5 chars, the same limit as sUnCode.
                        if (value.Length > 5)
                            value = value.Substring(0, 5);
                    }

                    private_sUnCode2 = value;

                    AjouteHistoriqueModification("private_sUnCode2");
                }
            }
        }    
        #endregion
    }
}
