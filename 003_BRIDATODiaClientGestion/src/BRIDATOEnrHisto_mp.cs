using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    /// <summary>
    /// Table HISTO_MP 
    /// </summary>
    [BRIDATOAttributTableBdd("HISTO_MP", false)]
    public class BRIDATOEnrHisto_mp : BRIDATOEnr
        {

        /// <summary>
        /// A new record has HMP_ID 0 and a default DateTime (the year 1, January 1st) until these
        /// are set.
        /// </summary>
        public BRIDATOEnrHisto_mp() { }

        /// <summary>
        /// Rend le type genérique de la table récupérable à partir d'un enregistrement
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
            {
            // Links this record to the password history table type.
            return typeof(BRIDATOTableHisto_mp);
            }

        public override string ToString()
            {
            // Shows the record by its numeric id.
            return private_idId.ToString();
            }

        /// <summary>
        /// HMP_ID is the key. Setting the same id again is not logged.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HMP_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 524, 0)]
        private long private_idId = 0;
        /// <summary>
        /// HMP_ID : Id entier de l'enregistrement de l'historique des mots de passe 
        /// </summary>
        public long idId
            {
            get { return private_idId; }
            set
                {
                if (value != this.private_idId)
                    {
                    private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The collaborator code is cut to 10 characters, like the other codes.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 524, 10)]
        private string private_sColCode = "";
        /// <summary>
        /// COL_CODE : Code collaborateur
        /// </summary>
        public string sColCode
            {
            get { return private_sColCode; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sColCode)
                    {
                    if (value != null)
                        {
                        if (value.Length > 10)//Troncature automatique
                            {
                            value = value.Substring(0, 10);
                            }
                        }
                    private_sColCode = value;
                    this.AjouteHistoriqueModification("private_sColCode");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// HMP_DATE has CURRENT_TIMESTAMP as its declared column default. The field starts at
        /// DateTime's default value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HMP_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CURRENT_TIMESTAMP, true, false, 524, 0)]
        private DateTime private_timestpDate;
        /// <summary>
        /// HMP_DATE : Date de changement du mot de passe
        /// </summary>
        public DateTime timestpDate
            {
            get { return private_timestpDate; }
            set
                {
                // DateTime equality compares ticks only, not Kind, so the same instant given in a
                // different Kind is not logged as a change.
                if (value != this.private_timestpDate)
                    {
                    private_timestpDate = value;
                    this.AjouteHistoriqueModification("private_timestpDate");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The type is a plain int with no range check, so any number is accepted.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HMP_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 524, 0)]
        private int private_iType = 0;
        /// <summary>
        /// HMP_I_TYPE : Type de mot de passe (HASH - SHA256- , HMACSHA256, HMACSHA384, HMACSHA512)
        /// </summary>
        public int iType
            {
            get { return private_iType; }
            set
                {
                if (value != this.private_iType)
                    {
                    private_iType = value;
                    this.AjouteHistoriqueModification("private_iType");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The hash text is cut at 128 characters. A longer value would be stored shortened and
        /// could no longer match when compared in full.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HMP_HASH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 524, 128)]
        private string private_sHash = "";
        /// <summary>
        /// HMP_HASH : 
        /// </summary>
        public string sHash
            {
            get { return private_sHash; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sHash)
                    {
                    if (value != null)
                        {
                        if (value.Length > 128)//Troncature automatique
                            {
                            value = value.Substring(0, 128);
                            }
                        }
                    private_sHash = value;
                    this.AjouteHistoriqueModification("private_sHash");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// Zero is the value when no user is set; the setter does not check that the referenced
        /// user exists.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("WUSER_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 700, 0)]
        private long private_idWuserId = 0;
        /// <summary>
        /// WUSER_ID : Id de l'utilisateur - Clef étrangère vers la rubrique USR_ID de la table User (peut être null pour les collaborateurs)
        /// </summary>
        public long idWuserId
            {
            get { return private_idWuserId; }
            set
                {
                if (value != this.private_idWuserId)
                    {
                    private_idWuserId = value;
                    this.AjouteHistoriqueModification("private_idWuserId");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// Zero is the value when no address is set, as for the user id.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 700, 0)]
        private long private_idAdrId = 0;
        /// <summary>
        /// ADR_ID : Id de l'adresse - Clef étrangère vers la rubrique Id de la table ADRESSE (peut-être à null pour les collaborateurs)
        /// </summary>
        public long idAdrId
            {
            get { return private_idAdrId; }
            set
                {
                if (value != this.private_idAdrId)
                    {
                    private_idAdrId = value;
                    this.AjouteHistoriqueModification("private_idAdrId");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }
        }

    }
