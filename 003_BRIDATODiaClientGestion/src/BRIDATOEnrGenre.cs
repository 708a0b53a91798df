using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    /// <summary>
    /// Table GENRE 
    /// </summary>
    [BRIDATOAttributTableBdd("GENRE", false)]
    public class BRIDATOEnrGenre : BRIDATOEnr
        {

        /// <summary>
        /// Records start with empty strings, false flags and zero ids; the column defaults named in
        /// the attributes are not applied here.
        /// </summary>
        public BRIDATOEnrGenre() { }

        /// <summary>
        /// Rend le type genérique de la table récupérable à partir d'un enregistrement
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
            {
            // Links the record type to its table type, so that code holding only a record can
            // reach the table that loads and saves it.
            return typeof(BRIDATOTableGenre);
            }

        public override string ToString()
            {
            // The code is the key column, so a record shows as its key; an unset record shows as
            // an empty string.
            return private_sCode.ToString();
            }


        /// <summary>
        /// GENRE_CODE is marked as the key. The setter keeps at most 10 characters, so two inputs
        /// that share their first 10 characters end up with the same code.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GENRE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 94, 10)]
        private string private_sCode = "";
        /// <summary>
        /// GENRE_CODE : 
        /// </summary>
        public string sCode
            {
            get { return private_sCode; }
            set
                {
                // Null becomes an empty string before the comparison, so setting null on an empty
                // code does not count as a change.
                if (value == null)//Non null
                    value = "";

                // Only a real change is logged. Setting the same value again leaves the
                // modification history untouched.
                if (value != this.private_sCode)
                    {
                    if (value != null)
                        {
                        // The check runs on the value as given, before truncation. An 11-character
                        // value whose first 10 characters equal the current code is still logged
                        // as a change, although the stored value stays the same.
                        if (value.Length > 10)//Troncature automatique
                            {
                            value = value.Substring(0, 10);
                            }
                        }
                    private_sCode = value;
                    // The name passed is the field name, not the property name, so renaming the
                    // field without changing this string breaks the link between the two.
                    this.AjouteHistoriqueModification("private_sCode");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GENRE_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 94, 50)]
        private string private_sLibelle = "";
        /// <summary>
        /// GENRE_LIBELLE : 
        /// </summary>
        public string sLibelle
            {
            get { return private_sLibelle; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sLibelle)
                    {
                    if (value != null)
                        {
                        if (value.Length > 50)//Troncature automatique
                            {
                            value = value.Substring(0, 50);
                            }
                        }
                    private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// Unlike the other flags, GENRE_B_CLIENT declares "true" as its column default, while the
        /// field starts at false.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GENRE_B_CLIENT", false, "true", true, false, 1, 0)]
        private bool private_bClient = false;
        /// <summary>
        /// GENRE_B_CLIENT : 
        /// </summary>
        public bool bClient
            {
            get { return private_bClient; }
            set
                {
                // Booleans are compared directly, so setting the flag to its current value is not
                // logged.
                if (value != this.private_bClient)
                    {
                    private_bClient = value;
                    this.AjouteHistoriqueModification("private_bClient");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GENRE_B_SOUSTRAITANT", false, "false", true, false, 1, 0)]
        private bool private_bSoustraitant = false;
        /// <summary>
        /// GENRE_B_SOUSTRAITANT : 
        /// </summary>
        public bool bSoustraitant
            {
            get { return private_bSoustraitant; }
            set
                {
                if (value != this.private_bSoustraitant)
                    {
                    private_bSoustraitant = value;
                    this.AjouteHistoriqueModification("private_bSoustraitant");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GENRE_B_FOURNISSEUR", false, "false", true, false, 1, 0)]
        private bool private_bFournisseur = false;
        /// <summary>
        /// GENRE_B_FOURNISSEUR : 
        /// </summary>
        public bool bFournisseur
            {
            get { return private_bFournisseur; }
            set
                {
                if (value != this.private_bFournisseur)
                    {
                    private_bFournisseur = value;
                    this.AjouteHistoriqueModification("private_bFournisseur");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GENRE_B_CONSEIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 16, 0)]
        private bool private_bConseil = false;
        /// <summary>
        /// GENRE_B_CONSEIL : 
        /// </summary>
        public bool bConseil
            {
            get { return private_bConseil; }
            set
                {
                if (value != this.private_bConseil)
                    {
                    private_bConseil = value;
                    this.AjouteHistoriqueModification("private_bConseil");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GENRE_B_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 16, 0)]
        private bool private_bOga = false;
        /// <summary>
        /// GENRE_B_OGA : 
        /// </summary>
        public bool bOga
            {
            get { return private_bOga; }
            set
                {
                if (value != this.private_bOga)
                    {
                    private_bOga = value;
                    this.AjouteHistoriqueModification("private_bOga");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GENRE_B_SIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 16, 0)]
        private bool private_bSie = false;
        /// <summary>
        /// GENRE_B_SIE : 
        /// </summary>
        public bool bSie
            {
            get { return private_bSie; }
            set
                {
                if (value != this.private_bSie)
                    {
                    private_bSie = value;
                    this.AjouteHistoriqueModification("private_bSie");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GENRE_B_BANQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 350, 0)]
        private bool private_bBanque = false;
        /// <summary>
        /// GENRE_B_BANQUE : 
        /// </summary>
        public bool bBanque
            {
            get { return private_bBanque; }
            set
                {
                if (value != this.private_bBanque)
                    {
                    private_bBanque = value;
                    this.AjouteHistoriqueModification("private_bBanque");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// VUEIGED_ID is a plain long. Zero is both the initial value and what an unset link looks
        /// like.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("VUEIGED_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 550, 0)]
        private long private_idVueiged = 0;
        /// <summary>
        /// VUEIGED_ID : 
        /// </summary>
        public long idVueiged
            {
            get { return private_idVueiged; }
            set
                {
                if (value != this.private_idVueiged)
                    {
                    private_idVueiged = value;
                    this.AjouteHistoriqueModification("private_idVueiged");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }
        }

    /// <summary>
    /// Table for group records. Its record type is in another file, and both sides must name each
    /// other for the mapping to work.
    /// </summary>
    class BRIDATOTableGroupe : BRIDATOTable<BRIDATOEnrGroupe>
        {
        public BRIDATOTableGroupe(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Both constructors accept a single connection argument, because barchive has a default.
        /// The public one is picked for outside callers, while internal callers can also ask for
        /// the archive variant.
        /// </summary>
        internal BRIDATOTableGroupe(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Rend le type des enregistrements rangés dans cette table
        /// </summary>
        /// <returns>type dérivé d'BRIDATOEnr</returns>
        protected override System.Type getTypeEnregistrement()
            {
            // Must match the record class that names this table in getTypeBRIDATOTable.
            return typeof(BRIDATOEnrGroupe);
            }
        }

    }
