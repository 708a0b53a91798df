/*
 * Maps one ARBOGED_PROFILACC row, which links an access-profile code to an ARBOGED node id and
 * says whether that link grants read-only access. The setters change the backing field and record
 * the field name through AjouteHistoriqueModification only when the new value differs. String
 * setters turn null into "" and cut the text to 10 characters.
 * BRIDATOTableArboged_profilacc.initialiseSecurite reads idArboged, sProfilacc and
 * bLectureUniquement from these rows to decide visibility.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe Enr du Link arbo/profil
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ARBOGED_PROFILACC")]
    public class BRIDATOEnrArboged_profilacc : BRIDATOEnr
    {
        #region Champs
        [BRIDATOAttributRubriqueBdd("ARBOGEDPROFILACC_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 20, 0)]
        private long private_idId = 0;
        /// <summary>
        /// sProfilacc is matched by exact string comparison against the allowed profile codes. A
        /// code longer than 10 characters, cut on assignment, therefore no longer matches its full
        /// form.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PROFILACC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 20, 10)]
        private string private_sProfilacc = "";
        [BRIDATOAttributRubriqueBdd("ARBOGED_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 20, 0)]
        private long private_idArboged = 0;
        /// <summary>
        /// When true, initialiseSecurite puts the linked node on the read-only list. When false,
        /// the node becomes secured, which overrides read-only.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARBOGEDPROFILACC_B_LECTURE_UNIQUEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 20, 0)]
        private bool private_bLectureUniquement = false;
        #endregion

        #region Constructeurs
        public BRIDATOEnrArboged_profilacc()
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
            return typeof(BRIDATOTableArboged_profilacc);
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
                if (value != private_idId)
                {
                    private_idId = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_idId));
                }
            }
        }

        public string sProfilacc
        {
            get
            {
                return private_sProfilacc;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sProfilacc)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sProfilacc = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_sProfilacc));
                }
            }
        }

        /// <summary>
        /// The security table's lists hold each idArboged at most once, even when several rows
        /// carry the same id.
        /// </summary>
        public long idArboged
        {
            get
            {
                return private_idArboged;
            }
            set
            {
                if (value != private_idArboged)
                {
                    private_idArboged = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_idArboged));
                }
            }
        }

        public bool bLectureUniquement
        {
            get
            {
                return private_bLectureUniquement;
            }
            set
            {
                if (value != private_bLectureUniquement)
                {
                    private_bLectureUniquement = value;
                    // historique
                    AjouteHistoriqueModification(nameof(private_bLectureUniquement));
                }
            }
        }
        #endregion
    }
}
