/*
 * Maps one row of the GROUPE table onto a record object: each private field carries an attribute
 * naming its column, and a public property wraps it. Every string setter follows the same path.
 * Null becomes an empty string, and the new value is compared with the stored one. Only on a
 * difference is it cut to the length given as the attribute's last argument, stored, and reported
 * to AjouteHistoriqueModification under the private field's name. getTypeBRIDATOTable links the
 * record to BRIDATOTableGroupe, whose getTypeEnregistrement returns this class, so the two types
 * name each other. Every field starts as an empty string, and no setter stores null.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    /// <summary>
    /// Table GROUPE 
    /// </summary>
    [BRIDATOAttributTableBdd("GROUPE", false)]
    public class BRIDATOEnrGroupe : BRIDATOEnr
        {

        /// <summary>
        /// Parameterless constructor; every string field starts empty, so a new record holds empty
        /// text in every column until its properties are set.
        /// </summary>
        public BRIDATOEnrGroupe() { }

        /// <summary>
        /// Rend le type genérique de la table récupérable à partir d'un enregistrement
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
            {
            // Returns the table class that holds records of this type; BRIDATOTableGroupe in turn
            // returns BRIDATOEnrGroupe from getTypeEnregistrement, so renaming either class means
            // updating both sides.
            return typeof(BRIDATOTableGroupe);
            }

        public override string ToString()
            {
            // Returns the group code as text; for a fresh record this is the empty string, since
            // private_sCode starts empty and the setter turns null into empty.
            return private_sCode.ToString();
            }

        /// <summary>
        /// GRP_CODE is the only column here whose second attribute argument is true; the last
        /// argument, 10, is the same limit the sCode setter truncates to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 10)]
        private string private_sCode = "";
        /// <summary>
        /// GRP_CODE : 
        /// </summary>
        public string sCode
            {
            // Returns the stored code as is; no trimming or case change is applied on read.
            get { return private_sCode; }
            // Setter whose shape is repeated by every string property below; the sCode case is
            // traced here once.
            set
                {
                // Null is replaced before the comparison, so setting null on a record whose code
                // is already empty counts as no change and records nothing.
                if (value == null)//Non null
                    value = "";

                // The comparison uses the value before truncation: setting "ABCDEFGHIJKL" when
                // "ABCDEFGHIJ" is stored counts as a change, is cut back to the same ten
                // characters, and still records a modification.
                if (value != this.private_sCode)
                    {
                    if (value != null)
                        {
                        // Worked case: a 12-character input keeps characters 0 to 9, so
                        // "ABCDEFGHIJKL" becomes "ABCDEFGHIJ"; an input of exactly 10 characters
                        // is kept whole.
                        if (value.Length > 10)//Troncature automatique
                            {
                            value = value.Substring(0, 10);
                            }
                        }
                    // The field is assigned before the history call, so it already holds the new
                    // value when AjouteHistoriqueModification runs.
                    private_sCode = value;
                    // The string passed is the private field's exact name, "private_sCode", not
                    // the property name; every setter in the class follows this pattern, so
                    // renaming a field means updating its string too.
                    this.AjouteHistoriqueModification("private_sCode");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_TITRE shares the 10-character limit of the code column; the setter below truncates
        /// at 10 to match the attribute's last argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_TITRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 10)]
        private string private_sTitre = "";
        /// <summary>
        /// GRP_TITRE : 
        /// </summary>
        public string sTitre
            {
            get { return private_sTitre; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sTitre)
                    {
                    if (value != null)
                        {
                        if (value.Length > 10)//Troncature automatique
                            {
                            value = value.Substring(0, 10);
                            }
                        }
                    private_sTitre = value;
                    this.AjouteHistoriqueModification("private_sTitre");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_NOM differs from its neighbours in the first numeric argument (93 instead of 1),
        /// while its last argument, 50, again matches the setter's truncation length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 93, 50)]
        private string private_sNom = "";
        /// <summary>
        /// GRP_NOM : 
        /// </summary>
        public string sNom
            {
            get { return private_sNom; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sNom)
                    {
                    if (value != null)
                        {
                        // Inputs longer than 50 characters are cut to their first 50; a
                        // 60-character name keeps characters 0 to 49 and drops the rest.
                        if (value.Length > 50)//Troncature automatique
                            {
                            value = value.Substring(0, 50);
                            }
                        }
                    private_sNom = value;
                    this.AjouteHistoriqueModification("private_sNom");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_PRENOM allows 100 characters, the largest limit among the name and address columns,
        /// and the setter below truncates at the same 100.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 100)]
        private string private_sPrenom = "";
        /// <summary>
        /// GRP_PRENOM : 
        /// </summary>
        public string sPrenom
            {
            get { return private_sPrenom; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sPrenom)
                    {
                    if (value != null)
                        {
                        if (value.Length > 100)//Troncature automatique
                            {
                            value = value.Substring(0, 100);
                            }
                        }
                    private_sPrenom = value;
                    this.AjouteHistoriqueModification("private_sPrenom");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// FONC_CODE has no GRP_ prefix, unlike the other columns of this table; the setter only
        /// replaces null and truncates to 10, and does not check the value against any other
        /// record.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("FONC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 10)]
        private string private_sFoncCode = "";
        /// <summary>
        /// FONC_CODE : 
        /// </summary>
        public string sFoncCode
            {
            get { return private_sFoncCode; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sFoncCode)
                    {
                    if (value != null)
                        {
                        if (value.Length > 10)//Troncature automatique
                            {
                            value = value.Substring(0, 10);
                            }
                        }
                    private_sFoncCode = value;
                    this.AjouteHistoriqueModification("private_sFoncCode");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_ADR1 and GRP_ADR2 are separate 50-character columns; each setter truncates and
        /// records only its own field, so changing one line never marks the other as modified.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_ADR1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 50)]
        private string private_sAdr1 = "";
        /// <summary>
        /// GRP_ADR1 : 
        /// </summary>
        public string sAdr1
            {
            get { return private_sAdr1; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sAdr1)
                    {
                    if (value != null)
                        {
                        if (value.Length > 50)//Troncature automatique
                            {
                            value = value.Substring(0, 50);
                            }
                        }
                    private_sAdr1 = value;
                    this.AjouteHistoriqueModification("private_sAdr1");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GRP_ADR2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 50)]
        private string private_sAdr2 = "";
        /// <summary>
        /// GRP_ADR2 : 
        /// </summary>
        public string sAdr2
            {
            get { return private_sAdr2; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sAdr2)
                    {
                    if (value != null)
                        {
                        if (value.Length > 50)//Troncature automatique
                            {
                            value = value.Substring(0, 50);
                            }
                        }
                    private_sAdr2 = value;
                    this.AjouteHistoriqueModification("private_sAdr2");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_CPOSTAL is a 10-character string; the setter applies no format check, only null
        /// replacement and truncation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_CPOSTAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 10)]
        private string private_sCpostal = "";
        /// <summary>
        /// GRP_CPOSTAL : 
        /// </summary>
        public string sCpostal
            {
            get { return private_sCpostal; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sCpostal)
                    {
                    if (value != null)
                        {
                        if (value.Length > 10)//Troncature automatique
                            {
                            value = value.Substring(0, 10);
                            }
                        }
                    private_sCpostal = value;
                    this.AjouteHistoriqueModification("private_sCpostal");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GRP_VILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 50)]
        private string private_sVille = "";
        /// <summary>
        /// GRP_VILLE : 
        /// </summary>
        public string sVille
            {
            get { return private_sVille; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sVille)
                    {
                    if (value != null)
                        {
                        if (value.Length > 50)//Troncature automatique
                            {
                            value = value.Substring(0, 50);
                            }
                        }
                    private_sVille = value;
                    this.AjouteHistoriqueModification("private_sVille");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The three phone columns GRP_TEL1, GRP_TEL2 and GRP_GSM each cap at 20 characters; none
        /// of their setters checks the characters entered.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_TEL1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
        private string private_sTel1 = "";
        /// <summary>
        /// GRP_TEL1 : 
        /// </summary>
        public string sTel1
            {
            get { return private_sTel1; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sTel1)
                    {
                    if (value != null)
                        {
                        if (value.Length > 20)//Troncature automatique
                            {
                            value = value.Substring(0, 20);
                            }
                        }
                    private_sTel1 = value;
                    this.AjouteHistoriqueModification("private_sTel1");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GRP_TEL2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
        private string private_sTel2 = "";
        /// <summary>
        /// GRP_TEL2 : 
        /// </summary>
        public string sTel2
            {
            get { return private_sTel2; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sTel2)
                    {
                    if (value != null)
                        {
                        if (value.Length > 20)//Troncature automatique
                            {
                            value = value.Substring(0, 20);
                            }
                        }
                    private_sTel2 = value;
                    this.AjouteHistoriqueModification("private_sTel2");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GRP_GSM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
        private string private_sGsm = "";
        /// <summary>
        /// GRP_GSM : 
        /// </summary>
        public string sGsm
            {
            get { return private_sGsm; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sGsm)
                    {
                    if (value != null)
                        {
                        if (value.Length > 20)//Troncature automatique
                            {
                            value = value.Substring(0, 20);
                            }
                        }
                    private_sGsm = value;
                    this.AjouteHistoriqueModification("private_sGsm");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_FAX and GRP_EMAIL carry 22 as their first numeric argument where most columns here
        /// carry 1; their last arguments, 20 and 100, again match the setters' limits.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 22, 20)]
        private string private_sFax = "";
        /// <summary>
        /// GRP_FAX : 
        /// </summary>
        public string sFax
            {
            get { return private_sFax; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sFax)
                    {
                    if (value != null)
                        {
                        if (value.Length > 20)//Troncature automatique
                            {
                            value = value.Substring(0, 20);
                            }
                        }
                    private_sFax = value;
                    this.AjouteHistoriqueModification("private_sFax");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("GRP_EMAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 22, 100)]
        private string private_sEmail = "";
        /// <summary>
        /// GRP_EMAIL : 
        /// </summary>
        public string sEmail
            {
            get { return private_sEmail; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sEmail)
                    {
                    if (value != null)
                        {
                        // An email longer than 100 characters is cut without any exception; a
                        // 120-character input is stored as its first 100 characters.
                        if (value.Length > 100)//Troncature automatique
                            {
                            value = value.Substring(0, 100);
                            }
                        }
                    private_sEmail = value;
                    this.AjouteHistoriqueModification("private_sEmail");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_ADJOINT allows 80 characters, a limit used by no other column in this class.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_ADJOINT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 80)]
        private string private_sAdjoint = "";
        /// <summary>
        /// GRP_ADJOINT : 
        /// </summary>
        public string sAdjoint
            {
            get { return private_sAdjoint; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sAdjoint)
                    {
                    if (value != null)
                        {
                        if (value.Length > 80)//Troncature automatique
                            {
                            value = value.Substring(0, 80);
                            }
                        }
                    private_sAdjoint = value;
                    this.AjouteHistoriqueModification("private_sAdjoint");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// GRP_MEMO is held in the field private_s behind the property s; its limit of 65536
        /// characters is the largest in the class.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("GRP_MEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 65536)]
        private string private_s = "";
        /// <summary>
        /// GRP_MEMO : 
        /// </summary>
        public string s
            {
            get { return private_s; }
            set
                {
                if (value == null)//Non null
                    value = "";

                // As with the other strings, setting the same memo text again leaves the history
                // untouched.
                if (value != this.private_s)
                    {
                    if (value != null)
                        {
                        // Only strings over 65536 characters are cut, so a memo of exactly 65536
                        // characters is stored unchanged, while one of 65537 loses its last
                        // character.
                        if (value.Length > 65536)//Troncature automatique
                            {
                            value = value.Substring(0, 65536);
                            }
                        }
                    private_s = value;
                    // Records the change under "private_s"; a rename of the field must keep this
                    // string equal to the field's name.
                    this.AjouteHistoriqueModification("private_s");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }
        }

    }
