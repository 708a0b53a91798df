/*
 * Maps one row of the PANIERE_DOC table onto a record that tracks its own changes. Each column has
 * a private field carrying its database attribute and a property whose setter stores the value and
 * calls AjouteHistoriqueModification with the field's name, but only when the new value differs
 * from the stored one. String setters turn null into an empty string. Then they either check a
 * date or time and throw on a bad one, or cut the text to a fixed length. Two integer columns hold
 * bit masks that callers reach only through the is/add/del option methods built on the two enums,
 * and bReserve and bPrisEnCompte are derived from the stored fields.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Gestion
{

    /// <summary>
    /// Enregistrement de la table PANIERE_DOC
    /// </summary>
    [BRIDATOAttributTableBdd("PANIERE_DOC", false)]
    public class BRIDATOEnrPaniere_doc : BRIDATOEnr
    {
        /// <summary>
        /// Valeurs possibles du champ BtmType
        /// </summary>
        public enum EnumType
        {
            /// <summary>
            /// Each member after None is a distinct power of two, so several can share the single
            /// BtmType integer and each bit can be tested on its own: Ftp (2) plus Mobile (8) is
            /// 10. The Description attribute carries the French label for each value.
            /// </summary>
            [System.ComponentModel.Description("Aucune Valeur")] None = 0,
            [System.ComponentModel.Description("Envoyé par Xamance")] Xamance = 1,
            [System.ComponentModel.Description("Envoyé par FTP")] Ftp = 2,
            [System.ComponentModel.Description("Envoyé par iSuite")] Web = 4,
            [System.ComponentModel.Description("Envoyé par Mobile")] Mobile = 8,
            [System.ComponentModel.Description("Envoyé par DématBox")] Dematbox = 16,
            [System.ComponentModel.Description("Facture Unique")] Facture = 32
        }

        /// <summary>
        /// Valeurs possibles du champ BtmErreur
        /// </summary>
        public enum EnumErreur
        {
            /// <summary>
            /// Same bit-flag layout as EnumType, stored in BtmErreur, so one document can carry
            /// several errors at once: Fichiercorrompu (16) together with Export (4096) gives 4112.
            /// The values run up to 134217728, which is 2 to the power 27, still inside the
            /// positive range of the int backing field.
            /// </summary>
            [System.ComponentModel.Description("Aucune Valeur")] None = 0,
            [System.ComponentModel.Description("Aucun chemin de fichier à analyser renseigné")] Fichiercheminvid = 1,
            [System.ComponentModel.Description("Le fichier à analyser est introuvable")] Fichierinexistan = 2,
            [System.ComponentModel.Description("Erreur pendant l'initialisation du moteur Abbyy")] Moteurabbyy = 4,
            [System.ComponentModel.Description("Err. d'initialisation des licences du moteur Abbyy")] Licenceabbyy = 8,
            [System.ComponentModel.Description("Erreur : Le fichier d'entrée est corrompu")] Fichiercorrompu = 16,
            [System.ComponentModel.Description("Erreur pendant le prétraitement du moteur Abbyy")] Abbyyprepare = 32,
            [System.ComponentModel.Description("Erreur pendant le traitement du moteur Abbyy")] Abbyyprocess = 64,
            [System.ComponentModel.Description("Le document ne comporte que des pages blanches")] Pagesblanchesseu = 128,
            [System.ComponentModel.Description("Erreur pendant la suppression des pages blanches")] Pagesblanches = 256,
            [System.ComponentModel.Description("Erreur : La limite mémoire a été atteinte")] Limitememoire = 512,
            [System.ComponentModel.Description("Erreur : mémoire insuffisante")] Memoire = 1024,
            [System.ComponentModel.Description("Erreur pendant la récupération des pages")] Recuppages = 2048,
            [System.ComponentModel.Description("Erreur pendant l'export du document PDF")] Export = 4096,
            [System.ComponentModel.Description("Erreur : Le PDF est signé")] Signe = 8192,
            [System.ComponentModel.Description("Erreur : Le PDF est protégé")] Securise = 16384,
            [System.ComponentModel.Description("Le document PDF n'est pas au format A4")] Format = 32768,
            [System.ComponentModel.Description("Tiers non détecté")] Avtiersnondetect = 65536,
            [System.ComponentModel.Description("Date de la facture non compatible avec l’exercice")] Avdatenoncompat = 131072,
            [System.ComponentModel.Description("Facture (pièce) déjà existante")] Avfactexistedeja = 262144,
            [System.ComponentModel.Description("Montant non reconnu")] Avmontantinconnu = 524288,
            [System.ComponentModel.Description("Facture (pièce) non reconnue")] Avfactureinconnu = 1048576,
            [System.ComponentModel.Description("Impossible de déterminer le journal")] Avjournalindeter = 2097152,
            [System.ComponentModel.Description("Tiers inexistant dans la comptabilité")] Avtiersinexistan = 4194304,
            [System.ComponentModel.Description("Impossible de déterminer le compte HT")] Avcpthtnonparam = 8388608,
            [System.ComponentModel.Description("Impossible de déterminer le compte de TVA")] Avcpttvanonparam = 16777216,
            [System.ComponentModel.Description("Le document contient plusieurs pages ")] Avnbpages = 33554432,
            [System.ComponentModel.Description("Multifacture document à découper")] Avnbfacture = 67108864,
            [System.ComponentModel.Description("Nombre de pages insuffisantes sur la licence")] Nbpageslicence = 134217728
        }


        /// <summary>
        /// Row identifier. A new record holds 0 here until the field is assigned, and ToString
        /// prints this value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PDOC_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 34)]
        private long private_idId;
        public long idId
        {
            get { return private_idId; }
            // The equality check keeps repeated assignments of the same value out of the
            // modification history. The name passed is the backing field's name as a plain string,
            // so renaming the field does not update it.
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 34)]
        private long private_idAdr;
        public long idAdr
        {
            get { return private_idAdr; }
            set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } }
        }

        
        [BRIDATOAttributRubriqueBdd("PDOCBLOB_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 34)]
        private long private_idPdocblob;
        public long idPdocblob
        {
            get { return private_idPdocblob; }
            set { if (value != private_idPdocblob) { private_idPdocblob = value; AjouteHistoriqueModification("private_idPdocblob"); } }
        }

        
        /// <summary>
        /// The deposit date and the deposit time are kept as separate strings, and each setter
        /// validates only its own part.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PDOC_DATE_DEPOT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 180, 8)]
        private string private_dDateDepot = "";
        public string dDateDepot
        {
            get { return private_dDateDepot; }
            set
            {
                // Null and empty are treated alike, so clearing the date with either stores "" and
                // skips the validity check below.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_dDateDepot)
                {
                    // Validation happens before the assignment, so when an invalid date throws,
                    // the previous value and the history stay as they were.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.dhm)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date de dépot) ");
                    private_dDateDepot = value;
                    AjouteHistoriqueModification("private_dDateDepot");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_HEURE_DEPOT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 180, 4)]
        private string private_hHeureDepot = "";
        public string hHeureDepot
        {
            get { return private_hHeureDepot; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_hHeureDepot)
                {
                    // Same rule as the dates: an empty time is accepted, and any other text must
                    // pass HeureValide or BRIDATOEnrExceptionHeureInvalide is thrown with the old
                    // value kept.
                    if (!string.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value))
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de dépot) ");
                    private_hHeureDepot = value;
                    AjouteHistoriqueModification("private_hHeureDepot");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_DATE_TRAITEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 34, 8)]
        private string private_dDateTraitement = "";
        public string dDateTraitement
        {
            get { return private_dDateTraitement; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_dDateTraitement)
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.dhm))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date de traitement) ");
                    private_dDateTraitement = value;
                    AjouteHistoriqueModification("private_dDateTraitement");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_HEURE_TRAITEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 34, 4)]
        private string private_hHeureTraitement = "";
        public string hHeureTraitement
        {
            get { return private_hHeureTraitement; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_hHeureTraitement)
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value))
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de traitement) ");
                    private_hHeureTraitement = value;
                    AjouteHistoriqueModification("private_hHeureTraitement");
                }
            }
        }


        /// <summary>
        /// Together with dDateTraitement this code decides bPrisEnCompte, so clearing either one
        /// makes the record count as not taken into account.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE_TRAITEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 34, 10)]
        private string private_sColTraitement = "";
        public string sColTraitement
        {
            get { return private_sColTraitement; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sColTraitement)
                {
                    // Text longer than 10 characters is cut rather than rejected, so
                    // "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sColTraitement = value;
                    AjouteHistoriqueModification("private_sColTraitement");
                }
            }
        }
        /// <summary>
        /// True only when a connection date-time is present and at least one of these holds:
        /// sColCnx is non-empty, idAdrCnx is above 0, or idWuserCnx is above 0. With dhDateHeureCnx
        /// filled, sColCnx empty, idAdrCnx 0 and idWuserCnx 12 it is true. An empty dhDateHeureCnx
        /// gives false whatever the other three hold.
        /// </summary>
        public bool bReserve
        {
            get { return (!string.IsNullOrEmpty(dhDateHeureCnx) && (!string.IsNullOrEmpty(sColCnx) || idAdrCnx>0L || idWuserCnx>0L)); }
        }
        /// <summary>
        /// True when both the processing date and sColTraitement are non-empty. The processing time
        /// is not looked at, so a record with an empty hHeureTraitement can still count.
        /// </summary>
        public bool bPrisEnCompte
        {
            get { return (!string.IsNullOrEmpty(dDateTraitement) && !string.IsNullOrEmpty(sColTraitement)); }
        }

        /// <summary>
        /// Unlike the other values it has no column attribute and no history call, and only code in
        /// this assembly can set it.
        /// </summary>
        public string traitement { get; internal set; }


        /// <summary>
        /// Foreign key linking PANIERE_DOC.TIDEPOT_ID to TYPE_IDEPOT.TIDEPOT_ID. The column is
        /// reached through this linked record, so the class has no plain id field for it.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("type_idepots", "PANIERE_DOC.TIDEPOT_ID", "TYPE_IDEPOT.TIDEPOT_ID", 0, 152)]
        private BRIDATOEnrType_idepot private_oType_idepot;

        public BRIDATOEnrType_idepot oType_idepot
        {
            get { return private_oType_idepot; }
            set { if (value != private_oType_idepot) { private_oType_idepot = value; AjouteHistoriqueModification("private_oType_idepot"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_NOM_FICHIER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 52, 100)]
        private string private_sNomFichier = "";
        public string sNomFichier
        {
            get { return private_sNomFichier; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sNomFichier)
                {
                    // File names beyond 100 characters keep only their first 100, so a long name
                    // can lose its extension.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    private_sNomFichier = value;
                    AjouteHistoriqueModification("private_sNomFichier");
                }
            }
        }

        
        [BRIDATOAttributRubriqueBdd("PDOC_MEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 34, 65536)]
        private string private_s = "";
        public string s
        {
            get { return private_s; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_s)
                {
                    // The memo text is capped at 65536 characters in the same way as the shorter
                    // columns.
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536);
                    private_s = value;
                    AjouteHistoriqueModification("private_s");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_I_OCR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 150)]
        private int private_iOcr;
        public int iOcr
        {
            get { return private_iOcr; }
            set { if (value != private_iOcr) { private_iOcr = value; AjouteHistoriqueModification("private_iOcr"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_DATE_OCR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 150, 14)]
        private string private_dhDateOcr = "";
        public string dhDateOcr
        {
            get { return private_dhDateOcr; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_dhDateOcr)
                {
                    // Unlike dDateDepot, this date-time string and dhDateHeureCnx below are only
                    // cut to 14 characters and never checked, so any text is accepted.
                    if (!string.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_dhDateOcr = value;
                    AjouteHistoriqueModification("private_dhDateOcr");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_DATE_HEURE_CNX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 150, 14)]
        private string private_dhDateHeureCnx = "";
        public string dhDateHeureCnx
        {
            get { return private_dhDateHeureCnx; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_dhDateHeureCnx)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_dhDateHeureCnx = value;
                    AjouteHistoriqueModification("private_dhDateHeureCnx");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_COL_CODE_CNX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 150, 10)]
        private string private_sColCnx = "";
        public string sColCnx
        {
            get { return private_sColCnx; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sColCnx)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sColCnx = value;
                    AjouteHistoriqueModification("private_sColCnx");
                }
            }
        }


        /// <summary>
        /// The only field whose attribute uses ForceNow rather than Force0. In code, a new record
        /// still holds default(DateTime) here until the field is assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PDOC_TIMESTP_PSYNC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ForceNow, true, false, 180)]
        private System.DateTime private_timestpPsync;
        public System.DateTime timestpPsync
        {
            get { return private_timestpPsync; }
            set { if (value != private_timestpPsync) { private_timestpPsync = value; AjouteHistoriqueModification("private_timestpPsync"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_I_TAILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 220)]
        private int private_iTaille;
        public int iTaille
        {
            get { return private_iTaille; }
            set { if (value != private_iTaille) { private_iTaille = value; AjouteHistoriqueModification("private_iTaille"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_B_COLLABPREVENU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 301)]
        private bool private_bCollabprevenu;
        public bool bCollabprevenu
        {
            get { return private_bCollabprevenu; }
            set { if (value != private_bCollabprevenu) { private_bCollabprevenu = value; AjouteHistoriqueModification("private_bCollabprevenu"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_I_ORIGINE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 450)]
        private int private_iOrigine;
        public int iOrigine
        {
            get { return private_iOrigine; }
            set { if (value != private_iOrigine) { private_iOrigine = value; AjouteHistoriqueModification("private_iOrigine"); } }
        }


        /// <summary>
        /// idAdrCnx and idWuserCnx feed bReserve, where any value above 0 counts as set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PDOC_ADR_ID_CNX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 471)]
        private long private_idAdrCnx;
        public long idAdrCnx
        {
            get { return private_idAdrCnx; }
            set { if (value != private_idAdrCnx) { private_idAdrCnx = value; AjouteHistoriqueModification("private_idAdrCnx"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_WUSER_ID_CNX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 471)]
        private long private_idWuserCnx;
        public long idWuserCnx
        {
            get { return private_idWuserCnx; }
            set { if (value != private_idWuserCnx) { private_idWuserCnx = value; AjouteHistoriqueModification("private_idWuserCnx"); } }
        }


        [BRIDATOAttributRubriqueBdd("DOCBACK_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 515)]
        private long private_idDocback;
        public long idDocback
        {
            get { return private_idDocback;}
            set {if (value != private_idDocback){private_idDocback = value;AjouteHistoriqueModification("private_idDocback");}}
        }


        [BRIDATOAttributRubriqueBdd("PDOC_DOCBACK_INFOPAGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 515, 100)]
        private string private_sDocbackInfopage = "";
        public string sDocbackInfopage
        {
            get { return private_sDocbackInfopage; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sDocbackInfopage)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    private_sDocbackInfopage = value;
                    AjouteHistoriqueModification("private_sDocbackInfopage");
                }
            }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_I_TRAITEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 515)]
        private int private_iTraitement;
        public int iTraitement
        {
            get { return private_iTraitement;}
            set {if (value != private_iTraitement){private_iTraitement = value;AjouteHistoriqueModification("private_iTraitement");}}
        }


        [BRIDATOAttributRubriqueBdd("PDOC_BTM_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 600)]
        private int private_BtmType;
        /// <summary>
        /// Kept private so the raw integer is read and written only through isOptionType,
        /// addOptionType and delOptionType, which cast it to EnumType and back.
        /// </summary>
        private int BtmType
        {
            get { return private_BtmType; }
            set { if (value != private_BtmType) { private_BtmType = value; AjouteHistoriqueModification("private_BtmType"); } }
        }
        public bool isOptionType(EnumType myenum)
        {
            // Casting the int to EnumType keeps every bit, including bits with no enum member, so
            // the test sees the stored mask exactly as it is.
            return BRIDATOBitMask.IsSet((EnumType)BtmType, myenum);
        }
        public void addOptionType(EnumType myenum)
        {
            // Works on a local copy because a property cannot be passed by ref. The result is then
            // written back through BtmType so that the change reaches the modification history.
            EnumType enummask = (EnumType)BtmType;
            BRIDATOBitMask.Set(ref enummask, myenum);
            // If the mask comes back equal to the stored one, the setter's equality check adds no
            // history entry.
            BtmType = (int)enummask;
        }

        /// <summary>
        /// Same copy, change and write-back sequence as addOptionType, with BRIDATOBitMask.Unset
        /// applied to the given flag.
        /// </summary>
        public void delOptionType(EnumType myenum)
        {
            EnumType enummask = (EnumType)BtmType;
            BRIDATOBitMask.Unset(ref enummask, myenum);
            BtmType = (int)enummask;
        }


        [BRIDATOAttributRubriqueBdd("PDOC_BTM_ERREUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Force0, true, false, 600)]
        private int private_BtmErreur;
        /// <summary>
        /// Error flags follow the same private-int pattern as BtmType, with EnumErreur as the type
        /// used by the option methods.
        /// </summary>
        private int BtmErreur
        {
            get { return private_BtmErreur; }
            set { if (value != private_BtmErreur) { private_BtmErreur = value; AjouteHistoriqueModification("private_BtmErreur"); } }
        }
        public bool isOptionErreur(EnumErreur myenum)
        {
            return BRIDATOBitMask.IsSet((EnumErreur)BtmErreur, myenum);
        }
        /// <summary>
        /// Adds one error flag per call, so marking several errors on the same document takes one
        /// call per flag.
        /// </summary>
        public void addOptionErreur(EnumErreur myenum)
        {
            EnumErreur enummask = (EnumErreur)BtmErreur;
            BRIDATOBitMask.Set(ref enummask, myenum);
            BtmErreur = (int)enummask;
        }

        /// <summary>
        /// Clears the given error flag through BRIDATOBitMask.Unset and writes the mask back
        /// through the tracked setter.
        /// </summary>
        public void delOptionErreur(EnumErreur myenum)
        {
            EnumErreur enummask = (EnumErreur)BtmErreur;
            BRIDATOBitMask.Unset(ref enummask, myenum);
            BtmErreur = (int)enummask;
        }


        /// <summary>
        /// These three columns give their default as the string "0" rather than an ACDSQLConst
        /// value, unlike the earlier fields.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PDOC_I_DECOUPE", false, "0", true, false, 700)]
        private int private_iDecoupe;
        public int iDecoupe
        {
            get { return private_iDecoupe; }
            set { if (value != private_iDecoupe) { private_iDecoupe = value; AjouteHistoriqueModification("private_iDecoupe"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_I_FACTUREX", false, "0", true, false, 700)]
        private int private_iFacturex;
        public int iFacturex
        {
            get { return private_iFacturex; }
            set { if (value != private_iFacturex) { private_iFacturex = value; AjouteHistoriqueModification("private_iFacturex"); } }
        }


        [BRIDATOAttributRubriqueBdd("PDOC_I_AVAC", false, "0", true, false, 700)]
        private int private_iAvac;
        public int iAvac
        {
            get { return private_iAvac; }
            set { if (value != private_iAvac) { private_iAvac = value; AjouteHistoriqueModification("private_iAvac"); } }
        }



        public BRIDATOEnrPaniere_doc() : base() { }

        /// <summary>
        /// Names BRIDATOTablePaniere_doc as the table class that goes with this record type.
        /// </summary>
        public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTablePaniere_doc); }
        /// <summary>
        /// Prints only the row id, so two records with the same id give the same text.
        /// </summary>
        public override string ToString() { return private_idId.ToString(); }

    }
}
