/*
 * Holds one row of the INTERFACE_ECRITURE table, with each private field bound to one column by
 * its attribute. Each field is exposed through a property whose setter stores a value only when it
 * differs, then calls AjouteHistoriqueModification with the field's name.
 * BRIDATOTableInterface_ecriture, returned by getTypeBRIDATOTable, fills these properties one by
 * one from an InterfaceEcriture entity and reads them back to build entities, so every save from
 * that class passes through these setters. String setters turn null into an empty string and cut
 * text to the length given as the last attribute argument.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Binds the class to the INTERFACE_ECRITURE table; the column attributes below tie each
    /// private field to one column of it.
    /// </summary>
    [BRIDATOAttributTableBdd("INTERFACE_ECRITURE")]
    public class BRIDATOEnrInterface_ecriture
        : BRIDATOEnr
    {
        /// <summary>
        /// IE_CODE is the only column here whose second attribute argument is true. Its value is
        /// the Id that the table class uses to look up a row in EntiteToEnr, where 0 means a new
        /// record, and to build the condition in DeleteEnregistrement(int).
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private int private_iId;
        /// <summary>
        /// The last attribute argument, 45, is the same limit the sNom setter truncates to, so a
        /// change to one needs the same change to the other.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IE_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 45)]
        private string private_sNom = "";
        /// <summary>
        /// Every integer column from here down has the default text "0" and the same remaining
        /// arguments; the private fields themselves start at the C# default of 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IE_JNL_POS", false, "0", true, false, 1)]
        private int private_iJnlPos;
        [BRIDATOAttributRubriqueBdd("IE_CPT_POS", false, "0", true, false, 1)]
        private int private_iCptPos;
        [BRIDATOAttributRubriqueBdd("IE_ANNEE_POS", false, "0", true, false, 1)]
        private int private_iAnneePos;
        [BRIDATOAttributRubriqueBdd("IE_MOIS_POS", false, "0", true, false, 1)]
        private int private_iMoisPos;
        [BRIDATOAttributRubriqueBdd("IE_JOUR_POS", false, "0", true, false, 1)]
        private int private_iJourPos;
        [BRIDATOAttributRubriqueBdd("IE_DEB_POS", false, "0", true, false, 1)]
        private int private_iDebPos;
        [BRIDATOAttributRubriqueBdd("IE_CRE_POS", false, "0", true, false, 1)]
        private int private_iCrePos;
        [BRIDATOAttributRubriqueBdd("IE_ANNEE_ECH_POS", false, "0", true, false, 1)]
        private int private_iAnneeEchPos;
        [BRIDATOAttributRubriqueBdd("IE_MOIS_ECH_POS", false, "0", true, false, 1)]
        private int private_iMoisEchPos;
        [BRIDATOAttributRubriqueBdd("IE_JOUR_ECH_POS", false, "0", true, false, 1)]
        private int private_iJourEchPos;
        [BRIDATOAttributRubriqueBdd("IE_PIECE_POS", false, "0", true, false, 1)]
        private int private_iPiecePos;
        [BRIDATOAttributRubriqueBdd("IE_LIBELLE_POS", false, "0", true, false, 1)]
        private int private_iLibellePos;
        [BRIDATOAttributRubriqueBdd("IE_INTITULE_POS", false, "0", true, false, 1)]
        private int private_iIntitulePos;
        [BRIDATOAttributRubriqueBdd("IE_TIERS_POS", false, "0", true, false, 1)]
        private int private_iTiersPos;
        [BRIDATOAttributRubriqueBdd("IE_CAR_IGNORE", false, "0", true, false, 1)]
        private int private_iCarIgnore;
        [BRIDATOAttributRubriqueBdd("IE_ENTETE", false, "0", true, false, 1)]
        private int private_iEntete;
        /// <summary>
        /// Unlike the integer columns, the default text here is a date pattern rather than "0". The
        /// private field still starts as "", and the setter cuts input to 10 characters, matching
        /// the last attribute argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IE_FORMAT_DATE", false, "JJ/MM/AAAA", true, false, 1, 10)]
        private string private_sFormatDate = "";
        /// <summary>
        /// Limited to one character by both the attribute and the sDcVal setter, so an input such
        /// as "DC" is stored as "D".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IE_DC_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 1)]
        private string private_sDcVal = "";
        [BRIDATOAttributRubriqueBdd("IE_DC_POS", false, "0", true, false, 1)]
        private int private_iDcPos;

        public BRIDATOEnrInterface_ecriture()
        { }

        /// <summary>
        /// Tells the shared base which table class manages this record type; that table class
        /// returns typeof this record from getTypeEnregistrement, so the two must stay paired.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableInterface_ecriture);
        }

        /// <summary>
        /// Returns only the key as text, so a record with Id 12 prints as "12", and any two records
        /// with the same Id print the same.
        /// </summary>
        public override string ToString()
        {
            return private_iId.ToString();
        }

        public int iId
        {
            get { return private_iId; }
            set
            {
                // Assigning the current value does nothing and records no history.
                // CopieEntiteToEnr assigns every field on each save, so history is added only for
                // the fields whose value actually changed.
                if (value != private_iId)
                {
                    private_iId = value;
                    // nameof yields the private field name "private_iId", not the property name,
                    // so renaming the field changes the text that is recorded.
                    AjouteHistoriqueModification(nameof(private_iId));
                }
            }
        }


        public string sNom
        {
            get
            {
                return private_sNom;
            }
            set
            {
                // Null and empty are both stored as "", so reading sNom never yields null.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sNom)
                {
                    // A 60-character name keeps its first 45 characters; shorter values are stored
                    // unchanged.
                    if (!string.IsNullOrEmpty(value) && value.Length > 45) value = value.Substring(0, 45);
                    private_sNom = value;
                    AjouteHistoriqueModification(nameof(private_sNom));
                }
            }
        }

        /// <summary>
        /// Each integer property from here down follows the iId pattern: it stores the value and
        /// records history only when the new value differs.
        /// </summary>
        public int iJnlPos
        {
            get { return private_iJnlPos; }
            set
            {
                if (value != private_iJnlPos)
                {
                    private_iJnlPos = value;
                    AjouteHistoriqueModification(nameof(private_iJnlPos));
                }
            }
        }


        public int iCptPos
        {
            get { return private_iCptPos; }
            set
            {
                if (value != private_iCptPos)
                {
                    private_iCptPos = value;
                    AjouteHistoriqueModification(nameof(private_iCptPos));
                }
            }
        }


        public int iAnneePos
        {
            get { return private_iAnneePos; }
            set
            {
                if (value != private_iAnneePos)
                {
                    private_iAnneePos = value;
                    AjouteHistoriqueModification(nameof(private_iAnneePos));
                }
            }
        }


        public int iMoisPos
        {
            get { return private_iMoisPos; }
            set
            {
                if (value != private_iMoisPos)
                {
                    private_iMoisPos = value;
                    AjouteHistoriqueModification(nameof(private_iMoisPos));
                }
            }
        }


        public int iJourPos
        {
            get { return private_iJourPos; }
            set
            {
                if (value != private_iJourPos)
                {
                    private_iJourPos = value;
                    AjouteHistoriqueModification(nameof(private_iJourPos));
                }
            }
        }


        public int iDebPos
        {
            get { return private_iDebPos; }
            set
            {
                if (value != private_iDebPos)
                {
                    private_iDebPos = value;
                    AjouteHistoriqueModification(nameof(private_iDebPos));
                }
            }
        }


        public int iCrePos
        {
            get { return private_iCrePos; }
            set
            {
                if (value != private_iCrePos)
                {
                    private_iCrePos = value;
                    AjouteHistoriqueModification(nameof(private_iCrePos));
                }
            }
        }


        public int iAnneeEchPos
        {
            get { return private_iAnneeEchPos; }
            set
            {
                if (value != private_iAnneeEchPos)
                {
                    private_iAnneeEchPos = value;
                    AjouteHistoriqueModification(nameof(private_iAnneeEchPos));
                }
            }
        }


        public int iMoisEchPos
        {
            get { return private_iMoisEchPos; }
            set
            {
                if (value != private_iMoisEchPos)
                {
                    private_iMoisEchPos = value;
                    AjouteHistoriqueModification(nameof(private_iMoisEchPos));
                }
            }
        }


        public int iJourEchPos
        {
            get { return private_iJourEchPos; }
            set
            {
                if (value != private_iJourEchPos)
                {
                    private_iJourEchPos = value;
                    AjouteHistoriqueModification(nameof(private_iJourEchPos));
                }
            }
        }


        public int iPiecePos
        {
            get { return private_iPiecePos; }
            set
            {
                if (value != private_iPiecePos)
                {
                    private_iPiecePos = value;
                    AjouteHistoriqueModification(nameof(private_iPiecePos));
                }
            }
        }


        public int iLibellePos
        {
            get { return private_iLibellePos; }
            set
            {
                if (value != private_iLibellePos)
                {
                    private_iLibellePos = value;
                    AjouteHistoriqueModification(nameof(private_iLibellePos));
                }
            }
        }


        public int iIntitulePos
        {
            get { return private_iIntitulePos; }
            set
            {
                if (value != private_iIntitulePos)
                {
                    private_iIntitulePos = value;
                    AjouteHistoriqueModification(nameof(private_iIntitulePos));
                }
            }
        }


        public int iTiersPos
        {
            get { return private_iTiersPos; }
            set
            {
                if (value != private_iTiersPos)
                {
                    private_iTiersPos = value;
                    AjouteHistoriqueModification(nameof(private_iTiersPos));
                }
            }
        }


        public int iCarIgnore
        {
            get { return private_iCarIgnore; }
            set
            {
                if (value != private_iCarIgnore)
                {
                    private_iCarIgnore = value;
                    AjouteHistoriqueModification(nameof(private_iCarIgnore));
                }
            }
        }


        public int iEntete
        {
            get { return private_iEntete; }
            set
            {
                if (value != private_iEntete)
                {
                    private_iEntete = value;
                    AjouteHistoriqueModification(nameof(private_iEntete));
                }
            }
        }


        public string sFormatDate
        {
            get
            {
                return private_sFormatDate;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sFormatDate)
                {
                    // A value longer than 10 characters keeps its first 10, so "JJ/MM/AAAA HH"
                    // becomes "JJ/MM/AAAA".
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    private_sFormatDate = value;
                    AjouteHistoriqueModification(nameof(private_sFormatDate));
                }
            }
        }

        public string sDcVal
        {
            get
            {
                return private_sDcVal;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sDcVal)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sDcVal = value;
                    AjouteHistoriqueModification(nameof(private_sDcVal));
                }
            }
        }

        /// <summary>
        /// Like the other integer properties, this records history under its private field name,
        /// and only when the value actually changes.
        /// </summary>
        public int iDcPos
        {
            get { return private_iDcPos; }
            set
            {
                if (value != private_iDcPos)
                {
                    private_iDcPos = value;
                    AjouteHistoriqueModification(nameof(private_iDcPos));
                }
            }
        }


    }
}
