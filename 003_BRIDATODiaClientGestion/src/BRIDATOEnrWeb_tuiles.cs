using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Représente une ligne de la table WEB_TUILES
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_TUILES", false)]
    public class BRIDATOEnrWeb_tuiles : BRIDATOEnr
    {
        /// <summary><para>(V)(*)</para><para>Exemple : 40 (décimal)</para></summary>
        [BRIDATOAttributRubriqueBdd("WTUI_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 0)]
        private long private_idId;

        /// <summary><para>(V)</para><para>Exemple : 78</para></summary>
        [BRIDATOAttributRubriqueBdd("WTUI_I_OPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 0)]
        private int private_iOption;

        /// <summary>False = Accès à un formulaire, True = Liste de toutes les tuiles du dossier avec accés à un formulaire</summary>
        [BRIDATOAttributRubriqueBdd("WTUI_B_DOSSIER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 0)]
        private bool private_bDossier;

        /// <summary><para>(V)</para><para>Exemple : 78</para></summary>
        [BRIDATOAttributRubriqueBdd("WTUI_I_HAUTEUR_BANDEAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 0)]
        private int private_iHauteurBandeau;

        /// <summary>Nom long de la tuile</summary>
        [BRIDATOAttributRubriqueBdd("WTUI_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 100)]
        private string private_sNom = "";

        /// <summary>Nom court de la tuile</summary>
        [BRIDATOAttributRubriqueBdd("WTUI_DESC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 100)]
        private string private_sDesc = "";

        /// <summary>Url de la tuile pour Client classique</summary>
        [BRIDATOAttributRubriqueBdd("WTUI_URL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 1024)]
        private string private_sUrl = "";

        /// <summary>Url de la tuile pour Client Mobile</summary>
        [BRIDATOAttributRubriqueBdd("WTUI_URLMOBILE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 1024)]
        private string private_sUrlmobile = "";

        /// <summary>Couleur de la tuile en hexadecimal</summary>
        [BRIDATOAttributRubriqueBdd("WTUI_I_COULEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 100)]
        private string private_sICouleur = "";

        /// <summary>Couleur du bandeau en hexadecimal</summary>
        [BRIDATOAttributRubriqueBdd("WTUI_I_COULEUR_BANDEAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 457, 100)]
        private string private_sICouleurBandeau = "";

        /// <summary>
        /// Returns the table type for this enr
        /// </summary>
        /// <returns>Type of table context</returns>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableWeb_tuiles); }

        /// <summary>
        /// Returns a string (cast) representing this object
        /// </summary>
        /// <returns>The string cast form of this enr</returns>
        public override string ToString()
        {
            // Only the key is shown, which makes log lines short but does not distinguish tiles by
            // name or URL.
            return private_idId.ToString();
        }

        /// <summary>(V)(*)Exemple : 40 (décimal)</summary>
        public long idId
        {
            get { return this.private_idId; }
            set
            {
                // Unchanged assignments are skipped so reloading the same key does not mark the
                // record as modified.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The history entry names the private field rather than the property, so any
                    // lookup of changed fields must use names like "private_idId".
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>Nom long de la tuile</summary>
        public string sNom
        {
            get { return this.private_sNom; }
            set
            {
                // Null is normalised to "" before comparing, so clearing a name that is already
                // empty leaves the history untouched.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sNom)
                {
                    // Cuts to the 100 characters declared for WTUI_NOM; since the check follows
                    // the inequality test, resending the same over-long text logs a change each
                    // time.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    this.private_sNom = value;
                    AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        /// <summary>Nom court de la tuile</summary>
        public string sDesc
        {
            get { return this.private_sDesc; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sDesc)
                {
                    // The short name has the same 100-character ceiling as the long name, even
                    // though it is meant to be shorter.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    this.private_sDesc = value;
                    AjouteHistoriqueModification("private_sDesc");
                }
            }
        }

        /// <summary>(V)Exemple : 78</summary>
        public int iOption
        {
            get { return this.private_iOption; }
            set
            {
                // Any int is accepted; the setter applies no range, and only a different value is
                // logged.
                if (value != this.private_iOption)
                {
                    this.private_iOption = value;
                    AjouteHistoriqueModification("private_iOption");
                }
            }
        }

        /// <summary>False = Accès à un formulaire, True = Liste de toutes les tuiles du dossier avec accés à un formulaire</summary>
        public bool bDossier
        {
            get { return this.private_bDossier; }
            set
            {
                // false means the tile opens a single form, true means it lists every tile of the
                // folder, each with access to a form.
                if (value != this.private_bDossier)
                {
                    this.private_bDossier = value;
                    AjouteHistoriqueModification("private_bDossier");
                }
            }
        }

        /// <summary>Url de la tuile pour Client classique</summary>
        public string sUrl
        {
            get { return this.private_sUrl; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sUrl)
                {
                    // URLs are kept up to 1024 characters, the width of WTUI_URL; a 1500-character
                    // URL loses its last 476 characters with no warning, which can break its query
                    // string.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1024)
                        value = value.Substring(0, 1024);
                    this.private_sUrl = value;
                    AjouteHistoriqueModification("private_sUrl");
                }
            }
        }

        /// <summary>Url de la tuile pour Client Mobile</summary>
        public string sUrlmobile
        {
            get { return this.private_sUrlmobile; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sUrlmobile)
                {
                    // Same 1024-character cut as the desktop URL, applied separately, so one URL
                    // can be truncated while the other stays whole.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1024)
                        value = value.Substring(0, 1024);
                    this.private_sUrlmobile = value;
                    AjouteHistoriqueModification("private_sUrlmobile");
                }
            }
        }

        /// <summary>Couleur de la tuile en hexadecimal</summary>
        public string sICouleur
        {
            get { return this.private_sICouleur; }
            set
            {
                // The colour text is stored as given; it is not checked to be hexadecimal, only
                // limited to 100 characters.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sICouleur)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    this.private_sICouleur = value;
                    AjouteHistoriqueModification("private_sICouleur");
                }
            }
        }

        /// <summary>Couleur du bandeau en hexadecimal</summary>
        public string sICouleurBandeau
        {
            get { return this.private_sICouleurBandeau; }
            set
            {
                // Empty means no banner colour is set; null is turned into "" so callers can
                // compare without a null check.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sICouleurBandeau)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    this.private_sICouleurBandeau = value;
                    AjouteHistoriqueModification("private_sICouleurBandeau");
                }
            }
        }

        /// <summary>(V)Exemple : 78</summary>
        public int iHauteurBandeau
        {
            get { return this.private_iHauteurBandeau; }
            set
            {
                // Zero and negative heights pass through unchecked; only a difference from the
                // stored height triggers the history entry.
                if (value != this.private_iHauteurBandeau)
                {
                    this.private_iHauteurBandeau = value;
                    AjouteHistoriqueModification("private_iHauteurBandeau");
                }
            }
        }
    }
}
