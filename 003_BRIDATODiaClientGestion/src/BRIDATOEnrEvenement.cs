/*
 * Holds one row of the EVENEMENT table as private fields, each bound to a database column by an
 * attribute, and exposes every field through a property whose setter checks the incoming value
 * before storing it. All setters follow the same path: blank strings are turned into "", the new
 * value is compared with the stored one, date and time strings are validated, over-long strings
 * are cut to the column length, and only then is the field written and
 * AjouteHistoriqueModification from BRIDATOEnr called with the private field's name. An unchanged
 * value therefore leaves both the field and the change history alone. Links to addresses,
 * correspondents and collaborators are held as record objects, while several other codes and ids
 * are kept as plain strings or numbers with no link check.
 */
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Binds the class to the EVENEMENT table. In the field attributes below, the last argument of
    /// each string column equals the length its setter truncates to (10 for EXO_CODE, 250 for
    /// EVE_TEL_REPONSE, 30 for EVE_GSM_REPONSE, 14 for the EVE_DATEHEURE_* columns), so a change to
    /// one should be mirrored in the other.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("EVENEMENT", false)]
    public class BRIDATOEnrEvenement : BRIDATO.SQL.BRIDATOEnr
    {
        // Attention : Ne pas modifier ce code manuellement car il est généré automatiquement .
        #region attributs de classe

 
 

        /**
         * Evenement  ( id de l'évènement unique ) (EVE_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 0)]
        private long private_idId;


        /**
         * clef externe , adresses : ADRESSE.ADR_ID (EVENEMENT.ADR_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("adresses", "EVENEMENT.ADR_ID", "ADRESSE.ADR_ID", 0 , 8)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrAdresse private_oAdresse;


        /**
         * ( exploitation code ) (EXO_CODE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EXO_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 10)]
        private string private_sExoCode = "";


        /**
         * clef externe , corresps : CORRESP.COR_ID (EVENEMENT.COR_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("corresps", "EVENEMENT.COR_ID", "CORRESP.COR_ID", 0 , 8)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrCorresp private_oCorresp;


        /**
         * date saisie  ( YYYYMMDD ) (EVE_DATE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_DATE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 8)]
        private string private_dDate = "";


        /**
         * heure de saisie ( hhmm ) (EVE_HEURE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_HEURE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 4)]
        private string private_hHeure = "";


        /**
         * durée totale  ( EVE_DUREE ) (EVE_DUREE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_DUREE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 0)]
        private double private_r;

 
        /**
         * Etat des évènements ( EVE_I_ETAT ) (EVE_I_ETAT)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_I_ETAT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 0)]
        private int private_iEtat;


        /**
         * Catégorie des évènements ( EVE_I_CATEGORIE ) (EVE_I_CATEGORIE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_I_CATEGORIE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 0)]
        private int private_iCategorie;


        /**
         * QUALIFEVE_ID_N1 (QUALIFEVE_ID_N1)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("QUALIFEVE_ID_N1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 0)]
        private long private_idQualifeveN1;


        /**
         * QUALIFEVE_ID_N2 (QUALIFEVE_ID_N2)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("QUALIFEVE_ID_N2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 12, 0)]
        private long private_idQualifeveN2;


        /**
         * QUALIFEVE_ID_N3 (QUALIFEVE_ID_N3)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("QUALIFEVE_ID_N3", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 12, 0)]
        private long private_idQualifeveN3;


        /**
         * Collaborateur  ( Code collab ) (COL_CODE)
         */
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("collabs", "EVENEMENT.COL_CODE", "COLLAB.COL_CODE", 0 , 8)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrCollab private_oCollab;


        /**
         * Collaborateur  ( Code collab Cloture ) (COL_CODE_TERMINE)
         */
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("collabsTERMINE", "EVENEMENT.COL_CODE_TERMINE", "COLLAB.COL_CODE", 0 , 8)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrCollab private_oCollabTERMINE;


        /**
         * Collaborateur  ( Code collab créateur ) (COL_CODE_CREAT)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_CREAT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 10)]
        private string private_sColCreat = "";


        /**
         * Collaborateur  ( Code date clôture  ) (EVE_DATE_TERMINE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_DATE_TERMINE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 8)]
        private string private_dDateTermine = "";


        /**
         * heure de clôture ( hhmm ) (EVE_HEURE_TERMINE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_HEURE_TERMINE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 4)]
        private string private_hHeureTermine = "";


        /**
         * Sens de l'évenement 0= entrant 1= sortant (EVE_I_SENS)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_I_SENS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 0)]
        private int private_iSens;


        /**
         * Téléphone répondeur (EVE_TEL_REPONSE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_TEL_REPONSE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 250)]
        private string private_sTelReponse = "";


        /**
         * Email répondeur (EVE_EMAIL_REPONSE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_EMAIL_REPONSE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 250)]
        private string private_sEmailReponse = "";


        /**
         * Fax répondeur (EVE_FAX_REPONSE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_FAX_REPONSE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 8, 250)]
        private string private_sFaxReponse = "";


        /**
         * Evenement ( lié  ) (EVE_B_LIE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_B_LIE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 9, 0)]
        private bool private_bLie;


        /**
         * Evenement ( BDC associé  ) (EVE_B_BDC)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_B_BDC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 9, 0)]
        private bool private_bBdc;


        /**
         * Date passage vu (état 2) (EVE_DATE_VU)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_DATE_VU", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 9, 8)]
        private string private_dDateVu = "";


        /**
         * Heure passage vu (état 2) (EVE_HEURE_VU)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_HEURE_VU", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 9, 4)]
        private string private_hHeureVu = "";


        /**
         * Collaborateur  ( Code collab passage vu ) (COL_CODE_VU)
         */
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("collabsVU", "EVENEMENT.COL_CODE_VU", "COLLAB.COL_CODE", 0 , 9)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrCollab private_oCollabVU;


        /**
         * Code de la priorité  (EVEPRIO_CODE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVEPRIO_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 37, 10)]
        private string private_sEveprio = "";


        /**
         * Code objectif ( liaison COMMERCE ) (MISS_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MISS_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 37, 0)]
        private long private_idMiss;


        /**
         * Code objectif ( liaison COMMERCE ) (MISS_CODE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MISS_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 37, 10)]
        private string private_sMiss = "";


        /**
         * code Collaborateur  ( CR Ouvert par ) (COL_CODE_OUVERT)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_OUVERT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 10)]
        private string private_sColOuvert = "";


        /**
         *  Evenement ( date heure de création du CR  ) (EVE_DATEHEURE_OUVERT)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_DATEHEURE_OUVERT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 40, 14)]
        private string private_dhDateheureOuvert = "";


        /**
         * Montant du CR  (EVE_M_MONTANT)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_M_MONTANT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 301, 0)]
        private decimal private_rMontant;


        /**
         * Portable du repondeur  (EVE_GSM_REPONSE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_GSM_REPONSE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 303, 30)]
        private string private_sGsmReponse = "";


        /**
         * Evenement ( date heure de création de la fiche action ) (EVE_DATEHEURE_CREATION)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_DATEHEURE_CREATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 450, 14)]
        private string private_dhDateheureCreation = "";


        /**
         * Date heure du premier contact → mise à jour par événement actif (CR ou RAPPEL) sur le contact (EVE_DATEHEURE_1ERCONTACT)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EVE_DATEHEURE_1ERCONTACT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 450, 14)]
        private string private_dhDateheure1ercontact = "";


        /**
         * code col du premier contact → mis à jour par evenement active (CR ou RAPPEL) sur le contact (COL_CODE_1ERCONTACT)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_1ERCONTACT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 450, 10)]
        private string private_sCol1ercontact = "";


        /**
         * Association (REL_ID)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("REL_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 470, 0)]
        private long private_idRel;


        /**
         * code campagne lié (CAMP_CODE)
         */
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CAMP_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 515, 10)]
        private string private_sCampCode = "";
 
        #endregion
 
        #region constructeurs

        /**
         * constructeur
         */
        public BRIDATOEnrEvenement()
        {
        }
 
        #endregion

        #region setter/getter

        /**
         * @return la TABLE associée à l'enregistrement
         */
        override public System.Type getTypeBRIDATOTable()
        {
            // Returns only the Type of the table class paired with this record; no table instance
            // is created or touched here.
            return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableEvenement);
        }


        /**
        * @return toutes les rubriques clef de l'enregistrement , à surcharger pour les classes héritées
        */
        override public string ToString()
        {
            // Yields just the EVE_ID value as decimal digits, so a record whose id was never set
            // gives "0", and an id of 42 gives "42"; no other field appears in the text.
            return private_idId.ToString();
        }
 
        /**
         * Evenement  ( id de l'évènement unique ) (EVE_ID)
         */
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // The change is recorded only when the id really differs: going from 0 to 15 adds
                // one history entry, while setting 15 again afterwards adds nothing.
                if (value != this.private_idId )
                {
                    private_idId = value;
                    // The string passed is the private field's name, not the property or the
                    // column name; if the field is renamed, this literal must be renamed with it,
                    // as in every setter below.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }


        /**
         * clef externe , adresses : ADRESSE.ADR_ID (EVENEMENT.ADR_ID)
         */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrAdresse oAdresse
        {
            get
            {
                return private_oAdresse;
            }
            set
            {
                // The != test decides whether anything happens; assigning the object already held
                // records nothing, and null is accepted and clears the address link, which is then
                // recorded as a change.
                if (value != this.private_oAdresse )
                {
                    private_oAdresse = value;
                    AjouteHistoriqueModification("private_oAdresse");
                }
            }
        }


        /**
         * ( exploitation code ) (EXO_CODE)
         */
        public string sExoCode
        {
            get
            {
                return private_sExoCode;
            }
            set
            {
                // Null and "" are both turned into "", so a value set through this property is
                // never null, matching the field's "" initial value.
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // Comparing after the blank check means that setting null on a field that is
                // already "" records no change.
                if ( value != this.private_sExoCode )
                {
                    // Values longer than the 10-character column are cut rather than rejected:
                    // "ABCDEFGHIJKL" (12 characters) is stored as "ABCDEFGHIJ".
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 10 )
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sExoCode = value;
                    // The history entry is added only after the truncated value is stored, so the
                    // record and its change list stay in step.
                    AjouteHistoriqueModification("private_sExoCode");
                }
            }
        }


        /**
         * clef externe , corresps : CORRESP.COR_ID (EVENEMENT.COR_ID)
         */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrCorresp oCorresp
        {
            get
            {
                return private_oCorresp;
            }
            set
            {
                // Same rule as the address link: an identical object is ignored, null clears the
                // correspondent, and any other object replaces it and is recorded.
                if (value != this.private_oCorresp )
                {
                    private_oCorresp = value;
                    AjouteHistoriqueModification("private_oCorresp");
                }
            }
        }


        /**
         * date saisie  ( YYYYMMDD ) (EVE_DATE)
         */
        public string dDate
        {
            get
            {
                return private_dDate;
            }
            set
            {
                // A blank date is normalized first so that clearing the date skips validation
                // entirely.
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                if ( value != this.private_dDate )
                {
                    // Any non-empty value must pass BRIDATODate.DateValide in the AAAAMMJJ format;
                    // the exception is thrown before assignment, so on a rejected date the field
                    // and the change history keep their previous state.
                    if ( !String.IsNullOrEmpty(value) &&  !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ ) )
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (date de saisie) ");
                    }
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }


        /**
         * heure de saisie ( hhmm ) (EVE_HEURE)
         */
        public string hHeure
        {
            get
            {
                return private_hHeure;
            }
            set
            {
                // Same normalization as the date: null or "" clears the time without any format
                // check.
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                if ( value != this.private_hHeure )
                {
                    // An empty time is allowed. Any other value must pass BRIDATOHeure's HHMMSS
                    // format check, or the old value stays and an exception is thrown.
                    if ( !String.IsNullOrEmpty(value) &&  !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATO.Util.BRIDATOHeure.Format.HHMMSS ) )
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de saisie) ");
                    }
                    private_hHeure = value;
                    // Reached only when the time is empty or has passed the check above, so a
                    // rejected time never reaches the history.
                    AjouteHistoriqueModification("private_hHeure");
                }
            }
        }


        /**
         * durée totale  ( EVE_DUREE ) (EVE_DUREE)
         */
        public double r
        {
            get
            {
                return private_r;
            }
            set
            {
                // Plain double comparison: -0.0 equals 0.0, so switching between them records
                // nothing, while NaN never equals itself, so setting NaN records a change every
                // time it is assigned.
                if (value != this.private_r )
                {
                    private_r = value;
                    AjouteHistoriqueModification("private_r");
                }
            }
        }

 
        /**
         * Etat des évènements ( EVE_I_ETAT ) (EVE_I_ETAT)
         */
        public int iEtat
        {
            get
            {
                return private_iEtat;
            }
            set
            {
                // Any int is accepted; the setter applies no range or list check to the state
                // value.
                if (value != this.private_iEtat )
                {
                    private_iEtat = value;
                    AjouteHistoriqueModification("private_iEtat");
                }
            }
        }


        /**
         * Catégorie des évènements ( EVE_I_CATEGORIE ) (EVE_I_CATEGORIE)
         */
        public int iCategorie
        {
            get
            {
                return private_iCategorie;
            }
            set
            {
                // Like the state, the category takes any int without a range check; only a
                // differing value is stored and recorded.
                if (value != this.private_iCategorie )
                {
                    private_iCategorie = value;
                    AjouteHistoriqueModification("private_iCategorie");
                }
            }
        }


        /**
         * QUALIFEVE_ID_N1 (QUALIFEVE_ID_N1)
         */
        public long idQualifeveN1
        {
            get
            {
                return private_idQualifeveN1;
            }
            set
            {
                // The three QUALIFEVE ids are independent fields; setting one does not clear or
                // check the others.
                if (value != this.private_idQualifeveN1 )
                {
                    private_idQualifeveN1 = value;
                    AjouteHistoriqueModification("private_idQualifeveN1");
                }
            }
        }


        /**
         * QUALIFEVE_ID_N2 (QUALIFEVE_ID_N2)
         */
        public long idQualifeveN2
        {
            get
            {
                return private_idQualifeveN2;
            }
            set
            {
                if (value != this.private_idQualifeveN2 )
                {
                    private_idQualifeveN2 = value;
                    AjouteHistoriqueModification("private_idQualifeveN2");
                }
            }
        }


        /**
         * QUALIFEVE_ID_N3 (QUALIFEVE_ID_N3)
         */
        public long idQualifeveN3
        {
            get
            {
                return private_idQualifeveN3;
            }
            set
            {
                if (value != this.private_idQualifeveN3 )
                {
                    private_idQualifeveN3 = value;
                    AjouteHistoriqueModification("private_idQualifeveN3");
                }
            }
        }


        /**
         * Collaborateur  ( Code collab créateur ) (COL_CODE_CREAT)
         */
        public string sColCreat
        {
            get
            {
                return private_sColCreat;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // The creator is kept as a plain code string cut to 10 characters, unlike oCollab,
                // which holds a collaborator record object.
                if ( value != this.private_sColCreat )
                {
                    // For example, a 13-character code keeps only its first 10 characters.
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 10 )
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sColCreat = value;
                    AjouteHistoriqueModification("private_sColCreat");
                }
            }
        }


        /**
         * Collaborateur  ( Code collab ) (COL_CODE)
         */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrCollab oCollab
        {
            get
            {
                return private_oCollab;
            }
            set
            {
                // oCollab, oCollabTERMINE and oCollabVU share the BRIDATOEnrCollab type but are
                // separate fields with their own history names, so changing one leaves the others
                // as they were.
                if (value != this.private_oCollab )
                {
                    private_oCollab = value;
                    AjouteHistoriqueModification("private_oCollab");
                }
            }
        }


        /**
         * Collaborateur  ( Code collab Cloture ) (COL_CODE_TERMINE)
         */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrCollab oCollabTERMINE
        {
            get
            {
                return private_oCollabTERMINE;
            }
            set
            {
                // The closing collaborator can be set or cleared with null independently of
                // dDateTermine and hHeureTermine; no setter ties them together.
                if (value != this.private_oCollabTERMINE )
                {
                    private_oCollabTERMINE = value;
                    AjouteHistoriqueModification("private_oCollabTERMINE");
                }
            }
        }


        /**
         * Collaborateur  ( Code date clôture  ) (EVE_DATE_TERMINE)
         */
        public string dDateTermine
        {
            get
            {
                return private_dDateTermine;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // A blank closing date clears the field; everything else goes through the AAAAMMJJ
                // check below.
                if ( value != this.private_dDateTermine )
                {
                    // The check runs only when the value differs from the stored one, so
                    // re-assigning the same stored value neither validates nor throws.
                    if ( !String.IsNullOrEmpty(value) &&  !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ ) )
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (date de clôture) ");
                    }
                    private_dDateTermine = value;
                    AjouteHistoriqueModification("private_dDateTermine");
                }
            }
        }


        /**
         * heure de clôture ( hhmm ) (EVE_HEURE_TERMINE)
         */
        public string hHeureTermine
        {
            get
            {
                return private_hHeureTermine;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                if ( value != this.private_hHeureTermine )
                {
                    // Validated with the same HHMMSS check as hHeure; nothing here compares the
                    // closing time with the entry time or with dDateTermine, each setter judges
                    // its value alone.
                    if ( !String.IsNullOrEmpty(value) &&  !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATO.Util.BRIDATOHeure.Format.HHMMSS ) )
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de clôture) ");
                    }
                    private_hHeureTermine = value;
                    AjouteHistoriqueModification("private_hHeureTermine");
                }
            }
        }


        /**
         * Sens de l'évenement 0= entrant 1= sortant (EVE_I_SENS)
         */
        public int iSens
        {
            get
            {
                return private_iSens;
            }
            set
            {
                // The field description lists 0 and 1, but the setter accepts any int, so callers
                // must keep the value within that pair themselves.
                if (value != this.private_iSens )
                {
                    private_iSens = value;
                    AjouteHistoriqueModification("private_iSens");
                }
            }
        }


        /**
         * Téléphone répondeur (EVE_TEL_REPONSE)
         */
        public string sTelReponse
        {
            get
            {
                return private_sTelReponse;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // Phone, email and fax answer fields share one pattern: blank becomes "", and
                // longer text is cut to the 250-character column.
                if ( value != this.private_sTelReponse )
                {
                    // A 300-character value is stored as its first 250 characters with no
                    // exception.
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 250 )
                    {
                        value = value.Substring(0, 250);
                    }
                    private_sTelReponse = value;
                    AjouteHistoriqueModification("private_sTelReponse");
                }
            }
        }


        /**
         * Email répondeur (EVE_EMAIL_REPONSE)
         */
        public string sEmailReponse
        {
            get
            {
                return private_sEmailReponse;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // No email format check is made; only length is enforced.
                if ( value != this.private_sEmailReponse )
                {
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 250 )
                    {
                        value = value.Substring(0, 250);
                    }
                    private_sEmailReponse = value;
                    AjouteHistoriqueModification("private_sEmailReponse");
                }
            }
        }


        /**
         * Fax répondeur (EVE_FAX_REPONSE)
         */
        public string sFaxReponse
        {
            get
            {
                return private_sFaxReponse;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // Same 250-character cut as the phone and email fields, with no format check on
                // the fax number.
                if ( value != this.private_sFaxReponse )
                {
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 250 )
                    {
                        value = value.Substring(0, 250);
                    }
                    private_sFaxReponse = value;
                    AjouteHistoriqueModification("private_sFaxReponse");
                }
            }
        }


        /**
         * Evenement ( lié  ) (EVE_B_LIE)
         */
        public bool bLie
        {
            get
            {
                return private_bLie;
            }
            set
            {
                // Starts false; only a real flip between false and true is recorded.
                if (value != this.private_bLie )
                {
                    private_bLie = value;
                    AjouteHistoriqueModification("private_bLie");
                }
            }
        }


        /**
         * Evenement ( BDC associé  ) (EVE_B_BDC)
         */
        public bool bBdc
        {
            get
            {
                return private_bBdc;
            }
            set
            {
                // Independent of bLie; both flags can be set in any combination.
                if (value != this.private_bBdc )
                {
                    private_bBdc = value;
                    AjouteHistoriqueModification("private_bBdc");
                }
            }
        }


        /**
         * Date passage vu (état 2) (EVE_DATE_VU)
         */
        public string dDateVu
        {
            get
            {
                return private_dDateVu;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // The "seen" date follows the same rules as the entry and closing dates: blank
                // clears, otherwise it must be a valid AAAAMMJJ date.
                if ( value != this.private_dDateVu )
                {
                    // On failure the message names the state-2 date, which tells this exception
                    // apart from the other date setters.
                    if ( !String.IsNullOrEmpty(value) &&  !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ ) )
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (date passage état 2) ");
                    }
                    private_dDateVu = value;
                    AjouteHistoriqueModification("private_dDateVu");
                }
            }
        }


        /**
         * Heure passage vu (état 2) (EVE_HEURE_VU)
         */
        public string hHeureVu
        {
            get
            {
                return private_hHeureVu;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                if ( value != this.private_hHeureVu )
                {
                    // The "seen" time uses the same HHMMSS check and is not compared with dDateVu.
                    if ( !String.IsNullOrEmpty(value) &&  !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATO.Util.BRIDATOHeure.Format.HHMMSS ) )
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure passage état 2) ");
                    }
                    private_hHeureVu = value;
                    AjouteHistoriqueModification("private_hHeureVu");
                }
            }
        }


        /**
         * Collaborateur  ( Code collab passage vu ) (COL_CODE_VU)
         */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrCollab oCollabVU
        {
            get
            {
                return private_oCollabVU;
            }
            set
            {
                // The collaborator who marked the event as seen is stored independently of dDateVu
                // and hHeureVu; none of the three setters fills in the others.
                if (value != this.private_oCollabVU )
                {
                    private_oCollabVU = value;
                    AjouteHistoriqueModification("private_oCollabVU");
                }
            }
        }


        /**
         * Code de la priorité  (EVEPRIO_CODE)
         */
        public string sEveprio
        {
            get
            {
                return private_sEveprio;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                if ( value != this.private_sEveprio )
                {
                    // Priority code cut to 10 characters; it is not checked against any list of
                    // priorities.
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 10 )
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sEveprio = value;
                    AjouteHistoriqueModification("private_sEveprio");
                }
            }
        }


        /**
         * Code objectif ( liaison COMMERCE ) (MISS_ID)
         */
        public long idMiss
        {
            get
            {
                return private_idMiss;
            }
            set
            {
                // idMiss and sMiss are separate columns; changing the id does not update or clear
                // the code, and the reverse holds too.
                if (value != this.private_idMiss )
                {
                    private_idMiss = value;
                    AjouteHistoriqueModification("private_idMiss");
                }
            }
        }


        /**
         * Code objectif ( liaison COMMERCE ) (MISS_CODE)
         */
        public string sMiss
        {
            get
            {
                return private_sMiss;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // The objective code is normalized and cut to 10 characters like the other short
                // codes.
                if ( value != this.private_sMiss )
                {
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 10 )
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sMiss = value;
                    AjouteHistoriqueModification("private_sMiss");
                }
            }
        }


        /**
         * code Collaborateur  ( CR Ouvert par ) (COL_CODE_OUVERT)
         */
        public string sColOuvert
        {
            get
            {
                return private_sColOuvert;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // The opener is stored as a 10-character code string, not as a collaborator
                // record.
                if ( value != this.private_sColOuvert )
                {
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 10 )
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sColOuvert = value;
                    AjouteHistoriqueModification("private_sColOuvert");
                }
            }
        }


        /**
         *  Evenement ( date heure de création du CR  ) (EVE_DATEHEURE_OUVERT)
         */
        public string dhDateheureOuvert
        {
            get
            {
                return private_dhDateheureOuvert;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // Date-and-time columns of 14 characters are only trimmed to length, not validated
                // like dDate or hHeure, so any text up to 14 characters is stored.
                if ( value != this.private_dhDateheureOuvert )
                {
                    // For example, a 16-character value keeps its first 14 characters and drops
                    // the last two.
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 14 )
                    {
                        value = value.Substring(0, 14);
                    }
                    private_dhDateheureOuvert = value;
                    AjouteHistoriqueModification("private_dhDateheureOuvert");
                }
            }
        }


        /**
         * Montant du CR  (EVE_M_MONTANT)
         */
        public decimal rMontant
        {
            get
            {
                return private_rMontant;
            }
            set
            {
                // decimal equality ignores trailing zeros: going from 1.5m to 1.50m counts as no
                // change, so nothing is recorded and the stored value keeps its old scale.
                if (value != this.private_rMontant )
                {
                    private_rMontant = value;
                    AjouteHistoriqueModification("private_rMontant");
                }
            }
        }


        /**
         * Portable du repondeur  (EVE_GSM_REPONSE)
         */
        public string sGsmReponse
        {
            get
            {
                return private_sGsmReponse;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                if ( value != this.private_sGsmReponse )
                {
                    // The mobile number column is 30 characters; longer input is cut, not
                    // rejected.
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 30 )
                    {
                        value = value.Substring(0, 30);
                    }
                    private_sGsmReponse = value;
                    AjouteHistoriqueModification("private_sGsmReponse");
                }
            }
        }


        /**
         * Evenement ( date heure de création de la fiche action ) (EVE_DATEHEURE_CREATION)
         */
        public string dhDateheureCreation
        {
            get
            {
                return private_dhDateheureCreation;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // Same 14-character trimming as dhDateheureOuvert, with no format validation.
                if ( value != this.private_dhDateheureCreation )
                {
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 14 )
                    {
                        value = value.Substring(0, 14);
                    }
                    private_dhDateheureCreation = value;
                    AjouteHistoriqueModification("private_dhDateheureCreation");
                }
            }
        }


        /**
         * Date heure du premier contact → mise à jour par événement actif (CR ou RAPPEL) sur le contact (EVE_DATEHEURE_1ERCONTACT)
         */
        public string dhDateheure1ercontact
        {
            get
            {
                return private_dhDateheure1ercontact;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // Trimmed to 14 characters like the other date-and-time strings; nothing here
                // checks it against dhDateheureCreation or any other date.
                if ( value != this.private_dhDateheure1ercontact )
                {
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 14 )
                    {
                        value = value.Substring(0, 14);
                    }
                    private_dhDateheure1ercontact = value;
                    AjouteHistoriqueModification("private_dhDateheure1ercontact");
                }
            }
        }


        /**
         * code col du premier contact → mis à jour par evenement active (CR ou RAPPEL) sur le contact (COL_CODE_1ERCONTACT)
         */
        public string sCol1ercontact
        {
            get
            {
                return private_sCol1ercontact;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                // The first-contact collaborator code is cut to 10 characters and, like
                // dhDateheure1ercontact, is set only through this property with no cross-check
                // between the two.
                if ( value != this.private_sCol1ercontact )
                {
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 10 )
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sCol1ercontact = value;
                    AjouteHistoriqueModification("private_sCol1ercontact");
                }
            }
        }


        /**
         * Association (REL_ID)
         */
        public long idRel
        {
            get
            {
                return private_idRel;
            }
            set
            {
                // Any long is accepted; 0, the default, is stored like any other id.
                if (value != this.private_idRel )
                {
                    private_idRel = value;
                    AjouteHistoriqueModification("private_idRel");
                }
            }
        }


        /**
         * code campagne lié (CAMP_CODE)
         */
        public string sCampCode
        {
            get
            {
                return private_sCampCode;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                  value = "";
                }
                if ( value != this.private_sCampCode )
                {
                    // Last of the 10-character codes: a longer campaign code is cut to its first
                    // 10 characters before being stored and recorded.
                    if ( !String.IsNullOrEmpty(value) &&  value.Length > 10 )
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sCampCode = value;
                    AjouteHistoriqueModification("private_sCampCode");
                }
            }
        }

         #endregion
	}
}
