/*
 * Maps one row of the INTERFACE_QUADRA table onto a record holding four strings: a folder code, a
 * folder name, a column value and a receiving folder code. Each property setter turns null into an
 * empty string and clips the text to its column length: 10 characters, or 50 for the name. It
 * stores the value and logs the change through AjouteHistoriqueModification only when it differs
 * from the current one. BRIDATOTableInterface_quadra copies these properties to and from the
 * InterfaceQuadra entity and uses sId as its lookup key.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("INTERFACE_QUADRA", false, false)]
    public class BRIDATOEnrInterface_quadra : BRIDATOEnr
    {
        /// <summary>
        /// IQ_CODE_DOSSIER is the only column flagged true in its attribute, and the table class
        /// looks rows up by it; unlike the integer key of INT_IMMO, the value a new instance starts
        /// with is an empty string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IQ_CODE_DOSSIER", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.ChampNonNull)]
        private string private_sId = "";

        /// <summary>
        /// DosNom and ColRecup use the one-argument attribute form, without the ChampNonNull
        /// constant given to the two code columns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IQ_DOS_NOM")]
        private string private_sDosNom = "";

        [BRIDATOAttributRubriqueBdd("IQ_COL_RECUP")]
        private string private_sColRecup = "";

        [BRIDATOAttributRubriqueBdd("IQ_CODE_DOSSIER_RECEP",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.ChampNonNull)]
        private string private_sCodeDossierRecep = "";

        public BRIDATOEnrInterface_quadra() : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableInterface_quadra);
        }

        public override string ToString()
        {
            // private_sId is already a string, so this returns the code itself, or "" for a new
            // record.
            return private_sId.ToString();
        }

        
        /// <summary>
        /// A code longer than ten characters is cut, so "DOSSIER12345" is stored as "DOSSIER123";
        /// two long codes that share the same first ten characters end up identical.
        /// </summary>
        public string sId
        {
            get { return private_sId; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sId)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 10 )
                            value = value.Substring(0, 10);
                    }

                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }

        
        /// <summary>
        /// The folder name allows up to 50 characters before clipping.
        /// </summary>
        public string sDosNom
        {
            get { return private_sDosNom; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sDosNom)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 50 )
                            value = value.Substring(0, 50);
                    }

                    private_sDosNom = value;
                    AjouteHistoriqueModification("private_sDosNom");
                }
            }
        }

        
        public string sColRecup
        {
            get { return private_sColRecup; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sColRecup)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 10 )
                            value = value.Substring(0, 10);
                    }

                    private_sColRecup = value;
                    AjouteHistoriqueModification("private_sColRecup");
                }
            }
        }

        
        /// <summary>
        /// Same ten-character limit as sId.
        /// </summary>
        public string sCodeDossierRecep
        {
            get { return private_sCodeDossierRecep; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sCodeDossierRecep)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 10 )
                            value = value.Substring(0, 10);
                    }

                    private_sCodeDossierRecep = value;
                    AjouteHistoriqueModification("private_sCodeDossierRecep");
                }
            }
        }
        
    }
}
