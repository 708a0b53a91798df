/*
 * Holds one row of the CORRESP_MODELES_CYCLES table as a change-tracked record. Each public
 * property setter writes its private field only when the new value differs, then passes that
 * field's name to AjouteHistoriqueModification, inherited from BRIDATOEnr. The string setters turn
 * null into "" and cut the value to the length given as the attribute's last argument.
 * getTypeBRIDATOTable ties the record to BRIDATOTableCorresp_modeles_cycles, and ToString returns
 * the CYC_CODE value.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATOAttributTableBdd("CORRESP_MODELES_CYCLES", false, false)]
    public class BRIDATOEnrCorresp_modeles_cycles : BRIDATO.SQL.BRIDATOEnr
    {
        public BRIDATOEnrCorresp_modeles_cycles()
        {
        }
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableCorresp_modeles_cycles); }


        public override string ToString()
        {
            // private_sId starts as "" and its setter turns null into "", so a new record, or one
            // assigned null, gives "" here rather than throwing.
            return private_sId.ToString();
        }


        [BRIDATOAttributRubriqueBdd("DAA_ID_MODELE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private int private_iDaaIdModele;
        /// <summary>
        /// This attribute carries "-1" as its default text, while the int field itself starts at 0
        /// in a new instance.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DAA_ID_DOCUMENT", false, "-1", true, false, 1, 0)]
        private int private_iDaaIdDocument;

        /// <summary>
        /// This is the only field here whose attribute has true as its second argument; the last
        /// argument, 1, matches the cut made in the sId setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CYC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 1)]
        private string private_sId = "";
        [BRIDATOAttributRubriqueBdd("NOM_ORIGINE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 255)]
        private string private_sNomOrigine = "";

        public string sId
        {
            get { return private_sId; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sId)
                {
                    // The cut runs after the change test: with "" held, assigning "XY" stores "X"
                    // and logs the change.
                    if (!String.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }

        }

        public int iDaaIdModele
        {
            get { return private_iDaaIdModele; }
            set
            {
                if (value != private_iDaaIdModele)
                {
                    private_iDaaIdModele = value;
                    AjouteHistoriqueModification("private_iDaaIdModele");
                }
            }

        }

        public string sNomOrigine
        {
            get { return private_sNomOrigine; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNomOrigine)
                {
                    // Example: a 300-character value keeps its first 255 characters.
                    if (!String.IsNullOrEmpty(value) && value.Length > 255) value = value.Substring(0, 255);
                    private_sNomOrigine = value;
                    AjouteHistoriqueModification("private_sNomOrigine");
                }
            }

        }

        public int iDaaIdDocument
        {
            get { return private_iDaaIdDocument; }
            set
            {
                if (value != private_iDaaIdDocument)
                {
                    private_iDaaIdDocument = value;
                    AjouteHistoriqueModification("private_iDaaIdDocument");
                }
            }

        }
    }
}
