using System;

namespace BRIDATO.DiaClient.Gestion.OAuth
{
    /// <summary>
    /// Identifiants client OAuth (client id, secret crypté) d'un service externe.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("OAUTH_PROFIL", false)]
    public class BRIDATOEnrOauth_profil : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// The attribute arguments map each field to its OPROFIL_* column. Renaming a column means
        /// changing the string here.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OPROFIL_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OPROFIL_I_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iType = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OPROFIL_NOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 100)]
        private string private_sNom = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OPROFIL_CLIENT_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 255)]
        private string private_sClientId = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OPROFIL_CLIENT_SECRET", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 512)]
        private string private_sClientSecret = "";

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableOauth_profil);
        }

        public override string ToString()
        {
            // Shows only the id, never the name, client id or secret.
            return this.private_idId.ToString();
        }

        /// <summary>
        /// Each setter records the private field name in the history only when the value changes,
        /// so writing the same value leaves the record unmodified. Strings are compared by content.
        /// The history key is the field name as a string, so renaming a field means updating that
        /// string too.
        /// </summary>
        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public int iType
        {
            get
            {
                return this.private_iType;
            }
            set
            {
                if (value != this.private_iType)
                {
                    this.private_iType = value;
                    this.AjouteHistoriqueModification("private_iType");
                }
            }
        }

        public string sNom
        {
            get
            {
                return this.private_sNom;
            }
            set
            {
                if (value != this.private_sNom)
                {
                    this.private_sNom = value;
                    this.AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        public string sClientId
        {
            get
            {
                return this.private_sClientId;
            }
            set
            {
                if (value != this.private_sClientId)
                {
                    this.private_sClientId = value;
                    this.AjouteHistoriqueModification("private_sClientId");
                }
            }
        }

        /// <summary>
        /// The value is returned exactly as it is held, with no transformation in this class.
        /// </summary>
        public string sClientSecret
        {
            get
            {
                return this.private_sClientSecret;
            }
            set
            {
                if (value != this.private_sClientSecret)
                {
                    this.private_sClientSecret = value;
                    this.AjouteHistoriqueModification("private_sClientSecret");
                }
            }
        }
    }
}
