/*
 * Maps a DOC_CRIT row to a lightweight record holding its id, the DAA_ID value, the linked CRITGED
 * record and a text value. Setters skip unchanged values, and only daaId and sValeur write to the
 * modification history, so changes to the id and to the CRITGED link are not recorded there.
 */
using Newtonsoft.Json;
using System;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("DOC_CRIT", true)]
    public class BRIDATOEnrDoc_critLight : BRIDATOEnr
    {

        #region DEF PRIVEE

        /// <summary>
        /// Primary key column, marked searchable; its value is also what ToString returns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_CRIT_ID", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), searchable: true)]
        private long private_idId = 0;

        [BRIDATOAttributRubriqueBdd("DAA_ID", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), false, false, 301)]
        private long private_daaId = 0;

        /// <summary>
        /// Foreign key from DOC_CRIT.CRITGED_CODE to CRITGED.CRITGED_CODE, held as a record object
        /// rather than as a code string.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("critgeds", "DOC_CRIT.CRITGED_CODE", "CRITGED.CRITGED_CODE", 0, 1)]
        private BRIDATOEnrCritged private_oCritged = null;

        [BRIDATOAttributRubriqueBdd("DOC_CRIT_VALEUR")]
        private string private_sValeur = "";

        #endregion

        #region CONSTRUCTOR
        public BRIDATOEnrDoc_critLight()
        {

        }
        #endregion

        #region GET/SET
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDoc_critLight);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Unlike daaId and sValeur, a change of id is not passed to
                // AjouteHistoriqueModification.
                if (value != private_idId)
                {
                    private_idId = value;
                }
            }
        }

        public long daaId
        {
            get
            {
                return private_daaId;
            }
            set
            {
                if (value != private_daaId)
                {
                    private_daaId = value;
                    AjouteHistoriqueModification("private_daaId");
                }
            }
        }

        public BRIDATOEnrCritged oCritged
        {
            get
            {
                return private_oCritged;
            }
            set
            {
                if (!object.ReferenceEquals(value, private_oCritged))
                {
                    private_oCritged = value;
                }
            }
        }

        public string sValeur
        {
            get
            {
                return private_sValeur;
            }
            set
            {
                // Null and empty both become "", so the field never holds null, and assigning null
                // over an empty value counts as no change.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sValeur)
                {
                    // Values longer than 50 characters are cut to their first 50; for example a
                    // 60-character string keeps characters 0 to 49. The comparison above runs on
                    // the value before it is cut.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                    {
                        value = value.Substring(0, 50);
                    }
                    private_sValeur = value;
                    AjouteHistoriqueModification("private_sValeur");
                }
            }
        }
        #endregion
    }
}
