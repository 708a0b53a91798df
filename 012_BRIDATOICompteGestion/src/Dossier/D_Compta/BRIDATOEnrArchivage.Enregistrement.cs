/*
 * Maps one row of the ARCHIVAGE table onto a record object. Each private field carries an
 * attribute giving its column, default and size, and each public property wraps one field. Every
 * setter compares the new value with the stored one. Only when they differ does it store the value
 * and pass the field's name to AjouteHistoriqueModification from BRIDATOEnr, so reassigning an
 * unchanged value records nothing. getTypeBRIDATOTable ties the record to its table class,
 * BRIDATOTableArchivage.
 */
#region Using Directives

using System;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

#endregion

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATOAttributTableBdd("ARCHIVAGE", false, false)]
    public class BRIDATOEnrArchivage : BRIDATOEnr
    {
        /// <summary>
        /// ARC_CODE is the only column here whose second attribute argument is true, and ToString
        /// returns its value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private int private_iId = 0;
        [BRIDATOAttributRubriqueBdd("ARC_MOIS", false, "0", true, false, 1, 0)]
        private byte private_iMois = 0;
        [BRIDATOAttributRubriqueBdd("ARC_ANNEE", false, "0", true, false, 1, 0)]
        private short private_iAnnee = 0;
        [BRIDATOAttributRubriqueBdd("ARC_DEB", false, "0", true, false, 1, 0)]
        private double private_rDeb = 0;
        [BRIDATOAttributRubriqueBdd("ARC_CRE", false, "0", true, false, 1, 0)]
        private double private_rCre = 0;
        [BRIDATOAttributRubriqueBdd("ARC_DEB_CUM", false, "0", true, false, 1, 0)]
        private double private_rDebCum = 0;
        [BRIDATOAttributRubriqueBdd("ARC_CRE_CUM", false, "0", true, false, 1, 0)]
        private double private_rCreCum = 0;
        /// <summary>
        /// The trailing 13 in the attribute matches the length the sCptCode setter truncates to, so
        /// the two must be changed together.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCptCode = "";

        public BRIDATOEnrArchivage() { }

        /// <summary>
        /// Lets the base layer find the table class that handles this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableArchivage);
        }

        /// <summary>
        /// Returns the id as text: an id of 42 gives "42", and a record never given an id gives
        /// "0".
        /// </summary>
        public override string ToString()
        {
            return this.private_iId.ToString();
        }

        #region Gestion de accesseurs

        public int iId
        {
            get
            {
                return this.private_iId;
            }
            set
            {
                // Assigning the value already held returns early, so no modification is recorded
                // for it.
                if (value != this.private_iId)
                {
                    this.private_iId = value;
                    // The field name is passed as plain text that the compiler does not check, so
                    // renaming the private field requires changing this string too.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// A byte holds 0 to 255, so a caller with an int month must cast it explicitly.
        /// </summary>
        public byte iMois
        {
            get
            {
                return this.private_iMois;
            }
            set
            {
                if (value != this.private_iMois)
                {
                    this.private_iMois = value;
                    AjouteHistoriqueModification("private_iMois");
                }
            }
        }

        /// <summary>
        /// A short holds up to 32767, which bounds the year values this record can carry.
        /// </summary>
        public short iAnnee
        {
            get
            {
                return this.private_iAnnee;
            }
            set
            {
                if (value != this.private_iAnnee)
                {
                    this.private_iAnnee = value;
                    AjouteHistoriqueModification("private_iAnnee");
                }
            }
        }

        public double rDeb
        {
            get
            {
                return this.private_rDeb;
            }
            set
            {
                if (value != this.private_rDeb)
                {
                    this.private_rDeb = value;
                    AjouteHistoriqueModification("private_rDeb");
                }
            }
        }

        public double rCre
        {
            get
            {
                return this.private_rCre;
            }
            set
            {
                if (value != this.private_rCre)
                {
                    this.private_rCre = value;
                    AjouteHistoriqueModification("private_rCre");
                }
            }
        }

        public double rDebCum
        {
            get
            {
                return this.private_rDebCum;
            }
            set
            {
                if (value != this.private_rDebCum)
                {
                    this.private_rDebCum = value;
                    AjouteHistoriqueModification("private_rDebCum");
                }
            }
        }

        public double rCreCum
        {
            get
            {
                return this.private_rCreCum;
            }
            set
            {
                if (value != this.private_rCreCum)
                {
                    this.private_rCreCum = value;
                    AjouteHistoriqueModification("private_rCreCum");
                }
            }
        }

        public string sCptCode
        {
            get
            {
                return this.private_sCptCode;
            }
            set
            {
                // Null and empty are folded into "" before the comparison, so assigning null to a
                // field that already holds "" records no change.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Longer codes keep only their first 13 characters; for example
                        // "123456789012345" is stored as "1234567890123".
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }
                    this.private_sCptCode = value;
                    AjouteHistoriqueModification("private_sCptCode");
                }
            }
        }

        #endregion
    }
}
