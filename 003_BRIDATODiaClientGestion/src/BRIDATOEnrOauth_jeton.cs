using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Jetons OAuth (accès, renouvellement, expiration) d'un service externe, par collaborateur, dossier ou utilisateur web.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("OAUTH_JETON", false)]
    public class BRIDATOEnrOauth_jeton : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OJETON_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OJETON_I_ORIGINE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iOrigine = 0;
        /// <summary>
        /// The owner columns start as "" or 0. This class does not check how many of them are
        /// filled.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sCol = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WUSER_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idWuser = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OJETON_ACCES", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 65536)]
        private string private_sAcces = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OJETON_RENOUVELLEMENT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 65536)]
        private string private_sRenouvellement = "";
        /// <summary>
        /// Has no initializer, so the expiry starts as DateTime.MinValue until it is assigned.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OJETON_TIMESTP_EXPIRATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private DateTime private_timestpExpiration;

        /// <summary>
        /// Names the table class tied to this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableOauth_jeton);
        }

        /// <summary>
        /// Returns only the id, so records whose id was never set all print as "0".
        /// </summary>
        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                // A same-value assignment skips AjouteHistoriqueModification, so the field name is
                // passed only on a real change. Every setter below follows this rule.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public int iOrigine
        {
            get
            {
                return this.private_iOrigine;
            }
            set
            {
                if (value != this.private_iOrigine)
                {
                    this.private_iOrigine = value;
                    this.AjouteHistoriqueModification("private_iOrigine");
                }
            }
        }

        public string sCol
        {
            get
            {
                return this.private_sCol;
            }
            set
            {
                if (value != this.private_sCol)
                {
                    this.private_sCol = value;
                    this.AjouteHistoriqueModification("private_sCol");
                }
            }
        }

        public long idAdr
        {
            get
            {
                return this.private_idAdr;
            }
            set
            {
                if (value != this.private_idAdr)
                {
                    this.private_idAdr = value;
                    this.AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        public long idWuser
        {
            get
            {
                return this.private_idWuser;
            }
            set
            {
                if (value != this.private_idWuser)
                {
                    this.private_idWuser = value;
                    this.AjouteHistoriqueModification("private_idWuser");
                }
            }
        }

        public string sAcces
        {
            get
            {
                return this.private_sAcces;
            }
            set
            {
                // String != compares by value, ordinally. Equal text held in another instance is
                // not a change, but text differing only in case is.
                if (value != this.private_sAcces)
                {
                    this.private_sAcces = value;
                    this.AjouteHistoriqueModification("private_sAcces");
                }
            }
        }

        public string sRenouvellement
        {
            get
            {
                return this.private_sRenouvellement;
            }
            set
            {
                if (value != this.private_sRenouvellement)
                {
                    this.private_sRenouvellement = value;
                    this.AjouteHistoriqueModification("private_sRenouvellement");
                }
            }
        }

        public DateTime timestpExpiration
        {
            get
            {
                return this.private_timestpExpiration;
            }
            set
            {
                // DateTime != compares ticks only. The same clock time with another Kind is not a
                // change, and the stored Kind is left as it was.
                if (value != this.private_timestpExpiration)
                {
                    this.private_timestpExpiration = value;
                    this.AjouteHistoriqueModification("private_timestpExpiration");
                }
            }
        }
    }
}
