/*
 * Keeps one row of BRIDATO_BANQUE_INTERFACE in memory, using the same compare, store and log
 * setter pattern as the bank record. Each setter calls AjouteHistoriqueModification with the
 * field's private name only when the value changes. Every integer field carries "0" as its
 * attribute default and is stored as given. The four string fields (identifier, label, separator
 * and date format) are cut to their column lengths. ToString returns the identifier, and the table
 * class looks records up and deletes them by that identifier.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
// ENREGISTREMENT  BRIDATOEnrBridato_banque_interface
//Il permet de stocker les enregistrements de la table bridato_banque_interface en mémoire.
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Record for the BRIDATO_BANQUE_INTERFACE table, which describes one import format: its
    /// separator, date format, header value and the column position of each field.
    /// </summary>
    [BRIDATOAttributTableBdd("BRIDATO_BANQUE_INTERFACE",false,false)]
    public class BRIDATOEnrBridato_banque_interface:BRIDATOEnr
    //Partie déclaration des attributs
    {
        public BRIDATOEnrBridato_banque_interface()
        {
        }
  
        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_ENTETE", false, "0", true, false, 1, 0)]
        private int private_iEntete;

        /// <summary>
        /// The only field whose attribute has true as its second argument. Its value is what
        /// ToString returns and what BRIDATOTableBridato_banque_interface passes to
        /// SelectUnEnregistrement and filters on when deleting.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_CODE", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sId = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_DATE", false, "0", true, false, 1, 0)]
        private int private_iDate;

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_LIBELLE", false, "0", true, false, 1, 0)]
        private int private_iLibelle;


        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_LIB_INT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sLibInt = "";

        /// <summary>
        /// A separator longer than three characters is cut by the sSep setter rather than rejected.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_SEP", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sSep = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_DEBIT", false, "0", true, false, 1, 0)]
        private int private_iDebit;

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_CREDIT", false, "0", true, false, 1, 0)]
        private int private_iCredit;

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_PIECE", false, "0", true, false, 1, 0)]
        private int private_iPiece;

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_DATE_VALEUR", false, "0", true, false, 1, 0)]
        private int private_iDateValeur;

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_FORMAT_DATE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sFormatDate = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQI_CODE_OPERATION", false, "0", true, false, 1, 0)]
        private int private_iCodeOperation;

        // Partie contenant les accesseurs et propriétés associés aux attributs.
        public override Type getTypeBRIDATOTable()
        {
            // Pairs this record with BRIDATOTableBridato_banque_interface, whose
            // getTypeEnregistrement returns this class in turn.
            return typeof(BRIDATOTableBridato_banque_interface);
        }


     
        public override string ToString()
        {
            // Returns the identifier as held. That is an empty string when none was set, because
            // the field starts empty and the setter turns null into "".
            return private_sId.ToString();
        }
        /// <summary>
        /// Identifiers longer than 4 characters are cut, so "ABCDE" is stored as "ABCD". Two
        /// entities whose identifiers share their first 4 characters end up with the same sId.
        /// </summary>
        public string sId
        {
            get { return private_sId; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sId)
                {
                    if (value != null && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
 
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }
        /// <summary>
        /// Limited to 64 characters.
        /// </summary>
        public string sLibInt
        {
            get { return private_sLibInt; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sLibInt)
                {
                    if (value != null && value.Length > 64)
                    {
                        value = value.Substring(0, 64);
                    }
 
                    private_sLibInt = value;
                    AjouteHistoriqueModification("private_sLibInt");
                }
            }
        }
        public string sSep
        {
            get { return private_sSep; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sSep)
                {
                    // Keeps the first 3 characters, so ";;;;" becomes ";;;".
                    if (value != null && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
 
                    private_sSep = value;
                    AjouteHistoriqueModification("private_sSep");
                }
            }
        }
        /// <summary>
        /// Integer setters accept any value, including negative ones; only a change is logged.
        /// </summary>
        public int iEntete
        {
            get { return private_iEntete; }
            set
            {
                if (value != private_iEntete)
                {
                    private_iEntete = value;
                    AjouteHistoriqueModification("private_iEntete");
                }
            }
        }
        /// <summary>
        /// Same rule for iLibelle, iDebit, iCredit, iPiece, iDateValeur and iCodeOperation:
        /// assigning the current value again records nothing.
        /// </summary>
        public int iDate
        {
            get { return private_iDate; }
            set
            {
                if (value != private_iDate)
                {
                    private_iDate = value;
                    AjouteHistoriqueModification("private_iDate");
                }
            }
        }
        public int iLibelle
        {
            get { return private_iLibelle; }
            set
            {
                if (value != private_iLibelle)
                {
                    private_iLibelle = value;
                    AjouteHistoriqueModification("private_iLibelle");
                }
            }
        }
        public int iDebit
        {
            get { return private_iDebit; }
            set
            {
                if (value != private_iDebit)
                {
                    private_iDebit = value;
                    AjouteHistoriqueModification("private_iDebit");
                }
            }
        }
        public int iCredit
        {
            get { return private_iCredit; }
            set
            {
                if (value != private_iCredit)
                {
                    private_iCredit = value;
                    AjouteHistoriqueModification("private_iCredit");
                }
            }
        }
        public int iPiece
        {
            get { return private_iPiece; }
            set
            {
                if (value != private_iPiece)
                {
                    private_iPiece = value;
                    AjouteHistoriqueModification("private_iPiece");
                }
            }
        }
        public int iDateValeur
        {
            get { return private_iDateValeur; }
            set
            {
                if (value != private_iDateValeur)
                {
                    private_iDateValeur = value;
                    AjouteHistoriqueModification("private_iDateValeur");
                }
            }
        }
        /// <summary>
        /// At most 8 characters are kept, and the text is stored without any check that it forms a
        /// valid date pattern.
        /// </summary>
        public string sFormatDate
        {
            get { return private_sFormatDate; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sFormatDate)
                {
                    if (value != null && value.Length > 8)
                    {
                        value = value.Substring(0, 8);
                    }
 
                    private_sFormatDate = value;
                    AjouteHistoriqueModification("private_sFormatDate");
                }
            }
        }
        public int iCodeOperation
        {
            get { return private_iCodeOperation; }
            set
            {
                if (value != private_iCodeOperation)
                {
                    private_iCodeOperation = value;
                    AjouteHistoriqueModification("private_iCodeOperation");
                }
            }
        }

    }
}
