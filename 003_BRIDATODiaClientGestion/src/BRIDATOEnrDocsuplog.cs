using System;
using BRIDATO.Secu;
using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    #region BRIDATOEnrDocsuplog

    /// <summary>
    /// Enregistrement de document supprimé (dans historique)
    /// </summary>
    [BRIDATOAttributTableBdd("DOCSUPLOG", false)]
    public class BRIDATOEnrDocsuplog : BRIDATOEnr
    {
        /// <summary>
        /// Primary key of the log row; the only column whose second attribute argument is true, and
        /// the value ToString returns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSL_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 46, 0)]
        private Int64 private_idId = 0;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 46, 0)]
        private Int64 private_idAdr = 0;

        [BRIDATOAttributRubriqueBdd("DOCBLOB_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 46, 0)]
        private Int64 private_idDocblob = 0;

        [BRIDATOAttributRubriqueBdd("ARBOGED_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 154, 0)]
        private Int64 private_idArboged = 0;

        [BRIDATOAttributRubriqueBdd("DAA_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 551, 0)]
        private Int64 private_idDaa = 0;

        /// <summary>
        /// Stored as an 8-character ISO string, for example "20240315"; an empty string means no
        /// date and skips validation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSL_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 46, 8)]
        private string private_dDate = "";

        /// <summary>
        /// Stored as a 4-character HHMM string, for example "0930"; an empty string means no time
        /// and skips validation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSL_HEURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 46, 4)]
        private string private_hHeure = "";

        /// <summary>
        /// Column holds at most 10 characters; the setter truncates longer codes instead of
        /// rejecting them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 46, 10)]
        private string private_sCol = "";

        /// <summary>
        /// Column holds at most 100 characters; the setter truncates longer names instead of
        /// rejecting them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DSL_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.RIEN, true, false, 46, 100)]
        private string private_sNom = "";

        public BRIDATOEnrDocsuplog()
        {
        }

        /// <summary>
        /// Links this record type to its table class, so the two must be kept in step.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDocsuplog);
        }

        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        //---------------------------------------------------------- ACCESSEURS ---------------------------------------------------

        /// <summary>
        /// Numéro de la ligne de l'enregistrement de suppression
        /// </summary>
        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Skipping equal values keeps the modification history free of entries for writes
                // that change nothing.
                if (value != this.private_idId)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// Date de suppression du document
        /// </summary>
        public string dDate
        {
            get
            {
                return this.private_dDate;
            }
            set
            {
                // Null is normalised to an empty string so the stored value is never null and the
                // equality check below compares like with like.
                if (string.IsNullOrEmpty(value))   // contrôle si valeur settée peut etre à null
                {
                    value = "";
                }

                if (value != this.private_dDate)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    // Validation runs only for a changed, non-empty value; an invalid date throws
                    // before the field or history is touched, so the record keeps its previous
                    // date.
                    if ((!string.IsNullOrEmpty(value)) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date suppression) ");
                    }
                    this.private_dDate = value;
                    this.AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        /// <summary>
        /// Heure de suppression du document
        /// </summary>
        public string hHeure
        {
            get
            {
                return this.private_hHeure;
            }
            set
            {
                if (string.IsNullOrEmpty(value))   // contrôle si valeur settée peut etre à null
                {
                    value = "";
                }

                if (value != this.private_hHeure)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    // Same rule as the date: an invalid time throws and leaves the field and
                    // history unchanged.
                    if ((!string.IsNullOrEmpty(value)) && !BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))
                    {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure suppresssion) ");
                    }
                    this.private_hHeure = value;
                    this.AjouteHistoriqueModification("private_hHeure");   // Ajout historique modif
                }
            }
        }

        /// <summary>
        /// Code collaborateur ayant réalisé la modification
        /// </summary>
        public string sCol
        {
            get
            {
                return this.private_sCol;
            }
            set
            {
                if (string.IsNullOrEmpty(value))   // contrôle si valeur settée peut etre à null
                {
                    value = "";
                }

                // The comparison uses the untruncated value, so setting a longer code whose first
                // 10 characters equal the stored code still rewrites the field and adds a history
                // entry.
                if (value != this.private_sCol)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    // Example: "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sCol = value;
                    this.AjouteHistoriqueModification("private_sCol");   // Ajout historique modif
                }
            }
        }

        /// <summary>
        /// Numéro de la ligne de l'adresse concernée
        /// </summary>
        public Int64 idAdr
        {
            get
            {
                return private_idAdr;
            }
            set
            {
                if (value != this.private_idAdr)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    this.private_idAdr = value;
                    this.AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        /// <summary>
        /// Numéro de la ligne du document concerné
        /// </summary>
        public Int64 idDocblob
        {
            get
            {
                return private_idDocblob;
            }
            set
            {
                if (value != this.private_idDocblob)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    this.private_idDocblob = value;
                    this.AjouteHistoriqueModification("private_idDocblob");
                }
            }
        }

        /// <summary>
        /// Nom du document
        /// </summary>
        public string sNom
        {
            get
            {
                return this.private_sNom;
            }
            set
            {
                if (string.IsNullOrEmpty(value))   // contrôle si valeur settée peut être à null
                {
                    value = "";
                }

                // As with sCol, the comparison happens before truncation, so an over-long name
                // matching the stored prefix still records a modification.
                if (value != this.private_sNom)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    // Example: a 120-character name keeps only its first 100 characters.
                    if ((!string.IsNullOrEmpty(value)) && (value.Length > 100))
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sNom = value;
                    this.AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        /// <summary>
        /// Numéro de la ligne du répertoire de rangement
        /// </summary>
        public Int64 idArboged
        {
            get
            {
                return private_idArboged;
            }
            set
            {
                if (value != this.private_idArboged)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    this.private_idArboged = value;
                    this.AjouteHistoriqueModification("private_idArboged");
                }
            }
        }

        /// <summary>
        /// Synonyme de désignation associé au document
        /// Peut être null
        /// </summary>
        public Int64 idDaa
        {
            get
            {
                return private_idDaa;
            }
            set
            {
                // The summary says this may be null, but the field is a non-nullable Int64
                // starting at 0, so no value is read back as null.
                if (value != this.private_idDaa)   // Contrôle si la valeur a changé (on peut faire des set non fondés)
                {
                    this.private_idDaa = value;
                    this.AjouteHistoriqueModification("private_idDaa");
                }
            }
        }
    }
    #endregion
}
