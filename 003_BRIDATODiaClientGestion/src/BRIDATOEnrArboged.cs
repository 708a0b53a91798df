/*
 * Maps one ARBOGED row to an object and also serves as a node of an in-memory tree built from
 * those rows. Every property setter writes its backing field and calls
 * AjouteHistoriqueModification with that field's name, but only when the value actually changes.
 * String setters first turn null into "" and cut the text to the length given as the last argument
 * of the field's attribute. The tree keeps a parent link, a private_fils dictionary keyed by child
 * idId, and a public fils array rebuilt from that dictionary after each change. ajouteFils passes
 * the read-only and secured flags down and recomputes sLibelleComplet top-down, and
 * deplaceFilsInvisible then moves flagged children into filsInvisible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe Enr des arbo PDC GED
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ARBOGED")]
    public class BRIDATOEnrArboged : BRIDATOEnr
    {
        #region Champs

        /// <summary>
        /// idId is also the key under which a parent stores this node in private_fils, and ToString
        /// returns it. A value of 0 is treated as a root by ajouteFils and by calculLibelleComplet.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARBOGED_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private long private_idId = 0;
        /// <summary>
        /// GENRE_CODE through GENRE_CODE10 are ten parallel string columns. Each setter cuts its
        /// value to 10 characters, which matches the last attribute argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GENRE_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 6, 10)]
        private string private_sGenreCode = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 351, 10)]
        private string private_sGenreCode2 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 351, 10)]
        private string private_sGenreCode3 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 351, 10)]
        private string private_sGenreCode4 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 351, 10)]
        private string private_sGenreCode5 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
        private string private_sGenreCode6 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
        private string private_sGenreCode7 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
        private string private_sGenreCode8 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
        private string private_sGenreCode9 = "";
        [BRIDATOAttributRubriqueBdd("GENRE_CODE10", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 10)]
        private string private_sGenreCode10 = "";
        
        /// <summary>
        /// Setting sLibelle through its property also rebuilds sLibelleComplet for this node and
        /// all its visible descendants.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARBOGED_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 6, 50)]
        private string private_sLibelle = "";
        /// <summary>
        /// private_idParent is only a stored column: changing it does not move the node, because
        /// the tree links are the parent and private_fils fields.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARBOGED_ID_PARENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 6, 0)]
        private long private_idParent = 0;
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 6, 0)]
        private long private_idAdr = 0;
        /// <summary>
        /// This holds the linked CRITARBO record rather than a code; the attribute pairs
        /// ARBOGED.CRITARBO_CODE with CRITARBO.CRITARBO_CODE.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("critarbos", "ARBOGED.CRITARBO_CODE", "CRITARBO.CRITARBO_CODE", 0, 6)]
        private BRIDATOEnrCritarbo private_oCritarbo = null;
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_DIFFUSABLE", false, "true", true, false, 6, 0)]
        private bool private_bDiffusable = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_COMPTA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 90, 0)]
        private bool private_bCompta = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_PAYE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 90, 0)]
        private bool private_bPaye = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_LIBELLE_CLIENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 90, 100)]
        private string private_sLibelleClient = "";
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_AVALIDER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 220, 0)]
        private bool private_bAvalider = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_DOSSIERPROPRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 270, 0)]
        private bool private_bDossierpropre = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_MASKNOMDOC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 270, 100)]
        private string private_sMasknomdoc = "";
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_INVISIBLEVUDOSSIER", false, "false", true, false, 301, 0)]
        private bool private_bInvisiblevudossier = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_PAS_NOMMAGE_AUTO_CREATION", false, "false", true, false, 302, 0)]
        private bool private_bPasNommageAutoCreation = false;
        /// <summary>
        /// This is a memo column, and its setter cuts text at 65536 characters, as the setter of
        /// the matching _SORTIE column does.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARBOGED_MEMO_NOMMAGE_AUTO_CREATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 301, 65536)]
        private string private_sNommageAutoCreation = "";
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_PAS_NOMMAGE_AUTO_SORTIE", false, "false", true, false, 302, 0)]
        private bool private_bPasNommageAutoSortie = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_MEMO_NOMMAGE_AUTO_SORTIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 301, 65536)]
        private string private_sNommageAutoSortie = "";
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_VERSIONNING", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 301, 0)]
        private bool private_bVersionning = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_SIGNDOC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 304, 0)]
        private bool private_bSigndoc = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_I_SELEXERCICE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 550, 0)]
        private int private_iSelexercice = 0;
        [BRIDATOAttributRubriqueBdd("ARBOGED_B_ARCHIVAGE_LEGAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 700, 0)]
        private bool private_bArchivageLegal = false;
        [BRIDATOAttributRubriqueBdd("ARBOGED_I_SYSTEME", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 800, 0)]
        private int private_iSysteme = 0;

        /// <summary>
        /// Holds the backslash-separated path of labels from the root, for example
        /// "Racine\Compta\Factures". It stays null until calculLibelleComplet runs.
        /// </summary>
        public string sLibelleComplet;
        /// <summary>
        /// bLectureSeul and bSecurise are not columns. ajouteFils copies them from a parent whose
        /// idId is not 0 onto each child it adds, and that copy only ever sets them to true.
        /// </summary>
        public bool bLectureSeul = false;
        public bool bSecurise = false;
        /// <summary>
        /// parent is set by ajouteFils. fils mirrors private_fils.Values, and filsInvisible
        /// receives the children that deplaceFilsInvisible takes out of private_fils.
        /// </summary>
        public BRIDATOEnrArboged parent = null;
        public BRIDATOEnrArboged[] fils = null;
        public BRIDATOEnrArboged[] filsInvisible = null;
        /// <summary>
        /// iNbDoc is overwritten by ajouteDocument with the length of documents, and
        /// deplaceFilsInvisible adds the counts of the hidden children to it.
        /// </summary>
        public int iNbDoc = 0;
        public BRIDATOEnrDoc_arbo_adr[] documents = null;

        internal bool? bVisible = null;

        /// <summary>
        /// This dictionary is the source of the visible children and is keyed by idId, so a child
        /// id can appear only once. It stays null until razFils, ajouteFils or remplaceFils creates
        /// it, and every method that changes it also reassigns fils.
        /// </summary>
        protected Dictionary<long, BRIDATOEnrArboged> private_fils = null;

        #endregion

        #region Constructeurs

        /// <summary>
        /// All fields start from their initializers: empty strings, zero ids, false flags and null
        /// tree links.
        /// </summary>
        public BRIDATOEnrArboged()
        {
        }
        #endregion


        #region BRIDATOEnr

        /// <summary>
        /// Retourne le type de la Table d'où provient l'enregistrement
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableArboged);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }
        #endregion

        #region Accesseurs
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // If idId changes after the node is already in a parent's private_fils, the node
                // stays under its old key, so set the id before calling ajouteFils.
                if (value != private_idId)
                {
                    private_idId = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_idId));
                }
            }
        }

        public string sGenreCode
        {
            get
            {
                return private_sGenreCode;
            }
            set
            {
                // null and "" are stored the same way, so setting null on an empty code records no
                // change.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                // The comparison runs before truncation. With "ABCDEFGHIJ" stored, assigning
                // "ABCDEFGHIJK" counts as different, is cut back to the same ten characters, and
                // still records a modification.
                if (value != private_sGenreCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode));
                }
            }
        }

        /// <summary>
        /// sGenreCode2 to sGenreCode10 repeat the sGenreCode setter rule exactly, each on its own
        /// backing field and with its own history entry.
        /// </summary>
        public string sGenreCode2
        {
            get
            {
                return private_sGenreCode2;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode2 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode2));
                }
            }
        }

        public string sGenreCode3
        {
            get
            {
                return private_sGenreCode3;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode3)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode3 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode3));
                }
            }
        }

        public string sGenreCode4
        {
            get
            {
                return private_sGenreCode4;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode4)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode4 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode4));
                }
            }
        }

        public string sGenreCode5
        {
            get
            {
                return private_sGenreCode5;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode5)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode5 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode5));
                }
            }
        }

        public string sGenreCode6
        {
            get
            {
                return private_sGenreCode6;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode6)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode6 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode6));
                }
            }
        }

        public string sGenreCode7
        {
            get
            {
                return private_sGenreCode7;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode7)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode7 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode7));
                }
            }
        }

        public string sGenreCode8
        {
            get
            {
                return private_sGenreCode8;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode8)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode8 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode8));
                }
            }
        }

        public string sGenreCode9
        {
            get
            {
                return private_sGenreCode9;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode9)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode9 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode9));
                }
            }
        }

        public string sGenreCode10
        {
            get
            {
                return private_sGenreCode10;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sGenreCode10)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sGenreCode10 = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sGenreCode10));
                }
            }
        }

        public string sLibelle
        {
            get
            {
                return private_sLibelle;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLibelle)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 50)
                        {
                            value = value.Substring(0, 50);
                        }
                    }
                    private_sLibelle = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sLibelle));
                    // Recomputing here keeps the descendants' paths in step with the new label,
                    // because each child builds its path from its parent's sLibelleComplet.
                    OnsLibelleChanged();
                }
            }
        }
        private void OnsLibelleChanged()
        {
            calculLibelleComplet();
        }
        public long idParent
        {
            get
            {
                return private_idParent;
            }
            set
            {
                if (value != private_idParent)
                {
                    private_idParent = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_idParent));
                }
            }
        }

        public long idAdr
        {
            get
            {
                return private_idAdr;
            }
            set
            {
                if (value != private_idAdr)
                {
                    private_idAdr = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_idAdr));
                }
            }
        }

        public BRIDATOEnrCritarbo oCritarbo
        {
            get
            {
                return private_oCritarbo;
            }
            set
            {
                // The comparison is by reference. Assigning a different instance that holds the
                // same code still records a modification, while assigning the same instance again
                // records none.
                if (!object.ReferenceEquals(value, private_oCritarbo))
                {
                    private_oCritarbo = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_oCritarbo));                    
                }
            }
        }

        public bool bDiffusable
        {
            get
            {
                return private_bDiffusable;
            }
            set
            {
                if (value != private_bDiffusable)
                {
                    private_bDiffusable = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bDiffusable));
                }
            }
        }

        public bool bCompta
        {
            get
            {
                return private_bCompta;
            }
            set
            {
                if (value != private_bCompta)
                {
                    private_bCompta = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bCompta));
                }
            }
        }

        public bool bPaye
        {
            get
            {
                return private_bPaye;
            }
            set
            {
                if (value != private_bPaye)
                {
                    private_bPaye = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bPaye));
                }
            }
        }

        public string sLibelleClient
        {
            get
            {
                return private_sLibelleClient;
            }
            set
            {
                // Follows the same null-to-empty and compare-then-truncate rule as sGenreCode,
                // with a limit of 100 characters.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLibelleClient)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 100)
                        {
                            value = value.Substring(0, 100);
                        }
                    }
                    private_sLibelleClient = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sLibelleClient));
                }
            }
        }

        public bool bAvalider
        {
            get
            {
                return private_bAvalider;
            }
            set
            {
                if (value != private_bAvalider)
                {
                    private_bAvalider = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bAvalider));
                }
            }
        }

        public bool bDossierpropre
        {
            get
            {
                return private_bDossierpropre;
            }
            set
            {
                if (value != private_bDossierpropre)
                {
                    private_bDossierpropre = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bDossierpropre));
                }
            }
        }

        public string sMasknomdoc
        {
            get
            {
                return private_sMasknomdoc;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sMasknomdoc)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 100)
                        {
                            value = value.Substring(0, 100);
                        }
                    }
                    private_sMasknomdoc = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sMasknomdoc));
                }
            }
        }

        public bool bInvisiblevudossier
        {
            get
            {
                return private_bInvisiblevudossier;
            }
            set
            {
                if (value != private_bInvisiblevudossier)
                {
                    private_bInvisiblevudossier = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bInvisiblevudossier));
                }
            }
        }

        public bool bPasNommageAutoCreation
        {
            get
            {
                return private_bPasNommageAutoCreation;
            }
            set
            {
                if (value != private_bPasNommageAutoCreation)
                {
                    private_bPasNommageAutoCreation = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bPasNommageAutoCreation));
                }
            }
        }

        public string sNommageAutoCreation
        {
            get
            {
                return private_sNommageAutoCreation;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNommageAutoCreation)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Only text longer than the cap is cut, so a value of exactly 65536
                        // characters is kept whole.
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0, 65536);
                        }
                    }
                    private_sNommageAutoCreation = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sNommageAutoCreation));
                }
            }
        }

        public bool bPasNommageAutoSortie
        {
            get
            {
                return private_bPasNommageAutoSortie;
            }
            set
            {
                if (value != private_bPasNommageAutoSortie)
                {
                    private_bPasNommageAutoSortie = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bPasNommageAutoSortie));
                }
            }
        }

        public string sNommageAutoSortie
        {
            get
            {
                return private_sNommageAutoSortie;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNommageAutoSortie)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0, 65536);
                        }
                    }
                    private_sNommageAutoSortie = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sNommageAutoSortie));
                }
            }
        }

        public bool bVersionning
        {
            get
            {
                return private_bVersionning;
            }
            set
            {
                if (value != private_bVersionning)
                {
                    private_bVersionning = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bVersionning));
                }
            }
        }

        public bool bSigndoc
        {
            get
            {
                return private_bSigndoc;
            }
            set
            {
                if (value != private_bSigndoc)
                {
                    private_bSigndoc = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bSigndoc));
                }
            }
        }

        public int iSelexercice
        {
            get
            {
                return private_iSelexercice;
            }
            set
            {
                if (value != private_iSelexercice)
                {
                    private_iSelexercice = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_iSelexercice));
                }
            }
        }

        public bool bArchivageLegal
        {
            get
            {
                return private_bArchivageLegal;
            }
            set
            {
                if (value != private_bArchivageLegal)
                {
                    private_bArchivageLegal = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bArchivageLegal));
                }
            }
        }

        public int iSysteme
        {
            get
            {
                return private_iSysteme;
            }
            set
            {
                if (value != private_iSysteme)
                {
                    private_iSysteme = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_iSysteme));
                }
            }
        }        

        /// <summary>
        /// Copies documents into a list, appends the new one and stores a fresh array, so documents
        /// must already be non-null; the List constructor throws ArgumentNullException on null.
        /// There is no duplicate check, so the same document appended twice counts twice. iNbDoc is
        /// then reset to the new array length, which replaces any count added earlier, for example
        /// by deplaceFilsInvisible.
        /// </summary>
        internal void ajouteDocument(BRIDATOEnrDoc_arbo_adr document)
        {
            List<BRIDATOEnrDoc_arbo_adr> documentsList = new List<BRIDATOEnrDoc_arbo_adr>(documents);
            documentsList.Add(document);
            this.documents = documentsList.ToArray();
            iNbDoc = documents.Count();
        }
        #endregion

        #region Fonctions privees
        /// <summary>
        /// Resets the node to an empty but non-null child state, after which supprimeFils and
        /// deplaceFilsInvisible can be used. Children dropped this way keep their parent link.
        /// </summary>
        internal void razFils()
        {
            this.private_fils = new Dictionary<long, BRIDATOEnrArboged>();
            this.fils = new BRIDATOEnrArboged[0];
            this.filsInvisible = new BRIDATOEnrArboged[0];
        }
        /// <summary>
        /// private_fils must be non-null, or the Remove call throws NullReferenceException; an
        /// absent id is simply ignored. Only the visible children are touched: filsInvisible and
        /// the removed child's parent field stay as they were, and sLibelleComplet is not
        /// recomputed.
        /// </summary>
        internal void supprimeFils(BRIDATOEnrArboged filsASupprimer)
        {
            private_fils.Remove(filsASupprimer.idId);
            this.fils = private_fils.Values.Cast<BRIDATOEnrArboged>().ToArray();
        }

        // Remplace les fils
        internal void remplaceFils(IEnumerable<BRIDATOEnrArboged> nouveauxFils)
        {
            // Unlike ajouteFils, this does not set parent on the new children, does not pass down
            // bLectureSeul or bSecurise, and does not rebuild sLibelleComplet. ToDictionary throws
            // ArgumentException if two children share an idId.
            if (nouveauxFils != null)
            {
                this.private_fils = nouveauxFils.ToDictionary(T => { return T.idId; });
                this.fils = private_fils.Values.Cast<BRIDATOEnrArboged>().ToArray();
            }
            else
            {
                // A null input leaves both private_fils and fils null. A later ajouteFils then
                // starts a fresh dictionary, while supprimeFils would throw.
                this.private_fils = null;
                this.fils = null;
            }
        }

        // Ajoute un fils
        internal void ajouteFils(BRIDATOEnrArboged filsAAjouter)
        {
            // The dictionary is created on demand, so ajouteFils works on a node that never had
            // razFils called.
            if (this.private_fils == null) { this.private_fils = new Dictionary<long, BRIDATOEnrArboged>(); }
            // A child whose idId is already present is ignored entirely rather than replaced, but
            // fils is still reassigned below.
            if (!this.private_fils.ContainsKey(filsAAjouter.idId))
            {
                filsAAjouter.parent = this;
                // Read-only passes down only to a child that is not already secured. The check
                // uses the child's own bSecurise before the next block can set it. For a parent
                // with idId 5, both flags true, and a child with neither flag, the child becomes
                // read-only and then secured. A child that was already secured keeps its own
                // bLectureSeul.
                if (bLectureSeul)
                {
                    if (this.idId != 0)     // Si this est 0 on ne modifie pas le filsAAjouter (c'est une racine)
                    {
                        if (!filsAAjouter.bSecurise)
                        {
                            filsAAjouter.bLectureSeul = bLectureSeul;
                        }
                    }
                }
                // Secured always passes down from a parent whose idId is not 0, whatever the
                // child's current flags are.
                if (bSecurise)
                {
                    if (this.idId != 0)     // Si this est 0 on ne modifie pas le filsAAjouter (c'est une racine)
                    {
                        filsAAjouter.bSecurise = bSecurise;                        
                    }
                }
                this.private_fils.Add(filsAAjouter.idId, filsAAjouter);
                // This runs on this node rather than on the child. It rebuilds this node's own
                // path from its parent, then the paths of the new child and of every other visible
                // child from it.
                calculLibelleComplet();
            }
            this.fils = private_fils.Values.Cast<BRIDATOEnrArboged>().ToArray();
        }
        /// <summary>
        /// Splits the visible children by bInvisiblevudossier: flagged ones go to filsInvisible,
        /// and the rest stay in private_fils and fils. With no children it returns at once and
        /// leaves filsInvisible untouched. Hidden children keep their parent link, and their
        /// document counts are added to this node, so iNbDoc 3 with hidden children holding 2 and 4
        /// becomes 9. A second call finds no flagged child left in private_fils and sets
        /// filsInvisible to an empty array, so call it once, after the children are added.
        /// </summary>
        internal void deplaceFilsInvisible()
        {
            if (this.private_fils == null || this.private_fils.Count == 0) { return; }
            try
            {
                // Préparation
                List<BRIDATOEnrArboged> filsInvisibleTemp = this.private_fils.Values.Where(T => T.bInvisiblevudossier).ToList();
                // Déplacement des filsInvisible
                this.private_fils = this.private_fils.Values.Where(T => !T.bInvisiblevudossier).ToDictionary(T => { return T.idId; }, T => { return T; });
                // Contrôle des docs
                iNbDoc += filsInvisibleTemp.Sum(T => T.iNbDoc);
                // Maj des champs
                this.fils = private_fils.Values.Cast<BRIDATOEnrArboged>().ToArray();
                this.filsInvisible = filsInvisibleTemp.ToArray();
            }
            catch (Exception)
            {
                System.Diagnostics.Debugger.Break();
            }
        }
        /// <summary>
        /// Returns true when the id is this node's own or belongs to one of its hidden children;
        /// visible children and deeper descendants are not searched. For node 10 with hidden child
        /// 12 and visible child 14, it returns true for 10 and 12 and false for 14. When
        /// filsInvisible is null, that check is skipped.
        /// </summary>
        public bool isArboGedIdInclue(long iIdArboged)
        {
            if (iIdArboged == idId)
            {
                return true;
            }
            else if (filsInvisible != null)
            {
                if (filsInvisible.Where(T => T.idId == iIdArboged).ToArray().Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the path top-down and recurses into the visible children, so call it on the
        /// highest node whose label or parent changed. A child of the node with idId 0 gets
        /// "Racine\" plus its label, so the root's own label never appears. A node with no parent
        /// gets its bare label, and any other node appends "\" and its label to its parent's stored
        /// path. For example, root 0, child "Compta" and grandchild "Factures" give
        /// "Racine\Compta\Factures". Children in filsInvisible are not visited, because
        /// deplaceFilsInvisible has removed them from private_fils.
        /// </summary>
        public void calculLibelleComplet()
        {
            if (this.parent != null)
            {
                if (this.parent.idId == 0)
                {
                    this.sLibelleComplet = "Racine\\" + this.sLibelle;
                }
                else
                {
                    this.sLibelleComplet = this.parent.sLibelleComplet + "\\" + this.sLibelle;
                }
            }
            else { this.sLibelleComplet = this.sLibelle; }
            if (private_fils != null)
            {
                foreach (var fils in private_fils.Values.Cast<BRIDATOEnrArboged>().ToArray())
                {
                    fils.calculLibelleComplet();
                }
            }
        }

        #endregion

    }
}
